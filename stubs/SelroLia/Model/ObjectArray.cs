// Stand-in for the SelroLia CAD host API (not the real host): an array of objects.

namespace SelroLia.Model
{
    public class ObjectArray
    {
    }
}
