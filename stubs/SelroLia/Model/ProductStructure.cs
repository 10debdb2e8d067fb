// Stand-in for the SelroLia CAD host API (not the real host): a product structure.

namespace SelroLia.Model
{
    public class ProductStructure
    {
    }
}
