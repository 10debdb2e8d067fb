// Stand-in for the SelroLia CAD host API (not the real host): a parameter.

namespace SelroLia.Model
{
    public class Parameter
    {
    }
}
