// Stand-in for the SelroLia CAD host API (not the real host): 3D external operation.

namespace SelroLia.Model.Model3D
{
    public class ExternalOperation : Operation
    {
    }
}
