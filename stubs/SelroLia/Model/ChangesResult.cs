// Stand-in for the SelroLia CAD host API (not the real host): result of EndChanges.

namespace SelroLia.Model
{
    public class ChangesResult
    {
    }
}
