/*
 * Measures the offset along the shaft direction between a pinion binding and a gear binding, and
 * turns face selections into points-based local coordinate systems. Each GearElementBinding holds
 * either a selected model object or an LCS; the object is only usable when it is a topological
 * reference to a plane or cylinder face. GetDistanceMeasurer prefers a face-based measurement and
 * falls back to comparing the two LCS, and both give millimetres. ConvertTopolBindingsToLcs builds
 * the pinion LCS first and passes its BindingInfo to the gear, so the gear picks the cylinder edge
 * that matches the pinion's direction.
 */
using System;
using System.Linq;
using System.Text;
using SelroLia.Gears.Plugin.ProxyObjects;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;
using SelroLia.Model.Units;
using Point3D = SelroLia.Model.Model3D.Geometry.Point3D;

namespace SelroLia.Gears.Plugin
{
    class ElementsBindings
    {
        private readonly GearElementBinding _pinion;
        private readonly GearElementBinding _gear;

        public ElementsBindings(GearPair gearPair)
        {
            _pinion = new GearElementBinding(gearPair.PinionObject, gearPair.PinionLCS);
            _gear = new GearElementBinding(gearPair.GearObject, gearPair.GearLCS);
        }

        /// <summary>
        /// Returns false with offset 0 when no measurer applies or the measurer produces no
        /// distance; otherwise offset is in millimetres and may be negative.
        /// </summary>
        public bool TryGetDistanceBetweenShafts(out double offset)
        {
            var distanceMeasurer = GearElementBinding.GetDistanceMeasurer(_pinion, _gear);
            if (distanceMeasurer != null && distanceMeasurer.TryGetDistance(out double _offset))
            {
                offset = _offset;
                return true;
            }

            offset = 0;
            return false;
        }

        internal void ConvertTopolBindingsToLcs(Document document)
        {
            BindingInfo pinionInfo = null;
            // The pinion goes first because its binding info steers the gear's edge choice. When
            // the pinion has no face reference, pinionInfo stays null and the gear uses its own
            // defaults.
            if (_pinion.CanCreateLCS)
            {
                pinionInfo = _pinion.CreateLCS(document);
            }
            if (_gear.CanCreateLCS)
            {
                _gear.CreateLCS(document, pinionInfo);
            }
        }
    }

    class GearElementBinding
    {
        private readonly ReferenceHolder<Object3D> _object3DHolder;
        private readonly ReferenceHolder<LCS> _lcsHolder;

        public bool HasLcs => _lcsHolder.Value != null;

        /// <summary>
        /// True only while the stored object is a TopolReference; it turns false once CreateLCS
        /// clears the object.
        /// </summary>
        public bool CanCreateLCS => _topolReference != null;

        private TopolReference _topolReference => _object3DHolder.Value as TopolReference;

        public GearElementBinding(ReferenceHolder<Object3D> pinionObject, ReferenceHolder<LCS> gearLCS)
        {
            _object3DHolder = pinionObject;
            _lcsHolder = gearLCS;
        }

        public static IDistanceMeasurer GetDistanceMeasurer(GearElementBinding pinion, GearElementBinding gear)
        {
            // Face measurement wins whenever both sides still have a plane or cylinder face, even
            // if LCS values are also set; LCS measurement is used only otherwise.
            if (pinion.GetFace() != null && gear.GetFace() != null)
            {
                return new FaceDistance(pinion, gear);
            }

            if (pinion.HasLcs && gear.HasLcs)
            {
                return new LcsDistance(pinion, gear);
            }
            return null;
        }

        public ModelFace GetFace()
        {
            if (_topolReference is TopolReference topolReference)
            {
                if (topolReference.Topol is ModelFace face)
                {
                    // Only plane and cylinder faces count; any other surface kind is treated as no
                    // face.
                    if (face.Surface is PlaneSurface || face.Surface is CylinderSurface)
                    {
                        return face;
                    }
                }
            }
            return null;
        }

        public BindingInfo CreateLCS(Document document, BindingInfo other = null)
        {
            if (!CanCreateLCS)
            {
                return null;
            }

            // The object is cleared after the LCS is stored, so the binding switches to LCS mode
            // and later distance queries go through LcsDistance.
            _lcsHolder.Value = CreateLcsForTopolReference(document, other, out BindingInfo info);
            _object3DHolder.Value = null;
            return info;
        }

        private BindingInfo GetBindingInfo(BindingInfo otherInfo = null)
        {
            // Without a face reference, the info is rebuilt from an existing PointsLCS: the edge
            // comes from the owner of its X-axis point, the normal from its Y direction, and there
            // is no flip.
            if (_topolReference == null)
            {
                if (_lcsHolder.Value is PointsLCS pointsLCS)
                {
                    var edge = (((Geometry)pointsLCS.PointToAxisX).Owner as TopolReference).Topol as ModelEdge;
                    var normal = pointsLCS.DirectionToAxisY;

                    if (edge != null && normal != null)
                    {
                        return new BindingInfo()
                        {
                            SelectedEdge = edge,
                            Normal = normal,
                            FlipNormal = false
                        };
                    }
                }

                return null;
            }

            var face = _topolReference.Topol as ModelFace;
            if (face == null || (!(face.Surface is CylinderSurface) && !(face.Surface is PlaneSurface)))
            {
                return null;
            }
            var normal2 = face?.Geometry?.Direction;
            var flip = false;
            ModelEdge edge2 = null;
            // A cylinder face needs exactly two circular edges; edgeDirection points from the
            // first edge's curve point to the second's.
            if (face.Surface is CylinderSurface)
            {
                var edges = face.GetCylindricalSurfaceCircleEdges().ToList();
                if (edges.Count == 2)
                {
                    var edgeDirection = (edges[1].Geometry.CurvePoint - edges[0].Geometry.CurvePoint).NormalizedVector();
                    var normal = normal2.NormalizedVector();
                    var selectedDirection = otherInfo?.GetDirection();
                    if (selectedDirection != null)
                    {
                        var normalizedSelectdDirection = selectedDirection.NormalizedVector();
                        // When the other binding gives a reference direction, the edge at the
                        // start of that direction is chosen. Otherwise the second edge is taken
                        // and edgeDirection is reversed so it still points along the reference.
                        // Example: edges at z=0 and z=10 give edgeDirection +z; a reference of +z
                        // picks the z=0 edge, while a reference of -z picks the z=10 edge and
                        // edgeDirection becomes -z.
                        if (edgeDirection == normalizedSelectdDirection)
                        {
                            edge2 = edges[0];
                        }
                        else
                        {
                            edge2 = edges[1];
                            edgeDirection *= -1;
                        }
                    }
                    else
                    {
                        edge2 = edges.First();
                    }

                    // Flip is set when the face direction disagrees with the edge direction, so
                    // GetDirection then returns the reversed normal.
                    if (normal != edgeDirection)
                    {
                        flip = true;
                    }
                }

                // When the number of circular edges is not two, the first one (or none) is used
                // and flip stays false.
                if (edge2 == null)
                {
                    edge2 = edges.FirstOrDefault();
                }               
            }
            else if (face.Surface is PlaneSurface)
            {
                edge2 = face.GetPlaneSurfaceCircleEdge();
                // Plane faces always flip their normal.
                flip = true;
            }

            if (edge2 != null && normal2 != null)
            {
                return new BindingInfo()
                {
                    FlipNormal = flip,
                    SelectedEdge = edge2,
                    Normal = normal2
                };
            }

            return null;
        }

        private PointsLCS CreateLcsForTopolReference(Document document, BindingInfo otherGearInfo, out BindingInfo bindingInfo)
        {
            var pLCS = new PointsLCS(document);
            bindingInfo = GetBindingInfo(otherGearInfo);
            var edge = bindingInfo?.SelectedEdge;
            var point = edge?.Geometry?.CurvePoint;

            // The origin and X axis come from the selected edge's curve point and middle point,
            // and the Y direction from the binding normal. When no valid point is found, the
            // PointsLCS is returned without these assignments.
            if (((Geometry)point)?.Valid == true)
            {
                pLCS.PointToOrigin = point;
                pLCS.PointToAxisX = edge.Geometry.MiddlePoint;

                pLCS.DirectionToAxisY = bindingInfo.Normal;
                if (bindingInfo.FlipNormal)
                {
                    // Applied twice when the normal must be flipped.
                    pLCS.SwitchAroundZ();
                    pLCS.SwitchAroundZ();
                }
                return pLCS;
            }
            return pLCS;
        }

        class FaceDistance : IDistanceMeasurer
        {
            private GearElementBinding pinion;
            private GearElementBinding gear;

            public FaceDistance(GearElementBinding pinion, GearElementBinding gear)
            {
                this.pinion = pinion;
                this.gear = gear;
            }

            /// <summary>
            /// This method calculates the distance from the small gear RelatedFF to the large gear RelatedFF.
            /// If the distance can’t be calculated, the MethodResult will be False.
            /// </summary>
            public bool TryGetDistance(out double xzDistance)
            {
                xzDistance = 0;
                ModelFace pinionFace = pinion.GetFace();
                ModelFace gearFace = gear.GetFace();
                if (pinionFace == null || gearFace == null)
                {
                    return false;
                }

                // The pinion info is computed first and handed to the gear, so the gear's edge and
                // direction are chosen relative to the pinion's direction.
                var pinionInfo = pinion.GetBindingInfo();
                var gearInfo = gear.GetBindingInfo(pinionInfo);

                if (pinionInfo == null || gearInfo == null)
                {
                    return false;
                }

                var pinionEdge = pinionInfo.SelectedEdge;
                var pinionNormal = pinionInfo.GetDirection();

                var gearEdge = gearInfo.SelectedEdge;
                var gearNormal = gearInfo.GetDirection();

                // A distance is only produced for parallel shaft directions; otherwise the method
                // returns false.
                if (pinionNormal.Colinear(gearNormal))
                {
                    var p = gearEdge.Geometry.CurvePoint;
                    // The gear edge point is projected onto the plane of the pinion edge. The
                    // distance is positive when the gear point lies on the side the pinion
                    // direction points to, and negative otherwise.
                    var p2 = pinionEdge?.Geometry.Plane.PointProjection(p);
                    xzDistance = p2.Distance(p);

                    if ((p - p2).NormalizedVector() != pinionNormal.NormalizedVector())
                    {
                        xzDistance *= -1;
                    }

                    // Geometry is in metres; for example, 0.012 becomes 12 mm.
                    xzDistance = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, xzDistance);
                    return true;
                }
                return false;
            }
        }

        class LcsDistance : IDistanceMeasurer
        {
            private GearElementBinding pinion;
            private GearElementBinding gear;

            public LcsDistance(GearElementBinding pinion, GearElementBinding gear)
            {
                this.pinion = pinion;
                this.gear = gear;
            }

            public bool TryGetDistance(out double xzDistance)
            {
                var pinionLcs = pinion._lcsHolder.Value;
                var gearLcs = gear._lcsHolder.Value;
                var axis = pinionLcs.Geometry.AxisY;
                // Magnitude: the distance from the pinion origin to the projection of the gear
                // origin on the pinion Y axis. Sign: positive only when the gear origin lies on
                // the normal side of the pinion XZ plane.
                var gearOriginPoint = axis.PointProjection(gearLcs.Geometry.Origin);
                xzDistance = gearOriginPoint.Distance(pinionLcs.Geometry.Origin);
                var plane = pinionLcs.Geometry.PlaneXZ;
                var point = plane.PointProjection(gearLcs.Geometry.Origin);
                var direction = (gearLcs.Geometry.Origin - point).NormalizedVector();
                var normal = plane.Normal;
                if (direction != normal)
                {
                    xzDistance *= -1;
                }
                xzDistance = Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, xzDistance);
                // Always reports success; GetDistanceMeasurer creates this measurer only when both
                // bindings hold an LCS.
                return true;
            }
        }
    }

    internal class BindingInfo
    {
        public bool FlipNormal { get; set; }
        public ModelEdge SelectedEdge { get; set; }
        public ModelDirection Normal { get; set; }

        /// <summary>
        /// Вектор нормали с верным расчетом FlipNormal, который пока используется как костыль для привязки LCS.
        /// </summary>
        public Direction GetDirection()
        {
            // With FlipNormal set, the normal is multiplied by -1; otherwise it is wrapped
            // unchanged in a new Direction.
            if (FlipNormal)
            {
                return Normal * -1;
            }
            return new Direction(Normal);
        }
    }
}
