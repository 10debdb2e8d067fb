// Stand-in for the SelroLia CAD host API (not the real host): 2D rectangle.

namespace SelroLia.Drawing
{
    public class Rectangle
    {
    }
}
