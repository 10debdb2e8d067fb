// Stand-in for the SelroLia CAD host API (not the real host): a contour of a 2D area.

using System.Collections.Generic;

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Контур штриховки: отрезки линий изображения.
    /// </summary>
    public class Contour
    {
        internal List<OutlineContourSegment> SegmentList { get; } = new List<OutlineContourSegment>();
    }
}
