// Stand-in for the SelroLia CAD host API (not the real host): options of Regenerate.

namespace SelroLia.Model
{
    public class RegenerateOptions
    {
    }
}
