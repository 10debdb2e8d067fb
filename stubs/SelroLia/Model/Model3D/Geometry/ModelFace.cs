// Stand-in for the SelroLia CAD host API (not the real host): geometry.

namespace SelroLia.Model.Model3D.Geometry
{
    public class ModelFace
    {
    }
}
