// Stand-in for the SelroLia CAD host API (not the real host): attributes of a model object.

namespace SelroLia.Model
{
    public class ModelAttributes
    {
    }
}
