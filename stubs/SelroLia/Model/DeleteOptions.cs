// Stand-in for the SelroLia CAD host API (not the real host): options of DeleteObjects.

namespace SelroLia.Model
{
    public class DeleteOptions
    {
    }
}
