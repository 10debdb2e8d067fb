// Stand-in for the SelroLia CAD host API (not the real host): a variable.

namespace SelroLia.Model
{
    public class Variable : ModelObject
    {
    }
}
