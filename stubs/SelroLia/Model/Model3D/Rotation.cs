// Stand-in for the SelroLia CAD host API (not the real host): rotation.

namespace SelroLia.Model.Model3D
{
    public class Rotation
    {
    }
}
