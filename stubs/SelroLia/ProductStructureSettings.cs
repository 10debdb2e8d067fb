// Stand-in for the SelroLia CAD host API (not the real host): product structure settings.

namespace SelroLia
{
    public class ProductStructureSettings
    {
    }
}
