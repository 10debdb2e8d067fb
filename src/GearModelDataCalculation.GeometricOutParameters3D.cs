/*
 * Builds the 3D geometry description of a pinion and gear pair. It produces a closed six-segment
 * tooth contour for each wheel, a body outline in an axial section, an axis path with the contour
 * rotation along it, the tooth counts, and the gear's transformation relative to the pinion. The
 * local CalcContourPoints samples Evolventa flanks and Throhoid fillets between radii held in the
 * shared domainDefinition field, taking point counts and spline degrees from
 * Data.PrecisionParameters. It runs once with no root tolerance, and runs again with a tiny
 * tolerance if any fillet point is NaN or infinite. Every rotation written out is divided by
 * KoefPi.
 */
using System;
using System.Linq;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal partial class GearModelDataCalculation
    {
        /// <summary>
        /// Only gearingType, type, ped, ptd, the diameters and the step angles reach the contour
        /// sampling. The other arguments feed the body outlines, the rotation and the transforms.
        /// The result also depends on instance state: domainDefinition supplies the intersection
        /// radii and extra ellipse angles, and Data supplies precision, chamfer and chevron
        /// settings. Both must be filled before this call.
        /// </summary>
        private GeometricOutParametrs3D CalculateGeometricOutParametrs3D(
            Type gearingType, GearManufacturingType type,
            EstimatedParameters estimatedParameters, TypeModelData typeModelData, ProfileRotationAngle profileRotationAngle,
            ExternalInternalDiameters externalInternalDiameters, GearingParameters gearingParameter,
            EvolInputData ped, ThrohoidInputData ptd, 
            GearsChamfers gearsChamfers, ChevronParameters chevronParameters, OutParameters outParameters)
        {
            GeometricOutParametrs3D geom3D = new GeometricOutParametrs3D();

            // Fills both tooth contours with six segments that form a closed loop once finished: 0
            // is the right Throhoid, 1 the right Evolventa, 2 the tip arc, 3 the left Evolventa, 4
            // the left Throhoid and 5 the root arc. dfTolerance is added to the root diameter
            // where each fillet starts. The pinion's arcs, degrees and path types are set here,
            // but the gear gets only its points, so gear segments 2 and 5 are completed after the
            // NaN check.
            void CalcContourPoints(double dfTolerance)
            {
                // Clearing and recreating the six segments makes each call start from empty lists,
                // so a retry replaces the first attempt's points instead of appending to them.
                geom3D.PinionToothContour.Clear();
                geom3D.GearToothContour.Clear();

                for (int i = 0; i <= 5; i++)
                {
                    geom3D.PinionToothContour.Add(new PipePathSegment());
                    geom3D.GearToothContour.Add(new PipePathSegment());
                }

                double pinionEvolventStep, pinionContourHeight, pinionThrohoidStep, gearContourHeight, gearEvolventStep, gearThrohoidStep;

                // Scales the flank step so that sampling overshoots the tip radius by 5% of the
                // flank height. Example: intersection radius 48, Da1/2 = 52 and 11 points give a
                // step of (52 - 48)/10 = 0.4; times 1.05 this is 0.42, so the last point sits at
                // 48 + 10*0.42 = 52.2.
                double evolventStepFactor = 1.05;

                double toleranceSign = 1;
                double pinionRoundedRadius, gearRoundedRadius;

                double[,] coordinates = new double[1, 2];

                // Only RoundedRack raises the fillet start above the root radius, by
                // ptd.RoundedRadius. Other types start the fillet at Df/2 plus half the tolerance.
                if (type == GearManufacturingType.RoundedRack)
                {
                    pinionRoundedRadius = ptd.RoundedRadius.Pinion;
                    gearRoundedRadius = ptd.RoundedRadius.Gear;
                }
                else
                {
                    pinionRoundedRadius = 0;
                    gearRoundedRadius = 0;
                }

                // For internal gearing the gear fillet starts at (Df2 - dfTolerance)/2 and ignores
                // the rounded radius. The pinion keeps the plus sign and its rounded radius.
                if (gearingType == Type.Internal)
                {
                    toleranceSign = -1;
                    gearRoundedRadius = 0;
                }

                // PointsCount must be at least 2, because the radial range is divided by
                // PointsCount - 1. With 1 the step becomes infinite or NaN.
                pinionEvolventStep = (externalInternalDiameters.Da1 / 2 - domainDefinition.RadiusIntersectionETPinion.Evol) /
                     (Data.PrecisionParameters.Pinion.Evolvent.PointsCount - 1);
                pinionEvolventStep *= evolventStepFactor;

                coordinates = new double[1, 2];

                pinionContourHeight = 0;

                // The left flank uses +half of StepAnglePinion and the right flank uses -half, so
                // the two flanks mirror each other in angle. Both sample the same radii, from the
                // intersection radius outward.
                for (int i = 0; i < Data.PrecisionParameters.Pinion.Evolvent.PointsCount; i++)
                {
                    coordinates = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left,
                        0.5 * gearingParameter.StepAnglePinion,
                        domainDefinition.RadiusIntersectionETPinion.Evol + i * pinionEvolventStep);

                    geom3D.PinionToothContour[3].Points.Add(GeometricOutParametrs3D.ContourPoint(coordinates, pinionContourHeight));
                }

                for (int i = 0; i < Data.PrecisionParameters.Pinion.Evolvent.PointsCount; i++)
                {
                    coordinates = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right,
                        -0.5 * gearingParameter.StepAnglePinion,
                        domainDefinition.RadiusIntersectionETPinion.Evol + i * pinionEvolventStep);

                    geom3D.PinionToothContour[1].Points.Add(GeometricOutParametrs3D.ContourPoint(coordinates, pinionContourHeight));
                }

                // The fillet spans from its start radius (Df1 plus tolerance, halved, plus the
                // rounded radius) up to the Throhoid intersection radius. Example: start 45,
                // intersection 47 and 5 points give a step of 0.5.
                pinionThrohoidStep = (domainDefinition.RadiusIntersectionETPinion.Throhoid -
                      ((externalInternalDiameters.Df1 + dfTolerance) / 2 + pinionRoundedRadius)) /
                     (Data.PrecisionParameters.Pinion.Throhoid.PointsCount - 1);

                // This loop runs only PointsCount - 1 times and stops one step short of the
                // intersection radius. In the example the radii are 45, 45.5, 46 and 46.5; the
                // flank point appended below supplies the fifth point.
                for (int i = 0; i < Data.PrecisionParameters.Pinion.Throhoid.PointsCount - 1; i++)
                {
                    coordinates = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left,
                        0.5 * gearingParameter.StepAnglePinion, domainDefinition.AdditionalEllipseAnglePinion,
                        ((externalInternalDiameters.Df1 + dfTolerance) / 2 + pinionRoundedRadius) + i * pinionThrohoidStep);

                    geom3D.PinionToothContour[4].Points.Add(GeometricOutParametrs3D.ContourPoint(coordinates, pinionContourHeight));
                }

                for (int i = 0; i < (Data.PrecisionParameters.Pinion.Throhoid.PointsCount - 1); i++)
                {
                    coordinates = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right,
                        -0.5 * gearingParameter.StepAnglePinion, domainDefinition.AdditionalEllipseAnglePinion,
                        ((externalInternalDiameters.Df1 + dfTolerance) / 2 + pinionRoundedRadius) + i * pinionThrohoidStep);

                    geom3D.PinionToothContour[0].Points.Add(GeometricOutParametrs3D.ContourPoint(coordinates, pinionContourHeight));
                }

                // Appending each flank's first point to its fillet makes fillet and flank meet at
                // one shared point instead of two separately computed ones. Segment 4 ends where
                // segment 3 starts, and segment 0 ends where segment 1 starts.
                geom3D.PinionToothContour[4].Points.Add(geom3D.PinionToothContour[3].Points.First());

                geom3D.PinionToothContour[0].Points.Add(geom3D.PinionToothContour[1].Points.First());

                // Reversal turns the left side into a tip-to-root run, so the loop 0 to 5 is
                // traversed in one direction. It must come after the junction point is appended,
                // because before reversal First() of segment 3 is that junction, and after
                // reversal it is the outermost flank point. The junction becomes the first point
                // of segment 4.
                geom3D.PinionToothContour[3].Points.Reverse();
                geom3D.PinionToothContour[4].Points.Reverse();

                // The tip arc goes from the last right-flank point to the first point of the
                // reversed left flank, with a middle point from ArcCenterPoint. It relies on
                // segment 3 having been reversed.
                geom3D.PinionToothContour[2].Points.Add(geom3D.PinionToothContour[1].Points.Last());
                geom3D.PinionToothContour[2].Points.Add(
                    GeometricOutParametrs3D.ArcCenterPoint(geom3D.PinionToothContour[1].Points.Last(),
                        geom3D.PinionToothContour[3].Points.First()));
                geom3D.PinionToothContour[2].Points.Add(geom3D.PinionToothContour[3].Points.First());

                // The root arc closes the loop, running from the end of segment 4 at the left root
                // back to the start of segment 0 at the right root.
                geom3D.PinionToothContour[5].Points.Add(geom3D.PinionToothContour[4].Points.Last());
                geom3D.PinionToothContour[5].Points.Add(
                    GeometricOutParametrs3D.ArcCenterPoint(geom3D.PinionToothContour[4].Points.Last(),
                        geom3D.PinionToothContour[0].Points.First()));
                geom3D.PinionToothContour[5].Points.Add(geom3D.PinionToothContour[0].Points.First());

                geom3D.PinionToothContour[2].PipePath = SegmentPipePathType.Arc;

                geom3D.PinionToothContour[5].PipePath = SegmentPipePathType.Arc;

                // Fillet segments take the Throhoid degree and flank segments take the Evolventa
                // degree. The two arcs are given no degree.
                geom3D.PinionToothContour[0].Degree = Data.PrecisionParameters.Pinion.Throhoid.Degree;
                geom3D.PinionToothContour[1].Degree = Data.PrecisionParameters.Pinion.Evolvent.Degree;
                geom3D.PinionToothContour[3].Degree = Data.PrecisionParameters.Pinion.Evolvent.Degree;
                geom3D.PinionToothContour[4].Degree = Data.PrecisionParameters.Pinion.Throhoid.Degree;

                geom3D.PinionToothContour[0].PipePath = SegmentPipePathType.BSpline;
                geom3D.PinionToothContour[1].PipePath = SegmentPipePathType.BSpline;
                geom3D.PinionToothContour[3].PipePath = SegmentPipePathType.BSpline;
                geom3D.PinionToothContour[4].PipePath = SegmentPipePathType.BSpline;

                gearContourHeight = 0;

                // The sign of the step follows Da2/2 minus the intersection radius, so the points
                // run from the intersection radius toward the tip circle.
                gearEvolventStep = (externalInternalDiameters.Da2 / 2 - domainDefinition.RadiusIntersectionETGear.Evol) /
                     (Data.PrecisionParameters.Gear.Evolvent.PointsCount - 1);

                if (gearingType == Type.Internal)
                {
                    gearEvolventStep = -(domainDefinition.RadiusIntersectionETGear.Evol - externalInternalDiameters.Da2 / 2) /
                         (Data.PrecisionParameters.Gear.Evolvent.PointsCount - 1);
                }

                gearEvolventStep *= evolventStepFactor;

                for (int i = 0; i < Data.PrecisionParameters.Gear.Evolvent.PointsCount; i++)
                {
                    coordinates = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left,
                        0.5 * gearingParameter.StepAngleGear,
                        domainDefinition.RadiusIntersectionETGear.Evol + i * gearEvolventStep);

                    geom3D.GearToothContour[3].Points.Add(GeometricOutParametrs3D.ContourPoint(coordinates, gearContourHeight));
                }

                for (int i = 0; i < Data.PrecisionParameters.Gear.Evolvent.PointsCount; i++)
                {
                    coordinates = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right,
                        -0.5 * gearingParameter.StepAngleGear,
                        domainDefinition.RadiusIntersectionETGear.Evol + i * gearEvolventStep);

                    geom3D.GearToothContour[1].Points.Add(GeometricOutParametrs3D.ContourPoint(coordinates, gearContourHeight));
                }

                gearThrohoidStep = (domainDefinition.RadiusIntersectionETGear.Throhoid -
                      (((externalInternalDiameters.Df2 + dfTolerance) / 2) + gearRoundedRadius)) /
                     (Data.PrecisionParameters.Gear.Throhoid.PointsCount - 1);

                // For internal gearing the step is rebuilt from (Df2 - dfTolerance)/2 with no
                // rounded radius. This matches the start radius that the loops below compute
                // through toleranceSign and the zeroed gearRoundedRadius.
                if (gearingType == Type.Internal)
                {
                    gearThrohoidStep = -((((externalInternalDiameters.Df2 - dfTolerance) / 2) - domainDefinition.RadiusIntersectionETGear.Throhoid) /
                         (Data.PrecisionParameters.Gear.Throhoid.PointsCount - 1));
                }

                // Uses the same one-short sampling and junction completion as the pinion. Through
                // toleranceSign, an internal gear's fillet starts at (Df2 - dfTolerance)/2.
                for (int i = 0; i < Data.PrecisionParameters.Gear.Throhoid.PointsCount - 1; i++)
                {
                    coordinates = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left,
                        0.5 * gearingParameter.StepAngleGear, domainDefinition.AdditionalEllipseAngleGear,
                        ((externalInternalDiameters.Df2 + toleranceSign * dfTolerance) / 2 + gearRoundedRadius) + i * gearThrohoidStep);

                    geom3D.GearToothContour[4].Points.Add(GeometricOutParametrs3D.ContourPoint(coordinates, gearContourHeight));
                }

                for (int i = 0; i < Data.PrecisionParameters.Gear.Throhoid.PointsCount - 1; i++)
                {
                    coordinates = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right,
                        -0.5 * gearingParameter.StepAngleGear, domainDefinition.AdditionalEllipseAngleGear,
                        ((externalInternalDiameters.Df2 + toleranceSign * dfTolerance) / 2 + gearRoundedRadius) + i * gearThrohoidStep);

                    geom3D.GearToothContour[0].Points.Add(GeometricOutParametrs3D.ContourPoint(coordinates, gearContourHeight));
                }

                geom3D.GearToothContour[4].Points.Add(geom3D.GearToothContour[3].Points.First());

                geom3D.GearToothContour[0].Points.Add(geom3D.GearToothContour[1].Points.First());

                geom3D.GearToothContour[3].Points.Reverse();
                geom3D.GearToothContour[4].Points.Reverse();
            }

            // In the first pass the fillet start radius equals the root radius exactly, plus any
            // rounded radius.
            CalcContourPoints(0);

            // Only the fillet segments 0 and 4 of both wheels are checked, and only their X and Z.
            // Each loop stops at its first bad point, and noNan stays false once it is set.
            bool noNan = true;

            foreach (var el in geom3D.PinionToothContour[4].Points)
            {
                if (double.IsNaN(el.X) || double.IsInfinity(el.X) || double.IsNaN(el.Z) || double.IsInfinity(el.Z))
                {
                    noNan = false;
                    break;
                }
            }

            foreach (var el in geom3D.PinionToothContour[0].Points)
            {
                if (double.IsNaN(el.X) || double.IsInfinity(el.X) || double.IsNaN(el.Z) || double.IsInfinity(el.Z))
                {
                    noNan = false;
                    break;
                }
            }

            foreach (var el in geom3D.GearToothContour[4].Points)
            {
                if (double.IsNaN(el.X) || double.IsInfinity(el.X) || double.IsNaN(el.Z) || double.IsInfinity(el.Z))
                {
                    noNan = false;
                    break;
                }
            }

            foreach (var el in geom3D.GearToothContour[0].Points)
            {
                if (double.IsNaN(el.X) || double.IsInfinity(el.X) || double.IsNaN(el.Z) || double.IsInfinity(el.Z))
                {
                    noNan = false;
                    break;
                }
            }

            if (!noNan)
            {
                // A single retry moves each fillet start radius by half of 1e-10: outward for the
                // pinion and an external gear, inward for an internal gear. The points it produces
                // are used as they are.
                CalcContourPoints(1e-10);
            }

            // The gear's tip and root arcs are built here, after any retry, from the final gear
            // point lists. They follow the pinion's order, with segment 3 already reversed.
            geom3D.GearToothContour[2].Points.Add(geom3D.GearToothContour[1].Points.Last());
            geom3D.GearToothContour[2].Points.Add(
                GeometricOutParametrs3D.ArcCenterPoint(geom3D.GearToothContour[1].Points.Last(),
                    geom3D.GearToothContour[3].Points.First()));
            geom3D.GearToothContour[2].Points.Add(geom3D.GearToothContour[3].Points.First());

            geom3D.GearToothContour[5].Points.Add(geom3D.GearToothContour[4].Points.Last());
            geom3D.GearToothContour[5].Points.Add(
                GeometricOutParametrs3D.ArcCenterPoint(geom3D.GearToothContour[4].Points.Last(),
                    geom3D.GearToothContour[0].Points.First()));
            geom3D.GearToothContour[5].Points.Add(geom3D.GearToothContour[0].Points.First());

            geom3D.GearToothContour[2].PipePath = SegmentPipePathType.Arc;

            geom3D.GearToothContour[5].PipePath = SegmentPipePathType.Arc;

            geom3D.GearToothContour[0].Degree = Data.PrecisionParameters.Gear.Throhoid.Degree;
            geom3D.GearToothContour[1].Degree = Data.PrecisionParameters.Gear.Evolvent.Degree;
            geom3D.GearToothContour[3].Degree = Data.PrecisionParameters.Gear.Evolvent.Degree;
            geom3D.GearToothContour[4].Degree = Data.PrecisionParameters.Gear.Throhoid.Degree;

            geom3D.GearToothContour[0].PipePath = SegmentPipePathType.BSpline;
            geom3D.GearToothContour[1].PipePath = SegmentPipePathType.BSpline;
            geom3D.GearToothContour[3].PipePath = SegmentPipePathType.BSpline;
            geom3D.GearToothContour[4].PipePath = SegmentPipePathType.BSpline;

            // Absolute values are used, so the sign of the stored chamfer offsets does not affect
            // the body. Pinion supplies the chamfer at the starting face, and PinionRight the one
            // at the far face or at the groove edge.
            double chamferOffsetFirstAbsPinionLeft = Math.Abs(gearsChamfers.Pinion.ChamferOffsetFirst);
            double chamferOffsetSecondAbsPinionLeft = Math.Abs(gearsChamfers.Pinion.ChamferOffsetSecond);

            double chamferOffsetFirstAbsPinionRight = Math.Abs(gearsChamfers.PinionRight.ChamferOffsetFirst);
            double chamferOffsetSecondAbsPinionRight = Math.Abs(gearsChamfers.PinionRight.ChamferOffsetSecond);

            // The outline is built in an axial section where Y is the axial position, from
            // -WorkPinionDepth/2 to +WorkPinionDepth/2, and the third coordinate is the radius. It
            // starts on the axis at the near face.
            geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(0, -0.5 * typeModelData.WorkPinionDepth, 0));

            // With chamfers the outer corner is cut in two steps: a point at the face lowered
            // radially by ChamferOffsetSecond, then a point on the tip diameter moved axially by
            // ChamferOffsetFirst. Example: depth 20, DaDiameter 60, first offset 1 and second
            // offset 0.5 give (-10, 29.5) and then (-9, 30).
            if (Data.ChamferParameters.Enabled)
            {
                geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(0, -0.5 * typeModelData.WorkPinionDepth,
                    0.5 * gearsChamfers.Pinion.DaDiameter - chamferOffsetSecondAbsPinionLeft));
                geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(0,
                    -0.5 * typeModelData.WorkPinionDepth + chamferOffsetFirstAbsPinionLeft,
                    0.5 * gearsChamfers.Pinion.DaDiameter));

                // With a chevron groove, the outline stops at the groove edge -GrooveDepth/2,
                // chamfered with the PinionRight offsets, instead of running on to the far face.
                if (Data.ChevronInput.HasChevron && Data.ChevronInput.Pinion.GrooveDepth.Value > 0)
                {
                    geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(0,
                        -0.5 * Data.ChevronInput.Pinion.GrooveDepth.Value - chamferOffsetFirstAbsPinionRight,
                        0.5 * gearsChamfers.Pinion.DaDiameter));
                    geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(0,
                        -0.5 * Data.ChevronInput.Pinion.GrooveDepth.Value,
                        0.5 * gearsChamfers.Pinion.DaDiameter - chamferOffsetSecondAbsPinionRight));
                }
                else
                {
                    geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(0,
                        0.5 * typeModelData.WorkPinionDepth - chamferOffsetFirstAbsPinionRight,
                        0.5 * gearsChamfers.Pinion.DaDiameter));
                    geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(0,
                        0.5 * typeModelData.WorkPinionDepth,
                        0.5 * gearsChamfers.Pinion.DaDiameter - chamferOffsetSecondAbsPinionRight));
                }
            }
            else
            {
                geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(0,
                    -0.5 * typeModelData.WorkPinionDepth,
                    0.5 * gearsChamfers.Pinion.DaDiameter));

                if (Data.ChevronInput.HasChevron && Data.ChevronInput.Pinion.GrooveDepth.Value > 0)
                {
                    geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(0,
                        -0.5 * Data.ChevronInput.Pinion.GrooveDepth.Value, 0.5 * gearsChamfers.Pinion.DaDiameter));
                }
                else
                {
                    geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(0,
                        0.5 * typeModelData.WorkPinionDepth,
                        0.5 * gearsChamfers.Pinion.DaDiameter));
                }
            }

            // For a chevron, a point at half the channel diameter is added at the groove edge.
            // Every point so far is then copied in reverse order with Y negated, which produces
            // the mirrored half. i is fixed before anything is appended, so the copies are never
            // copied again. Example: P0..P5 yield P5', P4', ..., P0', where P0' is the axis point
            // at the far face.
            if (Data.ChevronInput.HasChevron && Data.ChevronInput.Pinion.GrooveDepth.Value > 0)
            {
                geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(0,
                    -0.5 * Data.ChevronInput.Pinion.GrooveDepth.Value,
                    0.5 * chevronParameters.ChannelDiameter.Pinion));
                for (int i = geom3D.PinionElements.BodyContour.Points.Count - 1; i >= 0; i--)
                {
                    PipePathPoint temp = new PipePathPoint(geom3D.PinionElements.BodyContour.Points[i]);
                    temp.Y *= -1;
                    geom3D.PinionElements.BodyContour.Points.Add(temp);
                }
            }
            else
            {
                geom3D.PinionElements.BodyContour.Points.Add(
                    new PipePathPoint(0, 0.5 * typeModelData.WorkPinionDepth, 0));
            }

            // The closing copy of the first point makes the outline end where it starts.
            geom3D.PinionElements.BodyContour.Points.Add(new PipePathPoint(geom3D.PinionElements.BodyContour.Points[0]));

            geom3D.PinionElements.BodyContour.PipePath = SegmentPipePathType.Arc;

            // Radial material added beyond the root circle of an internal gear: four modules.
            // Example: module 2 and Df2 = 200 make the outline start at radius 100 + 8 = 108.
            double dkhead = 4 * estimatedParameters.Module;

            double chamferOffsetFirstAbsGearLeft = Math.Abs(gearsChamfers.Gear.ChamferOffsetFirst);
            double chamferOffsetSecondAbsGearLeft = Math.Abs(gearsChamfers.Gear.ChamferOffsetSecond);

            double chamferOffsetFirstAbsGearRight = Math.Abs(gearsChamfers.GearRight.ChamferOffsetFirst);
            double chamferOffsetSecondAbsGearRight = Math.Abs(gearsChamfers.GearRight.ChamferOffsetSecond);

            // For an internal gear the radial chamfer offset is negated, so DaDiameter/2 - offset
            // moves away from the axis instead of toward it.
            if (gearingType == Type.Internal)
            {
                chamferOffsetSecondAbsGearLeft *= -1;
                chamferOffsetSecondAbsGearRight *= -1;
            }

            // An internal gear's outline starts at the outer rim radius instead of on the axis, so
            // its section never touches the axis. Without a chevron, the far face closes at the
            // same radius.
            if (gearingType == Type.Internal)
            {
                geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0, -0.5 * typeModelData.WorkGearDepth,
                    0.5 * externalInternalDiameters.Df2 + dkhead));
            }
            else
            {
                geom3D.GearElements.BodyContour.Points.Add(
                    new PipePathPoint(0, -0.5 * typeModelData.WorkGearDepth, 0));
            }

            if (Data.ChamferParameters.Enabled)
            {
                geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0, -0.5 * typeModelData.WorkGearDepth,
                    0.5 * gearsChamfers.Gear.DaDiameter - chamferOffsetSecondAbsGearLeft));
                geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0,
                    -0.5 * typeModelData.WorkGearDepth + chamferOffsetFirstAbsGearLeft,
                    0.5 * gearsChamfers.Gear.DaDiameter));

                if (Data.ChevronInput.HasChevron && Data.ChevronInput.Gear.GrooveDepth.Value > 0)
                {
                    geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0,
                        -0.5 * Data.ChevronInput.Gear.GrooveDepth.Value - chamferOffsetFirstAbsGearRight,
                        0.5 * gearsChamfers.Gear.DaDiameter));
                    geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0,
                        -0.5 * Data.ChevronInput.Gear.GrooveDepth.Value,
                        0.5 * gearsChamfers.Gear.DaDiameter - chamferOffsetSecondAbsGearRight));
                }
                else
                {
                    geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0,
                        0.5 * typeModelData.WorkGearDepth - chamferOffsetFirstAbsGearRight,
                        0.5 * gearsChamfers.Gear.DaDiameter));
                    geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0,
                        0.5 * typeModelData.WorkGearDepth,
                        0.5 * gearsChamfers.Gear.DaDiameter - chamferOffsetSecondAbsGearRight));
                }
            }
            else
            {
                geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0,
                    -0.5 * typeModelData.WorkGearDepth,
                    0.5 * gearsChamfers.Gear.DaDiameter));

                if (Data.ChevronInput.HasChevron && Data.ChevronInput.Gear.GrooveDepth.Value > 0)
                {
                    geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0,
                        -0.5 * Data.ChevronInput.Gear.GrooveDepth.Value,
                        0.5 * gearsChamfers.Gear.DaDiameter));
                }
                else
                {
                    geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0,
                        0.5 * typeModelData.WorkGearDepth,
                        0.5 * gearsChamfers.Gear.DaDiameter));
                }
            }

            if (Data.ChevronInput.HasChevron && Data.ChevronInput.Gear.GrooveDepth.Value > 0)
            {
                geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0,
                    -0.5 * Data.ChevronInput.Gear.GrooveDepth.Value,
                    0.5 * chevronParameters.ChannelDiameter.Gear));
                for (int i = geom3D.GearElements.BodyContour.Points.Count - 1; i >= 0; i--)
                {
                    PipePathPoint temp = new PipePathPoint(geom3D.GearElements.BodyContour.Points[i]);
                    temp.Y *= -1;
                    geom3D.GearElements.BodyContour.Points.Add(temp);
                }
            }
            else if (gearingType == Type.Internal)
            {
                geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0,
                    0.5 * typeModelData.WorkGearDepth, 0.5 * externalInternalDiameters.Df2 + dkhead));
            }
            else
            {
                geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(0,
                    0.5 * typeModelData.WorkGearDepth, 0));
            }

            geom3D.GearElements.BodyContour.Points.Add(new PipePathPoint(geom3D.GearElements.BodyContour.Points[0]));

            geom3D.GearElements.BodyContour.PipePath = SegmentPipePathType.Arc;

            // Shifts both outlines by half their depth so they span Y from 0 to the full depth,
            // matching axis paths that start at the origin.
            foreach (var el in geom3D.PinionElements.BodyContour.Points)
            {
                el.Y += 0.5 * typeModelData.WorkPinionDepth;
            }

            foreach (var el in geom3D.GearElements.BodyContour.Points)
            {
                el.Y += 0.5 * typeModelData.WorkGearDepth;
            }

            geom3D.PinionElements.AxisAndPath.Points.Add(new PipePathPoint(0, 0, 0));

            geom3D.GearElements.AxisAndPath.Points.Add(new PipePathPoint(0, 0, 0));


            // With a chevron, the axis path ends at half the depth and PlanePositionPoint.Y is set
            // to that same value. Otherwise the path runs the full depth.
            if (Data.ChevronInput.HasChevron)
            {
                geom3D.PinionElements.AxisAndPath.Points.Add(new PipePathPoint(0, 0.5 * typeModelData.WorkPinionDepth
                    , 0));
                geom3D.GearElements.AxisAndPath.Points.Add(new PipePathPoint(0, 0.5 * typeModelData.WorkGearDepth, 0));

                geom3D.PinionElements.PlanePositionPoint.Y = (0.5 * typeModelData.WorkPinionDepth);
                geom3D.GearElements.PlanePositionPoint.Y = (0.5 * typeModelData.WorkGearDepth);
            }
            else
            {
                geom3D.PinionElements.AxisAndPath.Points.Add(new PipePathPoint(0, typeModelData.WorkPinionDepth
                    , 0));
                geom3D.GearElements.AxisAndPath.Points.Add(new PipePathPoint(0, typeModelData.WorkGearDepth, 0));
            }

            geom3D.PinionElements.AxisAndPath.PipePath = SegmentPipePathType.Arc;

            geom3D.GearElements.AxisAndPath.PipePath = SegmentPipePathType.Arc;

            // The contour rotation runs from 0 at the start of the path (0%) to the profile
            // rotation angle at its end (100%).
            geom3D.PinionElements.ToothContourRotation.Add(new AdditionalPointParameters
            {
                Value = 0, PositionPercent = 0
            });

            geom3D.PinionElements.ToothContourRotation.Add(new AdditionalPointParameters
            {
                Value = profileRotationAngle.PinionAngle, PositionPercent = 100
            });

            geom3D.GearElements.ToothContourRotation.Add(new AdditionalPointParameters
            {
                Value = 0, PositionPercent = 0
            });

            geom3D.GearElements.ToothContourRotation.Add(new AdditionalPointParameters
            {
                Value = profileRotationAngle.GearAngle, PositionPercent = 100
            });

            // Both rotation lists are divided by KoefPi, the same divisor applied to the
            // transformation rotations at the end.
            foreach (var el in geom3D.PinionElements.ToothContourRotation)
            {
                el.Value /= KoefPi;
            }

            foreach (var el in geom3D.GearElements.ToothContourRotation)
            {
                el.Value /= KoefPi;
            }

            // The cast to int truncates any fractional teeth count.
            geom3D.PinionElements.ToothArrayValue = (int)typeModelData.PinionTeethNumber;
            geom3D.GearElements.ToothArrayValue = (int)typeModelData.GearTeethNumber;

            // An external gear is first turned by π about Y. For both gearing types it then gains
            // π/GearTeethNumber, which is half of the 2π/z angular pitch. Example: 40 teeth adds
            // π/40, which is 4.5 degrees.
            if (gearingType == Type.External)
            {
                geom3D.GearTransformation.RotationAroundY = Math.PI;
            }

            geom3D.GearTransformation.RotationAroundY += Math.PI / typeModelData.GearTeethNumber;

            // The gear is offset along Z by the center distance: positive for external gearing,
            // negative for internal. Any other Type value leaves the translation unchanged.
            if (gearingType == Type.External)
            {
                geom3D.GearTransformation.TranslationByZ = typeModelData.CenterDistance;
            }

            if (gearingType == Type.Internal)
            {
                geom3D.GearTransformation.TranslationByZ = -typeModelData.CenterDistance;
            }

            // All six rotation components are divided by KoefPi, including pinion rotations this
            // method never sets, so those hold their initial values divided once.
            geom3D.PinionTransformation.RotationAroundX /= KoefPi;
            geom3D.PinionTransformation.RotationAroundY /= KoefPi;
            geom3D.PinionTransformation.RotationAroundZ /= KoefPi;

            geom3D.GearTransformation.RotationAroundX /= KoefPi;
            geom3D.GearTransformation.RotationAroundY /= KoefPi;
            geom3D.GearTransformation.RotationAroundZ /= KoefPi;

            return geom3D;
        }
    }
}
