// Stand-in for the SelroLia CAD host API (not the real host): drawing projection.

namespace SelroLia.Model.Model3D
{
    public class SimpleDrawingProjection : Projection
    {
    }
}
