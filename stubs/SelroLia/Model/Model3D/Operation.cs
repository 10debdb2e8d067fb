// Stand-in for the SelroLia CAD host API (not the real host): 3D operation.

namespace SelroLia.Model.Model3D
{
    public class Operation : Object3D
    {
    }
}
