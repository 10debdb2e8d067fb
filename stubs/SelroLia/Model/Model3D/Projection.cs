// Stand-in for the SelroLia CAD host API (not the real host): 2D projection of the 3D model.

namespace SelroLia.Model.Model3D
{
    public class Projection : ModelObject
    {
    }
}
