// Stand-in for the SelroLia CAD host API (not the real host): a 3D point or vector value.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Точка (или вектор) в пространстве.
    /// </summary>
    public class Point3D : BasePoint3D
    {
        public Point3D() : base(0, 0, 0)
        {
        }

        public Point3D(double x, double y, double z) : base(x, y, z)
        {
        }

        public Point3D(BasePoint3D point) : base(point.X, point.Y, point.Z)
        {
        }

        /// <summary>
        /// Скалярное произведение вектора на направление.
        /// </summary>
        public static double operator *(Point3D a, BaseDirection b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static explicit operator BaseDirection(Point3D vector) => new Direction(vector.X, vector.Y, vector.Z);
    }
}
