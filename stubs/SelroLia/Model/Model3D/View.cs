// Stand-in for the SelroLia CAD host API (not the real host): view.

namespace SelroLia.Model.Model3D
{
    public class View
    {
    }
}
