// Stand-in for the SelroLia CAD host API (not the real host): enumeration.

namespace SelroLia.Model
{
    public enum ObjectType
    {
        Face,
        Feature,
        LCS,
        Lcs,
        LocalCoordinateSystem,
        LocalCoordinateSystem3D,
        Model3DFace,
        Model3DObject,
        Model3DTopol,
        Projection,
        TopolReference,
        Vertex
    }
}
