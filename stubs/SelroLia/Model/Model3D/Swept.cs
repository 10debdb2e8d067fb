// Stand-in for the SelroLia CAD host API (not the real host): sweep.

namespace SelroLia.Model.Model3D
{
    public class Swept : Operation
    {
        public enum LawType
        {
            Function,
            Table
        }
    }
}
