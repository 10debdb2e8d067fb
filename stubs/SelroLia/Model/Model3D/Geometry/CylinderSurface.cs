// Stand-in for the SelroLia CAD host API (not the real host): a cylindrical surface.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Цилиндрическая поверхность.
    /// </summary>
    public class CylinderSurface : ModelSurface
    {
        public CylinderSurface(ModelAxis axis, double radius)
        {
            Axis = axis;
            Radius = radius;
        }

        public ModelAxis Axis { get; }

        public double Radius { get; }
    }
}
