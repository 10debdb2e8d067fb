// Stand-in for the SelroLia CAD host API (not the real host): types (groups) of model objects.

namespace SelroLia.Model
{
    /// <summary>
    /// Тип (группа) модельного объекта.
    /// </summary>
    public enum ObjectType
    {
        Unknown,
        Variable,
        Page,
        Layer,
        Node,
        Construction,
        Outline,
        Area,
        Fragment,
        Projection,
        Model3DObject,
        Model3DTopol,
        Model3DFace,
        Face = Model3DFace,
        Vertex,
        Feature,
        LocalCoordinateSystem3D,
        LocalCoordinateSystem = LocalCoordinateSystem3D,
        LCS = LocalCoordinateSystem3D,
        Lcs = LocalCoordinateSystem3D,
        TopolReference,
        Node3D,
        Operation3D,
        Mate,
        ProductStructure
    }
}
