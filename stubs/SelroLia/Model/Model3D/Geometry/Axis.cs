// Stand-in for the SelroLia CAD host API (not the real host): a 3D line (axis) value.

using System;

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Ось: прямая с началом и направлением.
    /// </summary>
    public class Axis
    {
        private const double Tolerance = 1e-9;

        public Point3D Origin { get; }

        /// <summary>
        /// Единичное направление оси.
        /// </summary>
        public BaseDirection Direction { get; }

        /// <summary>
        /// Точка пересечения прямых осей (<c>null</c>, если прямые параллельны или не пересекаются).
        /// </summary>
        public Point3D LineIntersection(Axis other)
        {
            BaseDirection u = Direction, v = other.Direction;
            Point3D w = Origin - other.Origin;
            double b = u * v;
            double denominator = 1 - b * b;
            if (Math.Abs(denominator) < Tolerance)
                return null;
            double d = w * u, e = w * v;
            double s = (b * e - d) / denominator;
            double t = (e - b * d) / denominator;
            var p = new Point3D(Origin.X + u.X * s, Origin.Y + u.Y * s, Origin.Z + u.Z * s);
            var q = new Point3D(other.Origin.X + v.X * t, other.Origin.Y + v.Y * t, other.Origin.Z + v.Z * t);
            return p.Distance(q) < 1e-7 ? p : null;
        }
    }
}
