// Stand-in for the SelroLia CAD host API (not the real host): the geometry of a 2D circle arc.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Геометрия дуги окружности (против часовой стрелки от начала к концу).
    /// </summary>
    public class CircleArcGeometry
    {
        public CircleArcGeometry(double startX, double startY, double endX, double endY)
        {
            StartX = startX;
            StartY = startY;
            EndX = endX;
            EndY = endY;
        }

        public double StartX { get; }

        public double StartY { get; }

        public double EndX { get; }

        public double EndY { get; }
    }
}
