// Stand-in for the SelroLia CAD host API (not the real host): the coordinate (axis) of a transformation.

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Координата (ось) преобразования.
    /// </summary>
    public enum TransformationCoordinate
    {
        X,
        Y,
        Z
    }
}
