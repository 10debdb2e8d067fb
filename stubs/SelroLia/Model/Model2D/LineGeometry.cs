// Stand-in for the SelroLia CAD host API (not the real host): the geometry of a 2D line segment.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Геометрия отрезка.
    /// </summary>
    public class LineGeometry
    {
        public LineGeometry(double x1, double y1, double x2, double y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
        }

        public double X1 { get; }

        public double Y1 { get; }

        public double X2 { get; }

        public double Y2 { get; }
    }
}
