// Stand-in for the SelroLia CAD host API (not the real host): proxy operation.

namespace SelroLia.Model.Model3D
{
    public class ProxyOperation : ProxyObject3D
    {
    }
}
