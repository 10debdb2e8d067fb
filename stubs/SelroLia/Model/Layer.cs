// Stand-in for the SelroLia CAD host API (not the real host): a layer.

namespace SelroLia.Model
{
    public class Layer : ModelObject
    {
    }
}
