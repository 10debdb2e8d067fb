// Stand-in for the SelroLia CAD host API (not the real host): 2D point.

namespace SelroLia.Drawing
{
    public class Point
    {
    }
}
