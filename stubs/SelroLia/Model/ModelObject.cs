// Stand-in for the SelroLia CAD host API (not the real host): the base of the model objects.

namespace SelroLia.Model
{
    public class ModelObject : ModelObjectCore
    {
        public class Reference
        {
        }
    }
}
