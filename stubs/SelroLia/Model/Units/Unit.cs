// Stand-in for the SelroLia CAD host API (not the real host): a unit of measure.

namespace SelroLia.Model.Units
{
    public class Unit
    {
    }
}
