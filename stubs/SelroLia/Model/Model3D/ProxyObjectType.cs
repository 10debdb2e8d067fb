// Stand-in for the SelroLia CAD host API (not the real host): proxy object type.

namespace SelroLia.Model.Model3D
{
    public class ProxyObjectType
    {
    }
}
