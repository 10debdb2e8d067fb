// Stand-in for the SelroLia CAD host API (not the real host): fragment variable value.

namespace SelroLia.Model.Model3D
{
    public class FragmentVariableValue
    {
    }
}
