// Stand-in for the SelroLia CAD host API (not the real host): report generator text rectangle.

namespace SelroLia.CadReportGenerator
{
    public class TextRectangle
    {
        public class Point
        {
        }
    }
}
