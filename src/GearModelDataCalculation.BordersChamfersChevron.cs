/*
 * Computes three sets of geometry for a gear pair from values derived earlier: the two end points
 * of the line of action with the angles and lengths tied to them, the chamfer offsets for both
 * tooth ends of pinion and gear, and the groove sizes used when the pair is a chevron. Each method
 * builds and returns a new result object and does not call the others. All three read settings
 * from the shared Data object. The borders calculation also reads the instance fields
 * _isSecondCalculation and _middleToleranceRanges, so these must be set before it runs. The
 * borders calculation either reuses the working values the caller supplies or recomputes them for
 * a user or middle-tolerance center distance. It then intersects the action line with tip circles
 * and limit circles to find the two borders.
 */
using System;
using SelroLia.Gears.Plugin.Model;

namespace SelroLia.Gears.Plugin
{
    internal partial class GearModelDataCalculation
    {
        /// <summary>
        /// Рассчитать границы зацепления
        /// </summary>
        /// <param name="typeModelData">параметр</param>
        /// <param name="gearingParameter">параметр</param>
        /// <param name="externalInternalDiameters">параметр</param>
        /// <param name="domainDefinition">параметр</param>
        /// <param name="estimatedParameters">параметр</param>
        /// <param name="diameters">параметр</param>
        /// <param name="toothParameters">параметр</param>
        /// <returns>границы зацепления</returns>
        private GearingBorders CalculateGearingBorders(TypeModelData typeModelData,
           GearingParameters gearingParameter,
           ExternalInternalDiameters externalInternalDiameters,
           DomainDefinition domainDefinition,
           EstimatedParameters estimatedParameters,
           Diameters diameters,
           ToothParameters toothParameters)
        {
            // The result is filled field by field below; the point arrays and the gearing angle
            // are set first because later branches overwrite individual entries.
            GearingBorders gearingBorders = new GearingBorders();
            // The middle tolerance center distance applies only when the tolerance range is not
            // entered manually and this is the second calculation pass. On a first pass, or with a
            // manual range, the caller's working values or the user center distance are used
            // instead.
            bool useMiddleCalculationCenter = false;
            if (Data.ToleranceRangeType != ToleranceRangeType.Manually && _isSecondCalculation)
            {
                useMiddleCalculationCenter = true;
            }
            // Each point is a 1×2 array with x at [0,0] and y at [0,1]. The radii, triangle angles
            // and total length below read the points with exactly this indexing.
            gearingBorders.FirstPoint = new double[1, 2];
            gearingBorders.SecondPoint = new double[1, 2];
            // This is the model's gearing angle; it is replaced only in the branch that recomputes
            // geometry for a different center distance.
            gearingBorders.GearingAngle = typeModelData.GearingAngle;
            double lengthFirst, lengthSecond, angleBetweenGear, angleBetweenPinion;
            // This is +1 for an external pair and set to -1 for an internal one, so the pinion
            // tooth count is added to or subtracted from the gear count in kAngle.
            double gearWiseNumber = 1;
            double centralDistance;
            // The working diameters start at zero. In the recompute branch they stay zero when the
            // calculation standard is neither None nor DinIso.
            double pinionWorkingDiameter = 0;
            double gearWorkingDiameter = 0;
            double workingAngleThicknessPinion;
            double workingAngleThicknessGear;
            double joiningAngle;

            // With no user center distance and no middle center, every working value is taken
            // unchanged from the precomputed gearing and tooth parameters, and nothing is
            // recalculated.
            if (!Data.UseUserCenterDistance && !useMiddleCalculationCenter)
            {
                centralDistance = typeModelData.CenterDistance;
                pinionWorkingDiameter = gearingParameter.PinionWorkingDiameter;
                gearWorkingDiameter = gearingParameter.GearWorkingDiameter;
                workingAngleThicknessPinion = toothParameters.WorkingAngleThicknessPinion;
                workingAngleThicknessGear = toothParameters.WorkingAngleThicknessGear;
                joiningAngle = gearingParameter.AngleToGearing;
            }
            else
            {
                // An external pair uses the middle center distance only when it is positive. An
                // internal pair keeps it as a negative number, so only a negative value is used,
                // as its absolute value. For example, a middle value of -85.0 gives
                // centralDistance 85.0. Any other value falls back to the model center distance.
                if (useMiddleCalculationCenter)
                {
                    if (Data.Type == Type.External)
                    {
                        if (_middleToleranceRanges.CenterDistance > 0)
                        {
                            centralDistance = _middleToleranceRanges.CenterDistance;

                        }
                        else
                        {
                            centralDistance = typeModelData.CenterDistance;
                        }
                    }
                    else
                    {
                        if (_middleToleranceRanges.CenterDistance < 0)
                        {
                            centralDistance = Math.Abs(_middleToleranceRanges.CenterDistance);

                        }
                        else
                        {
                            centralDistance = typeModelData.CenterDistance;
                        }

                    }
                }
                else
                {
                    // The user center distance is reached only when UseUserCenterDistance is set
                    // and no middle center applies. It is cast to double here.
                    centralDistance = (double)Data.UserCenterDistance;
                }
                if (Data.Type == Type.Internal)
                {
                    gearWiseNumber = -1;
                }
                // kAngle is half of (z2 ± z1) times the module, divided by the cosine of
                // RadToothLeaningAngle. For example, with z1 = 20, z2 = 40, module 2 and a zero
                // angle, an external pair gives 0.5·60·2 = 60 and an internal pair gives 0.5·20·2
                // = 20.
                double kAngle = 0.5 * (typeModelData.GearTeethNumber + gearWiseNumber * typeModelData.PinionTeethNumber) * estimatedParameters.Module /
                                   Math.Cos(estimatedParameters.RadToothLeaningAngle);
                // The new gearing angle is the arccosine of
                // kAngle·cos(TanPressureAngle)/centralDistance. Math.Acos returns NaN if that
                // ratio falls outside [-1, 1], and the NaN then flows into every intersection
                // below.
                gearingBorders.GearingAngle = Math.Acos(kAngle * Math.Cos(estimatedParameters.TanPressureAngle) / centralDistance);
                if (Data.Type == Type.External)
                {
                    if (Data.GeometricCalculationStandard == GeometricCalculationStandard.None)
                    {
                        // With no standard, twice the center distance is split in the gear ratio
                        // u. For a = 60 and u = 2, the pinion gets 120/3 = 40 and the gear gets
                        // 120·2/3 = 80, and the two sum to 2a.
                        pinionWorkingDiameter = (2 * Math.Abs(centralDistance)) / (typeModelData.Ratio + 1);
                        gearWorkingDiameter = (2 * Math.Abs(centralDistance)) * typeModelData.Ratio / (typeModelData.Ratio + 1);

                    }
                    else
                    {
                        // Under DinIso, each working diameter comes from the center distance and
                        // both tooth counts through WorkingDiameterDinIso.CenterDistanceModel,
                        // called once for the pinion and once for the gear.
                        if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
                        {
                            pinionWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.External,
                            AnalysisType.Pinion,
                            centralDistance,
                            typeModelData.PinionTeethNumber,
                            typeModelData.GearTeethNumber);
                            gearWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.External,
                            AnalysisType.Gear,
                            centralDistance,
                            typeModelData.PinionTeethNumber,
                            typeModelData.GearTeethNumber);
                        }
                    }

                    // TangentThickness is evaluated at each member's working diameter. Dividing
                    // its result by the working radius turns it into an angle, which becomes
                    // WorkingAngleThicknessPinion and WorkingAngleThicknessGear.
                    angleBetweenPinion = AdjustedToothThickness.TangentThickness(
                            estimatedParameters.TanPressureAngle,
                            estimatedParameters.RadPressureAngle,
                            diameters.PinionPitchDiameter,
                            typeModelData.PinionTeethNumber,
                            typeModelData.OffsetFirstObj,
                            pinionWorkingDiameter,
                            Type.External,
                            AnalysisType.Pinion,
                            Data.GeometricCalculationStandard
                            );
                    angleBetweenGear = AdjustedToothThickness.TangentThickness(
                        estimatedParameters.TanPressureAngle,
                        estimatedParameters.RadPressureAngle,
                        diameters.GearPitchDiameter,
                        typeModelData.GearTeethNumber,
                        typeModelData.OffsetSecondObj,
                        gearWorkingDiameter,
                        Type.External,
                        AnalysisType.Gear,
                        Data.GeometricCalculationStandard
                        );
                    workingAngleThicknessPinion = angleBetweenPinion / (pinionWorkingDiameter / 2);
                    workingAngleThicknessGear = angleBetweenGear / (gearWorkingDiameter / 2);
                    // For an external pair the joining angle is π minus the two half-thickness
                    // angles. Both halves are scaled by the gear's working radius.
                    joiningAngle = Math.PI - angleBetweenPinion / 2 / (gearWorkingDiameter / 2) -
                                      angleBetweenGear / 2 / (gearWorkingDiameter / 2);

                }
                else
                {
                    if (Data.GeometricCalculationStandard == GeometricCalculationStandard.None)
                    {
                        // For an internal pair the split uses u − 1. For a = 20 and u = 2, the
                        // pinion gets 40/1 = 40 and the gear gets 80, and their difference equals
                        // 2a. A ratio of exactly 1 makes the denominator zero, which gives
                        // infinite diameters in double arithmetic.
                        pinionWorkingDiameter = 2 * Math.Abs(centralDistance) / (typeModelData.Ratio - 1);
                        gearWorkingDiameter = 2 * Math.Abs(centralDistance) * typeModelData.Ratio / (typeModelData.Ratio - 1);

                    }
                    else
                    {
                        if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
                        {
                            pinionWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.Internal,
                            AnalysisType.Pinion,
                            centralDistance,
                            typeModelData.PinionTeethNumber,
                            typeModelData.GearTeethNumber);
                            gearWorkingDiameter = WorkingDiameterDinIso.CenterDistanceModel(Type.Internal,
                            AnalysisType.Gear,
                            centralDistance,
                            typeModelData.PinionTeethNumber,
                            typeModelData.GearTeethNumber);
                        }
                    }
                    // In the internal case the pinion thickness is still evaluated with
                    // Type.External, and only the gear call passes Type.Internal.
                    angleBetweenPinion = AdjustedToothThickness.TangentThickness(
                               estimatedParameters.TanPressureAngle,
                               estimatedParameters.RadPressureAngle,
                               diameters.PinionPitchDiameter,
                               typeModelData.PinionTeethNumber,
                               typeModelData.OffsetFirstObj,
                               pinionWorkingDiameter,
                               Type.External,
                               AnalysisType.Pinion,
                               Data.GeometricCalculationStandard
                               );
                    angleBetweenGear = AdjustedToothThickness.TangentThickness(
                            estimatedParameters.TanPressureAngle,
                            estimatedParameters.RadPressureAngle,
                            diameters.GearPitchDiameter,
                            typeModelData.GearTeethNumber,
                            typeModelData.OffsetSecondObj,
                            gearWorkingDiameter,
                            Type.Internal,
                            AnalysisType.Gear,
                            Data.GeometricCalculationStandard
                            );
                    workingAngleThicknessPinion = angleBetweenPinion / (pinionWorkingDiameter / 2);
                    workingAngleThicknessGear = angleBetweenGear / (gearWorkingDiameter / 2);
                    // For an internal pair the joining angle is the plain sum of the two
                    // half-thickness angles, with no π term.
                    joiningAngle = angleBetweenPinion / 2 / (gearWorkingDiameter / 2) + angleBetweenGear / 2 / (gearWorkingDiameter / 2);
                }

            }


            // The stored center distance carries the pair's sign: positive for external, negative
            // for internal. The overlap test and every intersection call below use this signed
            // value, not the local centralDistance.
            if (Data.Type == Type.External)
            {
                gearingBorders.CentralDistance = centralDistance;

            }
            else
            {
                gearingBorders.CentralDistance = -centralDistance;
            }

            gearingBorders.PinionWorkingDiameter = pinionWorkingDiameter;
            gearingBorders.GearWorkingDiameter = gearWorkingDiameter;
            gearingBorders.WorkingAngleThicknessPinion = workingAngleThicknessPinion;
            gearingBorders.WorkingAngleThicknessGear = workingAngleThicknessGear;
            gearingBorders.AngleToGearing = joiningAngle;
            // These locals name the options passed to the intersection routines. gearsType stays
            // External unless Data.Type is Internal.
            var gearsType = Type.External;
            var pinionType = AnalysisType.Pinion;
            var gearType = AnalysisType.Gear;
            var gearingEnterType = GearingPoint.Enter;
            var gearingExitType = GearingPoint.Exit;
            if (Data.Type == Type.External)
            {
                gearsType = Type.External;
            }
            else if (Data.Type == Type.Internal)
            {
                gearsType = Type.Internal;
            }

            // The borders are computed only when the tip circles overlap across the signed center
            // distance. External example: Da1 = 44, Da2 = 84 and a = 60 give 22 + 42 = 64 > 60.
            // Internal example: Da1 = 44, Da2 = 76 and a stored center of -20 give 22 − 38 = -16 >
            // -20. Otherwise the else branch fills placeholder values.
            if ((Data.Type == Type.External) &&
                (externalInternalDiameters.Da2 / 2 + externalInternalDiameters.Da1 / 2 > gearingBorders.CentralDistance)
                || (Data.Type == Type.Internal) &&
                (externalInternalDiameters.Da1 / 2 - externalInternalDiameters.Da2 / 2 > gearingBorders.CentralDistance))
            {
                // On the entry side there are two candidates. One is where the action line meets
                // the pinion's limit circle, with diameter 2·RadiusIntersectionETPinion.Evol,
                // centered at the origin. The other is where it meets the gear tip circle Da2,
                // centered at the signed center distance.
                lengthFirst = IntersectioCircleLine.CalculateLength(gearsType, pinionType,
                     gearingEnterType, gearingBorders.GearingAngle, 0,
                     pinionWorkingDiameter,
                     2 * domainDefinition.RadiusIntersectionETPinion.Evol);

                lengthSecond = IntersectioCircleLine.CalculateLength(gearsType, gearType,
                            gearingEnterType, gearingBorders.GearingAngle,
                            gearingBorders.CentralDistance, pinionWorkingDiameter,
                            externalInternalDiameters.Da2);
                // pr is the larger of the two candidates' x coordinates, read from [0,0] of each
                // intersection result. Its sign decides how the entry point is chosen and, later,
                // the sign of PinionTriangleFirst.
                double pr = 0;
                double firstRadius = IntersectioCircleLine.CalculateCircleLine(gearsType, pinionType, gearingEnterType,
                    gearingBorders.GearingAngle, 0, pinionWorkingDiameter,
                    2 * domainDefinition.RadiusIntersectionETPinion.Evol)[0, 0];
                double secondRadius = IntersectioCircleLine.CalculateCircleLine(gearsType, gearType, gearingEnterType,
                   gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter,
                   externalInternalDiameters.Da2)[0, 0];
                if (firstRadius > secondRadius)
                { pr = firstRadius; }
                else
                { pr = secondRadius; }
                // When both x values are at most zero, the candidate with the shorter length is
                // taken. The chosen intersection is recomputed with the same arguments to copy its
                // x and y into FirstPoint.
                if (pr <= 0)
                {
                    if (lengthFirst < lengthSecond)
                    {
                        gearingBorders.LengthFirst = lengthFirst;
                        gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(gearsType, pinionType, gearingEnterType,
                            gearingBorders.GearingAngle, 0, pinionWorkingDiameter,
                            2 * domainDefinition.RadiusIntersectionETPinion.Evol)[0, 0];
                        gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(gearsType, pinionType, gearingEnterType,
                            gearingBorders.GearingAngle, 0, pinionWorkingDiameter,
                            2 * domainDefinition.RadiusIntersectionETPinion.Evol)[0, 1];
                    }
                    else
                    {
                        gearingBorders.LengthFirst = lengthSecond;
                        gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(gearsType, gearType, gearingEnterType,
                            gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter,
                            externalInternalDiameters.Da2)[0, 0];
                        gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(gearsType, gearType, gearingEnterType,
                            gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter,
                            externalInternalDiameters.Da2)[0, 1];
                    }
                }
                else
                if (pr > 0)
                {
                    // When pr is positive, the candidate with the larger x is taken instead of the
                    // shorter one. Ties go to the pinion limit circle.
                    if (firstRadius >= secondRadius)
                    {
                        gearingBorders.LengthFirst = lengthFirst;
                        gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(gearsType, pinionType, gearingEnterType,
                            gearingBorders.GearingAngle, 0, pinionWorkingDiameter,
                           2 * domainDefinition.RadiusIntersectionETPinion.Evol)[0, 0];
                        gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(gearsType, pinionType, gearingEnterType,
                            gearingBorders.GearingAngle, 0, pinionWorkingDiameter,
                           2 * domainDefinition.RadiusIntersectionETPinion.Evol)[0, 1];
                    }
                    else
                    if (firstRadius < secondRadius)
                    {
                        gearingBorders.LengthFirst = lengthSecond;
                        gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(gearsType, gearType, gearingEnterType,
                            gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter,
                            externalInternalDiameters.Da2)[0, 0];
                        gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(gearsType, gearType, gearingEnterType,
                            gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter,
                            externalInternalDiameters.Da2)[0, 1];
                    }

                }
                // On the exit side the candidates are the pinion tip circle Da1 and the gear's
                // limit circle, with diameter 2·RadiusIntersectionETGear.Evol, centered at the
                // signed center distance.
                lengthFirst = IntersectioCircleLine.CalculateLength(gearsType, pinionType,
                   gearingExitType, gearingBorders.GearingAngle, 0,
                    pinionWorkingDiameter,
                    externalInternalDiameters.Da1);
                lengthSecond = IntersectioCircleLine.CalculateLength(gearsType, gearType,
                gearingExitType, gearingBorders.GearingAngle, gearingBorders.CentralDistance,
                pinionWorkingDiameter,
                2 * domainDefinition.RadiusIntersectionETGear.Evol);
                // pm is the smaller of the two exit x coordinates.
                double pm = 0;
                double thirdRadius = IntersectioCircleLine.CalculateCircleLine(gearsType, pinionType, gearingExitType,
                gearingBorders.GearingAngle, 0, pinionWorkingDiameter,
                externalInternalDiameters.Da1)[0, 0];
                double fourthRadius = IntersectioCircleLine.CalculateCircleLine(gearsType, gearType, gearingExitType,
                   gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter,
                  2 * domainDefinition.RadiusIntersectionETGear.Evol)[0, 0];
                if (thirdRadius < fourthRadius)
                { pm = thirdRadius; }
                else
                { pm = fourthRadius; }


                // When both exit x values are non-negative, the shorter length wins, and the
                // chosen point's coordinates are copied into SecondPoint.
                if (pm >= 0)
                {
                    if (lengthFirst < lengthSecond)
                    {
                        gearingBorders.LengthSecond = lengthFirst;
                        gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(gearsType, pinionType, gearingExitType,
                            gearingBorders.GearingAngle, 0, pinionWorkingDiameter,
                            externalInternalDiameters.Da1)[0, 0];
                        gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(gearsType, pinionType, gearingExitType,
                            gearingBorders.GearingAngle, 0, pinionWorkingDiameter,
                            externalInternalDiameters.Da1)[0, 1];
                    }
                    else
                    {
                        gearingBorders.LengthSecond = lengthSecond;
                        gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(gearsType, gearType, gearingExitType,
                            gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter,
                           2 * domainDefinition.RadiusIntersectionETGear.Evol)[0, 0];
                        gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(gearsType, gearType, gearingExitType,
                            gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter,
                          2 * domainDefinition.RadiusIntersectionETGear.Evol)[0, 1];
                    }
                }
                else
                if (pm < 0)
                {
                    // When pm is negative, the candidate with the smaller x wins. If the two are
                    // equal, the gear limit circle is chosen.
                    if (thirdRadius < fourthRadius)
                    {
                        gearingBorders.LengthSecond = lengthFirst;
                        gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(gearsType, pinionType, gearingExitType,
                            gearingBorders.GearingAngle, 0, pinionWorkingDiameter,
                            externalInternalDiameters.Da1)[0, 0];
                        gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(gearsType, pinionType, gearingExitType,
                            gearingBorders.GearingAngle, 0, pinionWorkingDiameter,
                            externalInternalDiameters.Da1)[0, 1];
                    }
                    else
                    {
                        gearingBorders.LengthSecond = lengthSecond;
                        gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(gearsType, gearType, gearingExitType,
                            gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter,
                          2 * domainDefinition.RadiusIntersectionETGear.Evol)[0, 0];
                        gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(gearsType, gearType, gearingExitType,
                            gearingBorders.GearingAngle, gearingBorders.CentralDistance, pinionWorkingDiameter,
                          2 * domainDefinition.RadiusIntersectionETGear.Evol)[0, 1];
                    }

                }
                // The radii are the distances of the two border points from the pinion center at
                // the origin. For example, a point at (3, 4) gives radius 5.
                gearingBorders.FirstRadius = Math.Sqrt(Math.Pow(gearingBorders.FirstPoint[0, 0], 2) + Math.Pow(
                        gearingBorders.FirstPoint[0, 1], 2));
                gearingBorders.SecondRadius = Math.Sqrt(Math.Pow(gearingBorders.SecondPoint[0, 0], 2) + Math.Pow(
                        gearingBorders.SecondPoint[0, 1], 2));
                // The triangle angle is asin(|x|/r), the angle between the point's radius and the
                // y axis. For (3, 4) it is asin(0.6) ≈ 0.6435 rad. Only the first angle takes a
                // sign, and it is negative when pr is below zero. The second angle is never
                // negative.
                if (pr < 0)
                {
                    gearingBorders.PinionTriangleFirst = -Math.Asin(Math.Abs(gearingBorders.FirstPoint[0, 0]) / (gearingBorders.FirstRadius));

                }
                else
                {
                    gearingBorders.PinionTriangleFirst = Math.Asin(Math.Abs(gearingBorders.FirstPoint[0, 0]) / (gearingBorders.FirstRadius));
                }
                gearingBorders.PinionTriangleSecond = Math.Asin(Math.Abs(gearingBorders.SecondPoint[0, 0]) / (gearingBorders.SecondRadius));

            }
            else
            {
                // Without overlap the points sit at the origin and the lengths are zero. The radii
                // and triangle angles are set to 1, and the start and end angles below become 0.
                gearingBorders.LengthFirst = 0;
                gearingBorders.LengthSecond = 0;
                gearingBorders.FirstPoint[0, 0] = 0;
                gearingBorders.FirstPoint[0, 1] = 0;
                gearingBorders.SecondPoint[0, 0] = 0;
                gearingBorders.SecondPoint[0, 1] = 0;
                gearingBorders.FirstRadius = 1;
                gearingBorders.SecondRadius = 1;
                gearingBorders.PinionTriangleFirst = 1;
                gearingBorders.PinionTriangleSecond = 1;
            }
            // The total gearing length is the straight distance between the two border points.
            // Points (3, 4) and (0, 0) give 5, and the no-overlap case gives 0.
            gearingBorders.TotalGearingLength = Math.Sqrt(Math.Pow(gearingBorders.FirstPoint[0, 0] - gearingBorders.SecondPoint[0, 0], 2) +
                                       Math.Pow(gearingBorders.FirstPoint[0, 1] - gearingBorders.SecondPoint[0, 1], 2));
            // This is the same overlap test as above, so the start and end angles are computed
            // exactly when the border points were.
            if ((Data.Type == Type.External) &&
                (externalInternalDiameters.Da2 / 2 + externalInternalDiameters.Da1 / 2 > gearingBorders.CentralDistance)
                || (Data.Type == Type.Internal) &&
                (externalInternalDiameters.Da1 / 2 - externalInternalDiameters.Da2 / 2 > gearingBorders.CentralDistance))
            {
                // The pinion's tooth thickness is evaluated at the border diameter 2·FirstRadius
                // and divided by that radius to get an angular thickness. Subtracting half of it
                // from the triangle angle gives the start angle. For example, a triangle angle of
                // 0.30 and an angleValue of 0.10 give 0.25.
                double angleValue = AdjustedToothThickness.TangentThickness(
                       estimatedParameters.TanPressureAngle,
                       estimatedParameters.RadPressureAngle,
                       diameters.PinionPitchDiameter,
                       typeModelData.PinionTeethNumber,
                       typeModelData.OffsetFirstObj,
                       2 * gearingBorders.FirstRadius,
                       Type.External,
                       AnalysisType.Pinion,
                       Data.GeometricCalculationStandard
                       ) / gearingBorders.FirstRadius;
                gearingBorders.StartAnglePinion = gearingBorders.PinionTriangleFirst - angleValue / 2;

                // The end angle repeats the same step at SecondRadius, offsetting
                // PinionTriangleSecond by half the angular thickness there.
                double angleValue2 = AdjustedToothThickness.TangentThickness(
                   estimatedParameters.TanPressureAngle,
                   estimatedParameters.RadPressureAngle,
                   diameters.PinionPitchDiameter,
                   typeModelData.PinionTeethNumber,
                   typeModelData.OffsetFirstObj,
                   2 * gearingBorders.SecondRadius,
                   Type.External,
                   AnalysisType.Pinion,
                   Data.GeometricCalculationStandard
                   ) / gearingBorders.SecondRadius;
                gearingBorders.EndAnglePinion = gearingBorders.PinionTriangleSecond - angleValue2 / 2;

            }
            else
            {
                // With no overlap, both pinion angles are zero, in line with the zero-length
                // borders above.
                gearingBorders.StartAnglePinion = 0;
                gearingBorders.EndAnglePinion = 0;
            }
            return gearingBorders;
        }

        /// <summary>
        /// Рассчитать параметры фасок для цилиндрических зубчатых колес
        /// </summary>
        /// <param name="externalInternalDiameters">внешние внутренние диаметры</param>
        /// <param name="typeModelData">тип модели</param>
        /// <param name="gearingType">тип зацепления</param>
        /// <returns>параметры фасок</returns>
        private GearsChamfers CalculateGearsChamfers(ExternalInternalDiameters externalInternalDiameters, TypeModelData typeModelData, Type gearingType)
        {
            // The four chamfers are built in a fixed order: left pinion and gear first, then the
            // right ones. The internal-gear sign flip is applied after each pair.
            GearsChamfers gearsChamfers = new GearsChamfers();

            // The left chamfers come from Pinion and Gear, and the right ones from PinionRight and
            // GearRight, each with its own chamfer type.
            var pinionChamferType = Data.ChamferParameters.Pinion.ChamferType;
            var gearChamferType = Data.ChamferParameters.Gear.ChamferType;

            var pinionRightChamferType = Data.ChamferParameters.PinionRight.Parameters.ChamferType;
            var gearRightChamferType = Data.ChamferParameters.GearRight.Parameters.ChamferType;
            // The chamfer depth is the negated working face depth, halved for a chevron. For
            // example, a WorkPinionDepth of 30 gives -30, or -15 with a chevron. The right
            // chamfers below reuse these same left depths.
            double depthPinionLeft = -typeModelData.WorkPinionDepth;
            if (Data.ChevronInput.HasChevron)
            {
                depthPinionLeft = -typeModelData.WorkPinionDepth / 2;
            }
            double depthGearLeft = -typeModelData.WorkGearDepth;
            if (Data.ChevronInput.HasChevron)
            {
                depthGearLeft = -typeModelData.WorkGearDepth / 2;
            }

            double pinionOffsetFirst;
            double gearOffsetFirst;

            // The sign of the first offset depends on the chevron flag: it is positive on the left
            // with a chevron and negative without one. The right side below uses the opposite
            // signs.
            if (Data.ChevronInput.HasChevron)
            {
                pinionOffsetFirst = (double)Data.ChamferParameters.Pinion.FirstOffset;
                gearOffsetFirst = (double)Data.ChamferParameters.Gear.FirstOffset;
            }
            else
            {
                pinionOffsetFirst = -(double)Data.ChamferParameters.Pinion.FirstOffset;
                gearOffsetFirst = -(double)Data.ChamferParameters.Gear.FirstOffset;
            }

            gearsChamfers.Pinion = new GearToothChamfer() { DaDiameter = externalInternalDiameters.Da1, Depth = depthPinionLeft, ChamferOffsetFirst = pinionOffsetFirst };
            gearsChamfers.Gear = new GearToothChamfer() { DaDiameter = externalInternalDiameters.Da2, Depth = depthGearLeft, ChamferOffsetFirst = gearOffsetFirst };
            if (pinionChamferType == TypeGearsChamers.Angle)
            {
                // For an angle chamfer, the second offset is tan(Angle·KoefPi) times the first.
                // Because both the first offset's sign and this flip follow the chevron flag, the
                // result is −tan·|FirstOffset| either way. For example, with tan = 1 and an offset
                // of 2, both cases give -2.
                double valueAngle = (double)Data.ChamferParameters.Pinion.Angle * KoefPi;

                gearsChamfers.Pinion.ChamferOffsetSecond = Math.Tan(valueAngle) * gearsChamfers.Pinion.ChamferOffsetFirst;
                if (Data.ChevronInput.HasChevron)
                {
                    gearsChamfers.Pinion.ChamferOffsetSecond *= -1;
                }
            }

            else
            {
                // For a non-angle chamfer, the entered SecondOffset is negated regardless of the
                // chevron flag.
                gearsChamfers.Pinion.ChamferOffsetSecond = -(double)Data.ChamferParameters.Pinion.SecondOffset;
            }
            if (gearChamferType == TypeGearsChamers.Angle)
            {
                double value = (double)Data.ChamferParameters.Gear.Angle * KoefPi;

                gearsChamfers.Gear.ChamferOffsetSecond = Math.Tan(value) * gearsChamfers.Gear.ChamferOffsetFirst;
                if (Data.ChevronInput.HasChevron)
                {
                    gearsChamfers.Gear.ChamferOffsetSecond *= -1;
                }
            }
            else
            {
                gearsChamfers.Gear.ChamferOffsetSecond = -(double)Data.ChamferParameters.Gear.SecondOffset;

            }

            // For an internal pair, only the gear's second offset is flipped; the pinion's is left
            // as is.
            if (gearingType == Type.Internal)
            {
                gearsChamfers.Gear.ChamferOffsetSecond *= -1;
            }


            // The right-side first offsets take the opposite sign to the left side: negative with
            // a chevron and positive without one.
            if (Data.ChevronInput.HasChevron)
            {
                pinionOffsetFirst = -(double)Data.ChamferParameters.PinionRight.Parameters.FirstOffset;
                gearOffsetFirst = -(double)Data.ChamferParameters.GearRight.Parameters.FirstOffset;
            }
            else
            {
                pinionOffsetFirst = (double)Data.ChamferParameters.PinionRight.Parameters.FirstOffset;
                gearOffsetFirst = (double)Data.ChamferParameters.GearRight.Parameters.FirstOffset;
            }

            // The right chamfers use the same tip diameters as the left, and also the left depths.
            gearsChamfers.PinionRight = new GearToothChamfer() { DaDiameter = externalInternalDiameters.Da1, Depth = depthPinionLeft, ChamferOffsetFirst = pinionOffsetFirst };
            gearsChamfers.GearRight = new GearToothChamfer() { DaDiameter = externalInternalDiameters.Da2, Depth = depthGearLeft, ChamferOffsetFirst = gearOffsetFirst };
            if (pinionRightChamferType == TypeGearsChamers.Angle)
            {

                double pinionRightAngle = (double)Data.ChamferParameters.PinionRight.Parameters.Angle * KoefPi;
                // Here the right angle chamfer uses −tan·first, and a chevron flips it again. With
                // tan = 1 and an offset of 2, the result is −2 both without a chevron (−1·2) and
                // with one (−1·−2, flipped).
                gearsChamfers.PinionRight.ChamferOffsetSecond = -Math.Tan(pinionRightAngle) * gearsChamfers.PinionRight.ChamferOffsetFirst;
                if (Data.ChevronInput.HasChevron)
                {
                    gearsChamfers.PinionRight.ChamferOffsetSecond *= -1;
                }
            }
            else
            {
                gearsChamfers.PinionRight.ChamferOffsetSecond = -(double)Data.ChamferParameters.PinionRight.Parameters.SecondOffset;
            }
            if (gearRightChamferType == TypeGearsChamers.Angle)
            {


                double gearRightAngle = (double)Data.ChamferParameters.GearRight.Parameters.Angle * KoefPi;
                gearsChamfers.GearRight.ChamferOffsetSecond = -Math.Tan(gearRightAngle) * gearsChamfers.GearRight.ChamferOffsetFirst;
                if (Data.ChevronInput.HasChevron)
                {
                    gearsChamfers.GearRight.ChamferOffsetSecond *= -1;
                }
            }
            else
            {
                // As on the left, a non-angle right chamfer takes the negated SecondOffset
                // whatever the chevron flag.
                gearsChamfers.GearRight.ChamferOffsetSecond = -(double)Data.ChamferParameters.GearRight.Parameters.SecondOffset;
            }

            // The internal-pair flip applies to the right gear chamfer too, matching the left one.
            if (gearingType == Type.Internal)
            {
                gearsChamfers.GearRight.ChamferOffsetSecond *= -1;
            }

            return gearsChamfers;
        }

        /// <summary>
        /// Рассчитать параметры канавки для шевронной передачи
        /// </summary>
        /// <param name="estimatedParameters">расчетные параметры</param>
        /// <param name="typeModelData">тип геометрической модели</param>
        /// <param name="externalInternalDiameters">внешние, впадины диаметры</param>
        /// <returns>параметры канавки</returns>
        private ChevronParameters Calculate(EstimatedParameters estimatedParameters,
            TypeModelData typeModelData,
            ExternalInternalDiameters externalInternalDiameters)
        {
            // Each groove value is resolved separately for pinion and gear. The half depths and
            // radii are then derived from whichever depth and diameter were chosen.
            ChevronParameters chevronParameters = new ChevronParameters();
            // A groove depth of zero means no depth was given, and one hundredth of the module is
            // used instead. For example, module 4 gives 0.04. The depth check looks at Value,
            // whereas the diameter below checks the UseValue flag.
            if (Data.ChevronInput.Pinion.GrooveDepth.Value == 0)
            {
                chevronParameters.ChannelDepth.Pinion = estimatedParameters.Module / 100;

            }
            else
            {
                chevronParameters.ChannelDepth.Pinion = Data.ChevronInput.Pinion.GrooveDepth.Value;
            }
            if (Data.ChevronInput.Gear.GrooveDepth.Value == 0)
            {
                chevronParameters.ChannelDepth.Gear = estimatedParameters.Module / 100;
            }
            else
            {
                chevronParameters.ChannelDepth.Gear = Data.ChevronInput.Gear.GrooveDepth.Value;
            }

            // Both depth limits end up as the smaller of the two working depths. For example,
            // pinion 30 and gear 25 give 25 for both, and equal depths give that shared value.
            if (typeModelData.WorkPinionDepth >= typeModelData.WorkGearDepth)
            {
                chevronParameters.ChannelDepthLimit.Pinion = typeModelData.WorkGearDepth;
            }
            else
            {
                chevronParameters.ChannelDepthLimit.Pinion = typeModelData.WorkPinionDepth;
            }

            if (typeModelData.WorkGearDepth >= (typeModelData.WorkPinionDepth))
            {
                chevronParameters.ChannelDepthLimit.Gear = typeModelData.WorkPinionDepth;
            }
            else
            {
                chevronParameters.ChannelDepthLimit.Gear = typeModelData.WorkGearDepth;
            }
            // Without a user diameter, the pinion groove is one tenth of the module below the root
            // diameter Df1. For example, Df1 = 71 and module 4 give 70.6.
            if (Data.ChevronInput.Pinion.GrooveDiameter.UseValue)
            {
                chevronParameters.ChannelDiameter.Pinion = Data.ChevronInput.Pinion.GrooveDiameter.Value;
            }
            else
            {
                chevronParameters.ChannelDiameter.Pinion = externalInternalDiameters.Df1 - estimatedParameters.Module / 10;
            }
            if (Data.ChevronInput.Gear.GrooveDiameter.UseValue)
            {
                chevronParameters.ChannelDiameter.Gear = Data.ChevronInput.Gear.GrooveDiameter.Value;
            }
            else
            {
                // The default gear groove subtracts a tenth of the module from Df2 for an external
                // pair and adds it for an internal pair.
                if (Data.Type == Type.External)
                {
                    chevronParameters.ChannelDiameter.Gear = externalInternalDiameters.Df2 - estimatedParameters.Module / 10;
                }
                else
                {
                    chevronParameters.ChannelDiameter.Gear = externalInternalDiameters.Df2 + estimatedParameters.Module / 10;
                }
            }
            // The half depths and radii are plain halves of the resolved values. For example, a
            // depth of 0.04 gives 0.02, and a diameter of 70.6 gives a radius of 35.3.
            chevronParameters.ChannelHalfDepth.Pinion = chevronParameters.ChannelDepth.Pinion / 2;
            chevronParameters.ChannelHalfDepth.Gear = chevronParameters.ChannelDepth.Gear / 2;
            chevronParameters.ChannelRadius.Pinion = chevronParameters.ChannelDiameter.Pinion / 2;
            chevronParameters.ChannelRadius.Gear = chevronParameters.ChannelDiameter.Gear / 2;
            return chevronParameters;
        }

    }
}
