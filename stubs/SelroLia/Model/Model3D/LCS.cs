// Stand-in for the SelroLia CAD host API (not the real host): local coordinate system.

namespace SelroLia.Model.Model3D
{
    public class LCS : Object3D
    {
        public class GeometryData
        {
        }
    }
}
