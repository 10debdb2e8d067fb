// Stand-in for the SelroLia CAD host API (not the real host): pipe path.

namespace SelroLia.Model.Model3D
{
    public class PipePath3D : Object3D
    {
        public enum Coordinate
        {
            X,
            Y,
            Z
        }

        public class BaseSegment
        {
        }

        public class SegmentOnPath : BaseSegment
        {
        }

        public class SegmentOnSurface : BaseSegment
        {
        }

        public class SegmentPolyline : BaseSegment
        {
        }

        public class SegmentSplineToPoint : BaseSegment
        {
        }

        public class SegmentSplineToPolyline : BaseSegment
        {
        }
    }
}
