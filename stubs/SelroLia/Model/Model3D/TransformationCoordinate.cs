// Stand-in for the SelroLia CAD host API (not the real host): enumeration.

namespace SelroLia.Model.Model3D
{
    public enum TransformationCoordinate
    {
        X,
        Y,
        Z
    }
}
