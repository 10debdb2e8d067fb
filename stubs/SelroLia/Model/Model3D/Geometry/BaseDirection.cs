// Stand-in for the SelroLia CAD host API (not the real host): the base of 3D directions (vectors).

using System;

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Направление (вектор) в пространстве.
    /// </summary>
    public class BaseDirection
    {
        private const double Tolerance = 1e-9;

        public BaseDirection(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        /// <summary>
        /// Длина вектора.
        /// </summary>
        public double Magnitude => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>
        /// Единичный вектор того же направления.
        /// </summary>
        public BaseDirection NormalizedVector() => Normalized();

        internal Direction Normalized()
        {
            double length = Magnitude;
            return length < Tolerance ? new Direction(0, 0, 0) : new Direction(X / length, Y / length, Z / length);
        }

        /// <summary>
        /// Векторное произведение.
        /// </summary>
        public BaseDirection CrossProduct(BaseDirection other) =>
            new Direction(Y * other.Z - Z * other.Y, Z * other.X - X * other.Z, X * other.Y - Y * other.X);

        /// <summary>
        /// Направления коллинеарны (параллельны или противоположны).
        /// </summary>
        public bool Colinear(BaseDirection other)
        {
            double cross = CrossProduct(other).Magnitude;
            return cross <= Tolerance * Math.Max(1, Magnitude * other.Magnitude);
        }

        /// <summary>
        /// Скалярное произведение.
        /// </summary>
        public static double operator *(BaseDirection a, BaseDirection b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static Direction operator *(BaseDirection a, double k) => new Direction(a.X * k, a.Y * k, a.Z * k);

        public static bool operator ==(BaseDirection a, BaseDirection b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (a is null || b is null)
                return false;
            return Math.Abs(a.X - b.X) < Tolerance && Math.Abs(a.Y - b.Y) < Tolerance && Math.Abs(a.Z - b.Z) < Tolerance;
        }

        public static bool operator !=(BaseDirection a, BaseDirection b) => !(a == b);

        public override bool Equals(object obj) => obj is BaseDirection other && this == other;

        public override int GetHashCode() => 0;

        public override string ToString() => $"({X}; {Y}; {Z})";
    }
}
