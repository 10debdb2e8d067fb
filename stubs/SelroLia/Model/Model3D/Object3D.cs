// Stand-in for the SelroLia CAD host API (not the real host): 3D object.

namespace SelroLia.Model.Model3D
{
    public class Object3D : ModelObject
    {
    }
}
