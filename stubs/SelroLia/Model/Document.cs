// Stand-in for the SelroLia CAD host API (not the real host): a CAD document.

namespace SelroLia.Model
{
    public class Document
    {
    }
}
