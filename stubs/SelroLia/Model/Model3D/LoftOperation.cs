// Stand-in for the SelroLia CAD host API (not the real host): loft.

namespace SelroLia.Model.Model3D
{
    public class LoftOperation : Operation
    {
        public enum FacesType
        {
            Merge,
            Split
        }

        public class NodePoint
        {
        }
    }
}
