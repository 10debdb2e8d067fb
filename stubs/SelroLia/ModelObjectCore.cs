// Stand-in for the SelroLia CAD host API (not the real host): the core of every model object.

namespace SelroLia
{
    public class ModelObjectCore
    {
        public enum ModelObjectGroupType
        {
            None,
            Operation3D,
            AssemblyOperation
        }
    }
}
