// Stand-in for the SelroLia CAD host API (not the real host): topology reference.

namespace SelroLia.Model.Model3D
{
    public class TopolReference : Object3D
    {
    }
}
