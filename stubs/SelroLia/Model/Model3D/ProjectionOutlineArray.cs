// Stand-in for the SelroLia CAD host API (not the real host): projection outlines.

namespace SelroLia.Model.Model3D
{
    public class ProjectionOutlineArray
    {
    }
}
