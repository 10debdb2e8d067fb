// Stand-in for the SelroLia CAD host API (not the real host): a 3D path made of segments through points.

using System.Collections.Generic;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// 3D путь: цепочка сегментов, каждый задан своими точками.
    /// </summary>
    public class PipePath3D : Object3D
    {
        private readonly List<BaseSegment> _segments = new List<BaseSegment>();

        public PipePath3D(Document document) : base(document)
        {
        }

        public int CountSegments => _segments.Count;

        public BaseSegment GetSegment(int index) => index >= 0 && index < _segments.Count ? _segments[index] : null;

        public void RemoveSegment(int index) => _segments.RemoveAt(index);

        /// <summary>
        /// Добавляет сегмент в конец пути.
        /// </summary>
        public T AddBackSegment<T>(SegmentPipePathType type) where T : BaseSegment, new()
        {
            var segment = new T { Type = type };
            _segments.Add(segment);
            return segment;
        }

        public void BeginEdit() { }

        public void EndEdit() { }

        /// <summary>
        /// Сегмент пути.
        /// </summary>
        public abstract class BaseSegment
        {
            private readonly List<PathPoint> _points = new List<PathPoint>();

            /// <summary>
            /// Координата точки.
            /// </summary>
            public enum Coordinate
            {
                X,
                Y,
                Z
            }

            public SegmentPipePathType Type { get; internal set; }

            public int CountPoints => _points.Count;

            public PathPoint GetPoint(int index) => _points[index];

            public void RemovePoint(int index) => _points.RemoveAt(index);

            /// <summary>
            /// Добавляет точку в конец сегмента (в начале координат).
            /// </summary>
            public void AddEndPoint() => _points.Add(new PathPoint());
        }

        /// <summary>
        /// Точка сегмента.
        /// </summary>
        public class PathPoint
        {
            public BasePoint3D Position { get; set; } = new Point3D(0, 0, 0);

            /// <summary>
            /// Радиус скругления в точке задан для неё (а не для сегмента).
            /// </summary>
            public bool RadiusOverride { get; set; }

            public Parameter Radius { get; set; } = new Parameter(0);

            public void SetPosition(BaseSegment.Coordinate coordinate, double value)
            {
                var p = new Point3D(Position);
                switch (coordinate)
                {
                    case BaseSegment.Coordinate.X:
                        p.X = value;
                        break;
                    case BaseSegment.Coordinate.Y:
                        p.Y = value;
                        break;
                    default:
                        p.Z = value;
                        break;
                }
                Position = p;
            }
        }

        public class SegmentPolyline : BaseSegment
        {
            /// <summary>
            /// Радиус скругления в вершинах.
            /// </summary>
            public Parameter Radius { get; set; } = new Parameter(0);
        }

        public class SegmentSplineToPoint : BaseSegment
        {
            public Parameter Degree { get; set; } = new Parameter(3);
        }

        public class SegmentSplineToPolyline : BaseSegment
        {
            public Parameter Degree { get; set; } = new Parameter(3);
        }

        public class SegmentOnPath : BaseSegment
        {
        }

        public class SegmentOnSurface : BaseSegment
        {
        }
    }
}
