// Stand-in for the SelroLia CAD host API (not the real host): projection outline.

namespace SelroLia.Model.Model3D
{
    public class ProjectionOutline : ModelObject
    {
    }
}
