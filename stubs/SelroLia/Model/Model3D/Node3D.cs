// Stand-in for the SelroLia CAD host API (not the real host): 3D node.

namespace SelroLia.Model.Model3D
{
    public class Node3D : Object3D
    {
    }
}
