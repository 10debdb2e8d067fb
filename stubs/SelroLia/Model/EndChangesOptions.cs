// Stand-in for the SelroLia CAD host API (not the real host): options of EndChanges.

namespace SelroLia.Model
{
    public class EndChangesOptions
    {
    }
}
