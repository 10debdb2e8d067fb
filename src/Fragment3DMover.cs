/*
 * Places and rotates the two 3D fragments of a gear pair, the pinion and the gear, according to
 * what the pair is bound to. MoveFragments first turns face references into point-based LCSs and
 * then picks one placement. With two bindings, the pinion binding sets the location and the gear
 * binding's position sets an axis direction. Otherwise it binds to the pinion object or LCS, then
 * to the gear object or LCS with the centres swapped, and falls back to plain offsets. Every added
 * transformation group gets the offset group name, which lets RotateFragments reuse one and
 * DeleteTransform remove one. Distances come from the second model data entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SelroLia;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;
using TransformationCoordinate = SelroLia.Model.Model3D.TransformationCoordinate;

namespace SelroLia.Gears.Plugin
{
    internal class Fragment3DMover
    {
        private readonly Document _document;
        /// <summary>
        /// Only index 1 is read (CenterDistance, CorrectedOffsetY, CorrectedRotationAngle), so the
        /// list must hold at least two entries.
        /// </summary>
        private readonly List<GearModelData> _modelData;
        private readonly GearPair _gearPair;
        private Fragment3D pinion3DFragment;
        private Fragment3D gear3dFragment;

        public Fragment3DMover(Document document, List<GearModelData> modelData,
            GearPair gearPair, Fragment3D pinion, Fragment3D gear)
        {
            _document = document;
            _modelData = modelData;
            _gearPair = gearPair;
            pinion3DFragment = pinion;
            gear3dFragment = gear;
        }

        /// <summary>
        /// Removes only the first offset-named group from each fragment whose 3D build type flag is
        /// set on the pair parameters.
        /// </summary>
        internal void DeleteTransform()
        {
            if (_gearPair.Parameters.HasGear3DBuildType())
            {
                DeleteTransformByName(gear3dFragment);
            }

            if (_gearPair.Parameters.HasPinion3DBuildType())
            {
                DeleteTransformByName(pinion3DFragment);
            }
        }

        internal bool HasDoubleBinding()
        {
            // Exactly two binding objects select the double-binding placement in MoveFragments.
            return _gearPair.GetBindingObjects().Count() == 2;
        }

        internal void MoveFragments()
        {
            // Must run before the checks below: a face reference is moved out of the object slot
            // into the LCS slot, so it is matched by the LCS branches and not by the Node3D ones.
            ConvertTopolToLcs();

            if (HasDoubleBinding())
            {
                // The gear object is preferred over the gear LCS; its position is passed on as the
                // point that the fragments' axes are directed toward.
                Object3D bindingGear = _gearPair.GearObject.Value ?? _gearPair.GearLCS.Value;
                var bindingPosition = SelroLiaUtils.GetPosition(bindingGear);

                if (_gearPair.PinionObject.Value is Node3D pinion3DObject)
                {
                    MoveTo3DObject(false, pinion3DObject, bindingPosition);
                }
                else if (_gearPair.PinionLCS.Value is LCS pinionLcs)
                {
                    MoveToLcs(CalcPinionOffset(false), bindingPosition, pinionLcs, pinion3DFragment);

                    var gearOffset = CalcGearOffset(false);
                    gearOffset.Y = _modelData[1].gearData3D.CorrectedOffsetY;
                    MoveToLcs(gearOffset, bindingPosition, pinionLcs, gear3dFragment);
                }
            }
            else
            {
                // Without double binding the checks run in order, so a pinion binding wins over a
                // gear binding.
                if (_gearPair.PinionObject.Value is Node3D pinion3DObject)
                {
                    MoveTo3DObject(false, pinion3DObject);
                }
                else if (_gearPair.PinionLCS.Value is LCS pinionLcs)
                {
                    MoveToLcs(CalcPinionOffset(false), pinionLcs, pinion3DFragment);
                    MoveToLcs(CalcGearOffset(false), pinionLcs,  gear3dFragment);
                }
                else if (_gearPair.GearObject.Value is Node3D gear3DObject)
                {
                    // isGearCenter true swaps the roles. With CenterDistance 50 and zero axis
                    // offsets, the gear fragment gets (0,0,0) and the pinion gets (0,
                    // CorrectedOffsetY, -50) from the node's point.
                    MoveTo3DObject(true, gear3DObject);
                }
                else if (_gearPair.GearLCS.Value is LCS gearLcs)
                {
                    MoveToLcs(CalcPinionOffset(true), gearLcs, pinion3DFragment);
                    MoveToLcs(CalcGearOffset(true), gearLcs, gear3dFragment);
                }
                else
                {
                    // No binding at all: each existing fragment gets only its computed offset, in
                    // a new named group.
                    MoveByDistance();
                }
            }
        }

        private void ConvertTopolToLcs()
        {
            if (_gearPair.PinionObject.Value is TopolReference pinionTopolReference)
            {
                _gearPair.PinionLCS.Value = PrepareLcsForTopolReference(_document, pinionTopolReference);
                _gearPair.PinionObject.Value = null;
            }

            if (_gearPair.GearObject.Value is TopolReference gearTopolReference)
            {
                _gearPair.GearLCS.Value = PrepareLcsForTopolReference(_document, gearTopolReference);
                _gearPair.GearObject.Value = null;
            }
        }

        /// <summary>
        /// Builds an LCS from a circular edge of a cylindrical or planar face: the origin is at the
        /// edge's curve point, the X axis points to its middle point, and the Y direction is the
        /// face normal. If no edge is found or the point is invalid, the LCS is returned without
        /// these settings.
        /// </summary>
        private static PointsLCS PrepareLcsForTopolReference(Document document, TopolReference topolReference)
        {
            var lcs = new PointsLCS(document);
            var face = topolReference.Topol as ModelFace;
            ModelEdge edge = null;
            if (face.Surface is CylinderSurface)
            {
                edge = SelroLiaUtils.GetCylindricalSurfaceCircleEdges(face).FirstOrDefault();
            }
            else if (face.Surface is PlaneSurface)
            {
                edge = SelroLiaUtils.GetPlaneSurfaceCircleEdge(face);
            }

            var curvePoint = edge?.Geometry?.CurvePoint;
            if (curvePoint?.Valid == true)
            {
                lcs.PointToOrigin = curvePoint;
                lcs.PointToAxisX = edge.Geometry.MiddlePoint;
                lcs.DirectionToAxisY = SelroLiaUtils.GetNormal(topolReference);
                lcs.SwitchAroundZ(); lcs.SwitchAroundZ(); // The trick with two inversions is required only if the gear is drawn with a screw.
            }

            return lcs;
        }

        internal void RotateFragments()
        {
            RotateFragment(pinion3DFragment, _gearPair.Parameters.PinionRotation);
            // The gear's rotation is its own parameter plus the corrected rotation angle from
            // model data; the pinion uses its parameter alone.
            RotateFragment(gear3dFragment, _gearPair.Parameters.GearRotation + _modelData[1].gearData3D.CorrectedRotationAngle);
        }

        private void RotateFragment(Fragment3D gear, double angle)
        {
            // A missing fragment or a zero angle adds no transformation.
            if (gear is null || Utils.DoublesAreEqual(angle, 0))
            {
                return;
            }

            // Reusing the named group appends the rotation after any moves already placed in it; a
            // new named group is created only when none exists.
            var transformation = GetTransformationGroup(gear);
            if (transformation == null)
            {
                transformation = gear.Transformations.AddBaseTransfGroup();
                transformation.Name = Constants.OffsetTransformationGroupName;
            }

            // The rotation is always about the Y coordinate.
            transformation.AddRotateTransf(TransformationCoordinate.Y, angle);
        }

        private TransformationGroup GetTransformationGroup(Fragment3D gear)
        {
            var transformations = gear.Transformations.GetBaseTransfGroups();
            return transformations.Where(group => group.Name == Constants.OffsetTransformationGroupName).FirstOrDefault();
        }

        private void DeleteTransformByName(Fragment3D secondGear)
        {
            var foundTransform = GetTransformationGroup(secondGear);
            if (foundTransform != null)
            {
                secondGear.Transformations.DeleteBaseTransfGroup(foundTransform.IndexInContainer);
            }
        }

        /// <summary>
        /// Both fragments are moved to the same node point and separated only by their offsets;
        /// zAxisDirectionObject is set only in the double-binding case.
        /// </summary>
        private void MoveTo3DObject(bool isGearCenter, Node3D node3D, ModelPoint3D zAxisDirectionObject = null)
        {
            var pinionPoint = CalcPinionOffset(isGearCenter);
            var gearPoint = CalcGearOffset(isGearCenter);

            MoveToPoint(pinionPoint, pinion3DFragment, node3D.Geometry.Point, zAxisDirectionObject);
            MoveToPoint(gearPoint, gear3dFragment, node3D.Geometry.Point, zAxisDirectionObject);
        }

        private Point3D CalcPinionOffset(bool isGearCenter)
        {
            if (isGearCenter)
            {
                // Example with isGearCenter false for comparison: the pinion gets (0,0,0) plus its
                // axis offsets, and the gear gets (0, CorrectedOffsetY, CenterDistance) plus the
                // gear axis offsets.
                var gearPoint = GetOriginalGearOffset();
                gearPoint.Y = _modelData[1].gearData3D.CorrectedOffsetY;
                gearPoint.Z *= -1;//for pinion obtain point by mirroring gear transformation along CentralLine (Z is CentralLine for modification)
                return AddGearAxisOffset(gearPoint);//because we obtained point from gear point
            }

            return AddPinionAxisOffset(GetOriginalPinionOffset());
        }

        private Point3D CalcGearOffset(bool isGearCenter)
        {
            if (isGearCenter)
            {
                return AddPinionAxisOffset(GetOriginalPinionOffset());
            }

            var gearPoint = GetOriginalGearOffset();
            gearPoint.Y = _modelData[1].gearData3D.CorrectedOffsetY;
            return AddGearAxisOffset(gearPoint);
        }

        private Point3D AddGearAxisOffset(Point3D point)
        {
            // Horizontal offsets shift X and vertical offsets shift Z; Y is left unchanged.
            return new Point3D(point.X + _gearPair.Parameters.GearHorizontalOffset,
                            point.Y,
                            point.Z + _gearPair.Parameters.GearVerticalOffset);
        }

        private Point3D AddPinionAxisOffset(Point3D point)
        {
            return new Point3D(point.X + _gearPair.Parameters.PinionHorizontalOffset,
                            point.Y,
                            point.Z + _gearPair.Parameters.PinionVerticalOffset);
        }

        private Point3D GetOriginalGearOffset()
        {
            return new Point3D(0, 0, _modelData[1].gearData3D.CenterDistance);
        }

        private Point3D GetOriginalPinionOffset()
        {
            return new Point3D(0, 0, 0);
        }

        /// <summary>
        /// Each call adds a new named group rather than reusing one: it moves to the binding point,
        /// then optionally orients the axes toward zAxisDirectionObject, then applies the offset.
        /// </summary>
        private static void MoveToPoint(Point3D offset, Fragment3D gear, ModelPoint3D bindingPosition, ModelPoint3D zAxisDirectionObject)
        {
            if (gear is null)
            {
                return;
            }

            var transformation = gear.Transformations.AddBaseTransfGroup();
            transformation.Name = Constants.OffsetTransformationGroupName;
            transformation.AddMoveToNodeTransf(bindingPosition);
            if (zAxisDirectionObject != null)
            {
                transformation.AddDirectAxisByAxisToPointTransf(TransformationCoordinate.Y, TransformationCoordinate.Z, zAxisDirectionObject);
            }

            // A zero offset adds no move steps, so the group holds only the move-to-node step and
            // the optional orientation.
            if (!offset.X.DoublesAreEqual(0) || !offset.Y.DoublesAreEqual(0) || !offset.Z.DoublesAreEqual(0))
            {
                transformation.AddMoveTransf(TransformationCoordinate.X, offset.X);
                transformation.AddMoveTransf(TransformationCoordinate.Y, offset.Y);
                transformation.AddMoveTransf(TransformationCoordinate.Z, offset.Z);
            }
        }

        private void MoveToLcs(Point3D offset, ModelPoint3D zAxisDirectionObject, LCS bindingLcs, Fragment3D fragment)
        {
            if (fragment is null)
            {
                return;
            }

            // The fragment's default LCS is fixed to the binding LCS first, so any following group
            // offsets the fragment from that binding.
            fragment.FixByFragmentLCS(fragment.GetDefaultLCS(), bindingLcs);
            // When a direction object is given, a group is added even for a zero offset, so the
            // orientation is still applied.
            if (!offset.X.DoublesAreEqual(0) || !offset.Y.DoublesAreEqual(0) || !offset.Z.DoublesAreEqual(0) || zAxisDirectionObject != null)
            {
                ChangeFragmentCenterTransformation(offset, fragment, zAxisDirectionObject);
            }
        }

        private void MoveToLcs(Point3D offset, LCS bindingLcs, Fragment3D fragment)
        {
            if (fragment is null)
            {
                return;
            }

            fragment.FixByFragmentLCS(fragment.GetDefaultLCS(), bindingLcs);
            if (!offset.X.DoublesAreEqual(0) || !offset.Y.DoublesAreEqual(0) || !offset.Z.DoublesAreEqual(0))
            {
                ChangeFragmentCenterTransformation(offset, fragment);
            }
        }

        /// <summary>
        /// Always adds three move steps, even when a component is zero; MoveByDistance calls it
        /// without checking for a zero offset.
        /// </summary>
        private static void ChangeFragmentCenterTransformation(Point3D point, Fragment3D gear, ModelPoint3D zAxisDirectionObject = null)
        {
            var transformation = gear.Transformations.AddBaseTransfGroup();
            transformation.Name = Constants.OffsetTransformationGroupName;
            if (zAxisDirectionObject != null)
            {
                transformation.AddDirectAxisByAxisToPointTransf(TransformationCoordinate.Y, TransformationCoordinate.Z, zAxisDirectionObject);
            }

            transformation.AddMoveTransf(TransformationCoordinate.X, point.X);
            transformation.AddMoveTransf(TransformationCoordinate.Y, point.Y);
            transformation.AddMoveTransf(TransformationCoordinate.Z, point.Z);
        }

        private void MoveByDistance()
        {
            if (pinion3DFragment != null)
            {
                ChangeFragmentCenterTransformation(CalcPinionOffset(false), pinion3DFragment);
            }

            if (gear3dFragment != null)
            {
                ChangeFragmentCenterTransformation(CalcGearOffset(false), gear3dFragment);
            }
        }
    }
}
