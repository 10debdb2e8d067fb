// Stand-in for the SelroLia CAD host API (not the real host): object id.

namespace SelroLia.Model
{
    public class ObjectId
    {
    }
}
