// Stand-in for the SelroLia CAD host API (not the real host): a page.

namespace SelroLia.Model
{
    public class Page : ModelObject
    {
    }
}
