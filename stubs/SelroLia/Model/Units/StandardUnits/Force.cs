// Stand-in for the SelroLia CAD host API (not the real host): standard units.

namespace SelroLia.Model.Units.StandardUnits
{
    public static class Force
    {
    }
}
