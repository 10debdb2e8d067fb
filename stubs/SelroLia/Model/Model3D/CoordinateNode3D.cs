// Stand-in for the SelroLia CAD host API (not the real host): 3D coordinate node.

namespace SelroLia.Model.Model3D
{
    public class CoordinateNode3D : Node3D
    {
    }
}
