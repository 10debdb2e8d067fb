// Stand-in for the SelroLia CAD host API (not the real host): a plane surface.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Плоская поверхность.
    /// </summary>
    public class PlaneSurface : ModelSurface
    {
    }
}
