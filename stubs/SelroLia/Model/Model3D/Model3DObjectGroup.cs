// Stand-in for the SelroLia CAD host API (not the real host): 3D object group.

namespace SelroLia.Model.Model3D
{
    public class Model3DObjectGroup : Object3D
    {
    }
}
