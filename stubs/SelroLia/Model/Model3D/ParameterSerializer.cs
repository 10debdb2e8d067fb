// Stand-in for the SelroLia CAD host API (not the real host): parameter serializer.

namespace SelroLia.Model.Model3D
{
    public class ParameterSerializer<T>
    {
    }
}
