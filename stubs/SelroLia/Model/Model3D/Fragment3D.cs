// Stand-in for the SelroLia CAD host API (not the real host): 3D fragment.

namespace SelroLia.Model.Model3D
{
    public class Fragment3D : Operation
    {
    }
}
