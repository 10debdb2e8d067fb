// Stand-in for the SelroLia CAD host API (not the real host): a circle curve.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Окружность.
    /// </summary>
    public class CircleCurve
    {
        public CircleCurve(ModelPoint3D center, ModelDirection normal, double radius)
        {
            Center = center;
            Normal = normal;
            Radius = radius;
        }

        public ModelPoint3D Center { get; }

        public ModelDirection Normal { get; }

        /// <summary>
        /// Радиус, м.
        /// </summary>
        public double Radius { get; }
    }
}
