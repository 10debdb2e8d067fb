// Stand-in for the SelroLia CAD host API (not the real host): 3D proxy object.

namespace SelroLia.Model.Model3D
{
    public class ProxyObject3D : ProxyObject
    {
    }
}
