// Stand-in for the SelroLia CAD host API (not the real host): a circle curve.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Окружность.
    /// </summary>
    public class CircleCurve
    {
        /// <summary>
        /// Радиус, м.
        /// </summary>
        public double Radius { get; }
    }
}
