// Stand-in for the SelroLia CAD host API (not the real host): a point of a drawing.

namespace SelroLia.Drawing
{
    /// <summary>
    /// Точка чертежа.
    /// </summary>
    public struct Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }

        public override string ToString() => $"({X}; {Y})";
    }
}
