// Stand-in for the SelroLia CAD host API (not the real host): the type of a segment of a 3D path.

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Тип сегмента 3D пути.
    /// </summary>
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
