// Stand-in for the SelroLia CAD host API (not the real host): enumeration.

namespace SelroLia.Model.Model3D
{
    public enum SegmentPipePathType
    {
        Linear,
        Arc,
        Circular,
        Polyline,
        BSpline,
        OnPath,
        OnSurface,
        SplineToPoint,
        SplineToPolyline
    }
}
