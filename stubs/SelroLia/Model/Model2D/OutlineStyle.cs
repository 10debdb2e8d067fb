// Stand-in for the SelroLia CAD host API (not the real host): enumeration.

namespace SelroLia.Model.Model2D
{
    public enum OutlineStyle
    {
        Leader
    }
}
