// Stand-in for the SelroLia CAD host API (not the real host): a 2D line segment.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Отрезок изображения.
    /// </summary>
    public class Line : Outline
    {
        public Line(Document document) : base(document)
        {
        }

        public override object Geometry => null;
    }
}
