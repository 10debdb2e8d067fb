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
        }

        public Point LeftTop { get; }

        public Point RightBottom { get; }

        /// <summary>
        /// Точка страницы.
        /// </summary>
        public class Point
        {
            public Point(double x, double y)
            {
                X = x;
            }

            public double X { get; }
        }
    }
}
