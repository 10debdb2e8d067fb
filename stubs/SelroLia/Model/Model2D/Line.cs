// Stand-in for the SelroLia CAD host API (not the real host): a 2D line given by its end points.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Отрезок изображения по координатам концов.
    /// </summary>
    public class Line : Outline
    {
        public Line(Document document) : base(document)
        {
        }

        public double X1 { get; set; }

        public double Y1 { get; set; }

        public double X2 { get; set; }

        public double Y2 { get; set; }

        public override object Geometry => new LineGeometry(X1, Y1, X2, Y2);
    }
}
