// Stand-in for the SelroLia CAD host API (not the real host): circular array.

namespace SelroLia.Model.Model3D
{
    public class CircularArrayOperation : Operation
    {
    }
}
