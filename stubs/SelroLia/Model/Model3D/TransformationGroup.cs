// Stand-in for the SelroLia CAD host API (not the real host): transformation group.

namespace SelroLia.Model.Model3D
{
    public class TransformationGroup
    {
    }
}
