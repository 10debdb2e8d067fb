// Stand-in for the SelroLia CAD host API (not the real host): the base of the surfaces of faces.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Поверхность грани.
    /// </summary>
    public abstract class ModelSurface
    {
    }
}
