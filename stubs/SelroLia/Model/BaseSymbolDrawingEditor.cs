// Stand-in for the SelroLia CAD host API (not the real host): editor of a symbol drawing.

namespace SelroLia.Model
{
    public class BaseSymbolDrawingEditor
    {
    }
}
