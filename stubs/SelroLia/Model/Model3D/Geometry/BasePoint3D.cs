// Stand-in for the SelroLia CAD host API (not the real host): the base of 3D points (coordinates in metres).

using System;

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Точка в пространстве (координаты в метрах).
    /// </summary>
    public class BasePoint3D
    {
        public BasePoint3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Parameter X { get; set; }

        public Parameter Y { get; set; }

        public Parameter Z { get; set; }

        /// <summary>
        /// Расстояние до точки.
        /// </summary>
        public double Distance(BasePoint3D point)
        {
            double dx = X - point.X, dy = Y - point.Y, dz = Z - point.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// Единичный вектор в направлении радиус-вектора точки.
        /// </summary>
        public Direction NormalizedVector() => new Direction(X, Y, Z).Normalized();

        /// <summary>
        /// Разность точек (вектор от второй точки к первой).
        /// </summary>
        public static Point3D operator -(BasePoint3D a, BasePoint3D b) => new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public override string ToString() => $"({X}; {Y}; {Z})";
    }
}
