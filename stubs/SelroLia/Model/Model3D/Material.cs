// Stand-in for the SelroLia CAD host API (not the real host): material.

namespace SelroLia.Model.Model3D
{
    public class Material
    {
    }
}
