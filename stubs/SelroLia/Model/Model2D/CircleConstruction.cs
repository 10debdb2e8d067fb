// Stand-in for the SelroLia CAD host API (not the real host): 2D model object.

namespace SelroLia.Model.Model2D
{
    public class CircleConstruction : ModelObject
    {
    }
}
