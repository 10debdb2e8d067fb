// Stand-in for the SelroLia CAD host API (not the real host): a rectangle of a drawing.

using System;

namespace SelroLia.Drawing
{
    /// <summary>
    /// Прямоугольник чертежа (ось Y направлена вверх).
    /// </summary>
    public class Rectangle
    {
        public Rectangle(Point corner1, Point corner2)
        {
            Left = Math.Min(corner1.X, corner2.X);
            Right = Math.Max(corner1.X, corner2.X);
            Bottom = Math.Min(corner1.Y, corner2.Y);
            Top = Math.Max(corner1.Y, corner2.Y);
        }

        public double Left { get; }

        public double Right { get; }

        public double Top { get; }

        public double Bottom { get; }
    }
}
