// Stand-in for the SelroLia CAD host API (not the real host): a cylindrical surface.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Цилиндрическая поверхность.
    /// </summary>
    public class CylinderSurface : ModelSurface
    {
    }
}
