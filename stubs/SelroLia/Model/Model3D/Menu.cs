// Stand-in for the SelroLia CAD host API (not the real host): menu.

namespace SelroLia.Model.Model3D
{
    public class Menu
    {
    }
}
