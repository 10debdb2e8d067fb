// Stand-in for the SelroLia CAD host API (not the real host): a segment of a contour of a 2D area.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Отрезок контура штриховки: линия изображения и направление обхода.
    /// </summary>
    public class OutlineContourSegment
    {
        public OutlineContourSegment(Contour contour)
        {
            contour.SegmentList.Add(this);
        }

        public Outline Outline { get; set; }

        /// <summary>
        /// Обход по направлению линии.
        /// </summary>
        public bool Direction { get; set; }
    }
}
