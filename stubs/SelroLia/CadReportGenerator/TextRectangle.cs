// Stand-in for the SelroLia CAD host API (not the real host): a rectangle of a page where a report is written.

using SelroLia.Model;

namespace SelroLia.CadReportGenerator
{
    /// <summary>
    /// Прямоугольник страницы для вывода отчёта.
    /// </summary>
    public class TextRectangle
    {
        public TextRectangle(Point leftTop, Point rightBottom, Page page)
        {
            LeftTop = leftTop;
            RightBottom = rightBottom;
            Page = page;
        }

        public Point LeftTop { get; }

        public Point RightBottom { get; }

        public Page Page { get; }

        /// <summary>
        /// Точка страницы.
        /// </summary>
        public class Point
        {
            public Point(double x, double y)
            {
                X = x;
                Y = y;
            }

            public double X { get; }

            public double Y { get; }
        }
    }
}
