// Stand-in for the SelroLia CAD host API (not the real host): the selection.

namespace SelroLia.Model
{
    public class SelectionContainer
    {
    }
}
