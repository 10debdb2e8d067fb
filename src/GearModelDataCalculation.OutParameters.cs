/*
 * Builds the sampled tooth outline of a pinion and a gear in mesh, and finds the smallest trochoid
 * section of each. CalculateOutParameters picks a start rotation, then for each body fills point
 * arrays for two curves, Evolventa from an intersection radius up to the tip radius and Throhoid
 * from the root radius up to its intersection radius, in three placements. It rebuilds everything
 * with a small root offset when a checked trochoid point comes out NaN. It then closes each
 * outline with top and bottom three-point arcs and derives overlap ratios and tip thickness
 * coefficients. DefineMinimumThrohoid passes the same trochoid radius ranges to
 * MinimumThrohoidCalculation for each body.
 */
using SelroLia.Gears.Plugin.Calculations;

namespace SelroLia.Gears.Plugin {
    internal partial class GearModelDataCalculation {
        /// <summary>
        /// Returns a fresh OutParameters and modifies none of its inputs. Point counts come from
        /// Data.PrecisionParameters, so every array length follows those settings. A count of 0
        /// makes the end-point writes at index count−1 throw. A count of 1 skips the spacing loops
        /// and writes only that end point.
        /// </summary>
        OutParameters CalculateOutParameters(ExternalInternalDiameters externalInternalDiameters, DomainDefinition domainDefinition, Type gearingType, EvolInputData ped, ThrohoidInputData ptd, GearManufacturingType type, GearingParameters gearingParameter, GearingBorders gearingBorders, Diameters diameters, TypeModelData typeModelData, EstimatedParameters estimatedParameters, ProfileRotationAngle profileRotationAngle) {
            int pinionEvolventaNumber, gearEvolventaNumber, pinionThrohoidNumber, gearThrohoidNumber;
            pinionEvolventaNumber = Data.PrecisionParameters.Pinion.Evolvent.PointsCount;
            gearEvolventaNumber = Data.PrecisionParameters.Gear.Evolvent.PointsCount;
            pinionThrohoidNumber = Data.PrecisionParameters.Pinion.Throhoid.PointsCount;
            gearThrohoidNumber = Data.PrecisionParameters.Gear.Throhoid.PointsCount;
            // Offset applied to the root diameter when the trochoid range starts. It stays 0 on
            // the first pass and is set only by the NaN retry further down.
            double eps = 0.0;
            OutParameters outParameters = new OutParameters();
            // Suffix 0 is the left flank at the start angle and suffix 1 is the left flank turned
            // by one step angle. Suffix 2 is the right flank at the start angle. The second
            // dimension has two columns per point.
            outParameters.PinionEvolventa0 = new double[pinionEvolventaNumber, 2];
            outParameters.PinionEvolventa1 = new double[pinionEvolventaNumber, 2];
            outParameters.PinionEvolventa2 = new double[pinionEvolventaNumber, 2];
            // Flank tangent angles and curvatures keep one value per sample. They are not split by
            // column.
            outParameters.PinionLeftEvolventaAngle = new double[pinionEvolventaNumber];
            outParameters.PinionRightEvolventaAngle = new double[pinionEvolventaNumber];
            outParameters.PinionLeftEvolventaCurvature = new double[pinionEvolventaNumber];
            outParameters.PinionRightEvolventaCurvature = new double[pinionEvolventaNumber];
            outParameters.GearEvolventa0 = new double[gearEvolventaNumber, 2];
            outParameters.GearEvolventa1 = new double[gearEvolventaNumber, 2];
            outParameters.GearEvolventa2 = new double[gearEvolventaNumber, 2];
            outParameters.GearLeftEvolventaAngle = new double[gearEvolventaNumber];
            outParameters.GearRightEvolventaAngle = new double[gearEvolventaNumber];
            outParameters.GearLeftEvolventaCurvature = new double[gearEvolventaNumber];
            outParameters.GearRightEvolventaCurvature = new double[gearEvolventaNumber];
            outParameters.PinionThrohoid0 = new double[pinionThrohoidNumber, 2];
            outParameters.PinionThrohoid1 = new double[pinionThrohoidNumber, 2];
            outParameters.PinionThrohoid2 = new double[pinionThrohoidNumber, 2];
            outParameters.GearThrohoid0 = new double[gearThrohoidNumber, 2];
            outParameters.GearThrohoid1 = new double[gearThrohoidNumber, 2];
            outParameters.GearThrohoid2 = new double[gearThrohoidNumber, 2];
            // Each arc holds three points. Row 0 and row 2 are flank end points and row 1 is a
            // bisector point between them.
            outParameters.PinionTopArc = new double[3, 2];
            outParameters.PinionBottomArc = new double[3, 2];
            outParameters.GearTopArc = new double[3, 2];
            outParameters.GearBottomArc = new double[3, 2];
            // Single-point buffers in the [1, 2] shape that BisectorLinePoint.CalculateCoordinates
            // takes. They hold the arc end points.
            double[,] tempPinTopArc0Evol = new double[1, 2];
            double[,] tempPinTopArc0Th = new double[1, 2];
            double[,] tempPinBotArc0Evol = new double[1, 2];
            double[,] tempPinBotArc0Th = new double[1, 2];
            double[,] tempGearTopArc0Evol = new double[1, 2];
            double[,] tempGearTopArc0Th = new double[1, 2];
            double[,] tempGearBotArc0Evol = new double[1, 2];
            double[,] tempGearBotArc0Th = new double[1, 2];
            double addPinRadius, addGearRadius;
            // With a rounded rack, the trochoid range for each body starts RoundedRadius above
            // Df/2. For other manufacturing types it starts at Df/2 itself.
            if (type == GearManufacturingType.RoundedRack) {
                addPinRadius = ptd.RoundedRadius.Pinion;
                addGearRadius = ptd.RoundedRadius.Gear;
            }
            else {
                addPinRadius = 0.0;
                addGearRadius = 0.0;
            }
            outParameters.StartAnglePinion = gearingBorders.StartAnglePinion;
            outParameters.EndAnglePinion = gearingBorders.EndAnglePinion;
            double beg, beg1;
            // Checks whether the tip circles reach past the center distance: the sum of the tip
            // radii for external gearing, their difference for internal. Example: Da1 = 60 and Da2
            // = 100 give 30 + 50 = 80, so a center distance of 78 takes this branch and 82 does
            // not. Outside this branch both start angles are 0.
            if ((Data.Type == Type.External && (externalInternalDiameters.Da2 / 2.0 + externalInternalDiameters.Da1 / 2.0 > gearingBorders.CentralDistance) || (Data.Type == Type.Internal && (externalInternalDiameters.Da1 / 2.0 - externalInternalDiameters.Da2 / 2.0 > gearingBorders.CentralDistance)))) {
                beg = outParameters.StartAnglePinion;
                // The gear angle is the pinion angle divided by the ratio. For external gearing
                // the sign is flipped and for internal it is kept. Example: beg = 0.3 and Ratio =
                // 2 give beg1 = −0.15 for external and 0.15 for internal.
                if (gearingType == Type.External) {
                    beg1 = -beg / gearingParameter.Ratio;
                }
                else {
                    beg1 = beg / gearingParameter.Ratio;
                }
            }
            else {
                beg = 0.0;
                beg1 = 0.0;
            }
            // beg and beg1 stay fixed for all later sampling. Every gear placement also adds
            // gearingBorders.AngleToGearing on top of beg1.
            outParameters.StartAngleGear = beg1;
            // Retry loop. The first pass runs with eps = 0, and a pass whose checked trochoid
            // points are all numbers ends it.
            for (int fixNumber = 0; fixNumber < 1000; fixNumber++) {
                // index selects the column taken from each Coordinates result. Every point is
                // therefore computed once per column, and the angle and curvature entries are
                // written twice with the same values.
                for (int index = 0; index <= 1; index++) {
                    // Fills pinion evolvent samples 0 through count−2. The last sample is written
                    // after these loops at exactly Da1/2, so rounding in the step cannot move the
                    // tip point.
                    for (int i = 0; i <= pinionEvolventaNumber - 2; i++) {
                        if (gearingType == Type.External) {
                            // Even radial spacing from RadiusIntersectionETPinion.Evol up to
                            // Da1/2. Example: intersection 27, Da1 = 60 and 11 points give a step
                            // of (30 − 27) / 10 = 0.3, so the samples are 27, 27.3 and so on up to
                            // 30.
                            double tempPinL = (externalInternalDiameters.Da1 / 2.0 - domainDefinition.RadiusIntersectionETPinion.Evol) / (pinionEvolventaNumber - 1);
                            outParameters.PinionEvolventa0[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, beg, domainDefinition.RadiusIntersectionETPinion.Evol + i * tempPinL)[0, index];
                            // The step angle is added here only, which gives the left flank turned
                            // one step from copy 0.
                            outParameters.PinionEvolventa1[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + beg, domainDefinition.RadiusIntersectionETPinion.Evol + i * tempPinL)[0, index];
                            outParameters.PinionEvolventa2[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, beg, domainDefinition.RadiusIntersectionETPinion.Evol + i * tempPinL)[0, index];
                            // Left-flank tangent angle and curvature are taken at the stepped
                            // angle, the same placement as PinionEvolventa1. The right-flank
                            // values below use the start angle, as PinionEvolventa2 does.
                            EvolventPointsParameters evolventaPointsParametersLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + beg, domainDefinition.RadiusIntersectionETPinion.Evol + i * tempPinL);
                            outParameters.PinionLeftEvolventaAngle[i] = evolventaPointsParametersLeft.TangentAngle;
                            outParameters.PinionLeftEvolventaCurvature[i] = evolventaPointsParametersLeft.Curvature;
                            EvolventPointsParameters evolventaPointsParametersRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, beg, domainDefinition.RadiusIntersectionETPinion.Evol + i * tempPinL);
                            outParameters.PinionRightEvolventaAngle[i] = evolventaPointsParametersRight.TangentAngle;
                            outParameters.PinionRightEvolventaCurvature[i] = evolventaPointsParametersRight.Curvature;
                        }
                        else {
                            // The internal-gearing branch for the pinion evaluates the same
                            // expressions as the external one. The gearing type reaches the curve
                            // through the gearingType argument.
                            double tempPinL = (externalInternalDiameters.Da1 / 2.0 - domainDefinition.RadiusIntersectionETPinion.Evol) / (pinionEvolventaNumber - 1);
                            outParameters.PinionEvolventa0[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, beg, domainDefinition.RadiusIntersectionETPinion.Evol + i * tempPinL)[0, index];
                            outParameters.PinionEvolventa1[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + beg, domainDefinition.RadiusIntersectionETPinion.Evol + i * tempPinL)[0, index];
                            outParameters.PinionEvolventa2[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, beg, domainDefinition.RadiusIntersectionETPinion.Evol + i * tempPinL)[0, index];
                            EvolventPointsParameters evolventaPointsParametersLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + beg, domainDefinition.RadiusIntersectionETPinion.Evol + i * tempPinL);
                            outParameters.PinionLeftEvolventaAngle[i] = evolventaPointsParametersLeft.TangentAngle;
                            outParameters.PinionLeftEvolventaCurvature[i] = evolventaPointsParametersLeft.Curvature;
                            EvolventPointsParameters evolventaPointsParametersRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, beg, domainDefinition.RadiusIntersectionETPinion.Evol + i * tempPinL);
                            outParameters.PinionRightEvolventaAngle[i] = evolventaPointsParametersRight.TangentAngle;
                            outParameters.PinionRightEvolventaCurvature[i] = evolventaPointsParametersRight.Curvature;
                        }
                    }
                    // Gear evolvent samples use the same placements as the pinion ones. Each angle
                    // is shifted by AngleToGearing plus beg1, and the stepped copy adds
                    // StepAngleGear.
                    for (int i = 0; i <= gearEvolventaNumber - 2; i++) {
                        if (gearingType == Type.External) {
                            // Gear spacing runs from RadiusIntersectionETGear.Evol toward Da2/2.
                            // The step is negative whenever Da2/2 is below the intersection
                            // radius.
                            double tempGearL = (externalInternalDiameters.Da2 / 2.0 - domainDefinition.RadiusIntersectionETGear.Evol) / (gearEvolventaNumber - 1);
                            outParameters.GearEvolventa0[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + beg1, domainDefinition.RadiusIntersectionETGear.Evol + i * tempGearL)[0, index];
                            outParameters.GearEvolventa1[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + beg1, domainDefinition.RadiusIntersectionETGear.Evol + i * tempGearL)[0, index];
                            outParameters.GearEvolventa2[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + beg1, domainDefinition.RadiusIntersectionETGear.Evol + i * tempGearL)[0, index];
                            EvolventPointsParameters evolventPointsParametersLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + beg1, domainDefinition.RadiusIntersectionETGear.Evol + i * tempGearL);
                            outParameters.GearLeftEvolventaAngle[i] = evolventPointsParametersLeft.TangentAngle;
                            outParameters.GearLeftEvolventaCurvature[i] = evolventPointsParametersLeft.Curvature;
                            EvolventPointsParameters evolventItemArg = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + beg1, domainDefinition.RadiusIntersectionETGear.Evol + i * tempGearL);
                            outParameters.GearRightEvolventaAngle[i] = evolventItemArg.TangentAngle;
                            outParameters.GearRightEvolventaCurvature[i] = evolventItemArg.Curvature;
                        }
                        else {
                            // Written as the negated difference, but the value equals (Da2/2 −
                            // intersection) / (count − 1), the same step as the external branch.
                            double tempGearL = -(domainDefinition.RadiusIntersectionETGear.Evol - externalInternalDiameters.Da2 / 2.0) / (gearEvolventaNumber - 1);
                            outParameters.GearEvolventa0[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + beg1, domainDefinition.RadiusIntersectionETGear.Evol + i * tempGearL)[0, index];
                            outParameters.GearEvolventa1[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + beg1, domainDefinition.RadiusIntersectionETGear.Evol + i * tempGearL)[0, index];
                            outParameters.GearEvolventa2[i, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + beg1, domainDefinition.RadiusIntersectionETGear.Evol + i * tempGearL)[0, index];
                            EvolventPointsParameters evolventPointsParametersLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + beg1, domainDefinition.RadiusIntersectionETGear.Evol + i * tempGearL);
                            outParameters.GearLeftEvolventaAngle[i] = evolventPointsParametersLeft.TangentAngle;
                            outParameters.GearLeftEvolventaCurvature[i] = evolventPointsParametersLeft.Curvature;
                            EvolventPointsParameters evolventItemArg = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + beg1, domainDefinition.RadiusIntersectionETGear.Evol + i * tempGearL);
                            outParameters.GearRightEvolventaAngle[i] = evolventItemArg.TangentAngle;
                            outParameters.GearRightEvolventaCurvature[i] = evolventItemArg.Curvature;
                        }
                    }
                    // Pinion trochoid samples 0 through count−2 are filled here. Sample count−1 is
                    // later replaced by the first evolvent point, so the two curves share their
                    // joining point.
                    for (int i = 0; i <= pinionThrohoidNumber - 2; i++) {
                        if (gearingType == Type.External) {
                            // The range runs from (Df1 + eps)/2 plus the rounded radius up to
                            // RadiusIntersectionETPinion.Throhoid. Example: Df1 = 48, eps = 0,
                            // rounded radius 0.5, intersection 26 and 6 points give a step of 0.3.
                            // The loop then writes 24.5, 24.8, 25.1, 25.4 and 25.7.
                            double tempPinR = (domainDefinition.RadiusIntersectionETPinion.Throhoid - ((externalInternalDiameters.Df1 + eps) / 2.0 + addPinRadius)) / (pinionThrohoidNumber - 1);
                            // Throhoid also receives the manufacturing type and
                            // AdditionalEllipseAnglePinion, which the evolvent calls do not take.
                            outParameters.PinionThrohoid0[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, beg, domainDefinition.AdditionalEllipseAnglePinion, (externalInternalDiameters.Df1 + eps) / 2.0 + addPinRadius + i * tempPinR)[0, index];
                            outParameters.PinionThrohoid1[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + beg, domainDefinition.AdditionalEllipseAnglePinion, (externalInternalDiameters.Df1 + eps) / 2.0 + addPinRadius + i * tempPinR)[0, index];
                            outParameters.PinionThrohoid2[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, beg, domainDefinition.AdditionalEllipseAnglePinion, (externalInternalDiameters.Df1 + eps) / 2.0 + addPinRadius + i * tempPinR)[0, index];
                        }
                        else {
                            double tempPinR = (domainDefinition.RadiusIntersectionETPinion.Throhoid - ((externalInternalDiameters.Df1 + eps) / 2.0 + addPinRadius)) / (pinionThrohoidNumber - 1);
                            outParameters.PinionThrohoid0[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, beg, domainDefinition.AdditionalEllipseAnglePinion, (externalInternalDiameters.Df1 + eps) / 2.0 + addPinRadius + i * tempPinR)[0, index];
                            outParameters.PinionThrohoid1[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + beg, domainDefinition.AdditionalEllipseAnglePinion, (externalInternalDiameters.Df1 + eps) / 2.0 + addPinRadius + i * tempPinR)[0, index];
                            outParameters.PinionThrohoid2[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, beg, domainDefinition.AdditionalEllipseAnglePinion, (externalInternalDiameters.Df1 + eps) / 2.0 + addPinRadius + i * tempPinR)[0, index];
                        }
                    }
                    // Gear trochoid samples use the same three placements as the gear evolvent.
                    for (int i = 0; i <= gearThrohoidNumber - 2; i++) {
                        if (gearingType == Type.External) {
                            double tempGearR = (domainDefinition.RadiusIntersectionETGear.Throhoid - ((externalInternalDiameters.Df2 + eps) / 2.0 + addGearRadius)) / (gearThrohoidNumber - 1);
                            outParameters.GearThrohoid0[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + beg1, domainDefinition.AdditionalEllipseAngleGear, (externalInternalDiameters.Df2 + eps) / 2.0 + addGearRadius + i * tempGearR)[0, index];
                            outParameters.GearThrohoid1[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + beg1, domainDefinition.AdditionalEllipseAngleGear, (externalInternalDiameters.Df2 + eps) / 2.0 + addGearRadius + i * tempGearR)[0, index];
                            outParameters.GearThrohoid2[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + beg1, domainDefinition.AdditionalEllipseAngleGear, (externalInternalDiameters.Df2 + eps) / 2.0 + addGearRadius + i * tempGearR)[0, index];
                        }
                        else {
                            // For internal gearing the range starts at (Df2 − eps)/2, so the retry
                            // offset is subtracted and no rounded radius is added. The step is
                            // (intersection − that start) / (count − 1).
                            double tempGearR = -((externalInternalDiameters.Df2 - eps) / 2.0 - domainDefinition.RadiusIntersectionETGear.Throhoid) / (gearThrohoidNumber - 1);
                            outParameters.GearThrohoid0[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + beg1, domainDefinition.AdditionalEllipseAngleGear, (externalInternalDiameters.Df2 - eps) / 2 + i * tempGearR)[0, index];
                            outParameters.GearThrohoid1[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + beg1, domainDefinition.AdditionalEllipseAngleGear, (externalInternalDiameters.Df2 - eps) / 2 + i * tempGearR)[0, index];
                            outParameters.GearThrohoid2[i, index] = Throhoid.Coordinates(type, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + beg1, domainDefinition.AdditionalEllipseAngleGear, (externalInternalDiameters.Df2 - eps) / 2 + i * tempGearR)[0, index];
                        }
                    }
                    // Writes the closing samples for each column: evolvent tips at exactly Da/2,
                    // plus tip angles and curvatures, then trochoid ends copied from evolvent
                    // sample 0. The copy must come after the evolvent loops, which fill sample 0
                    // first.
                    if (gearingType == Type.External) {
                        outParameters.PinionEvolventa0[pinionEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, beg, externalInternalDiameters.Da1 / 2.0)[0, index];
                        outParameters.PinionEvolventa1[pinionEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + beg, externalInternalDiameters.Da1 / 2.0)[0, index];
                        outParameters.PinionEvolventa2[pinionEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, beg, externalInternalDiameters.Da1 / 2.0)[0, index];
                        EvolventPointsParameters evolventaPointsParametersLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + beg, externalInternalDiameters.Da1 / 2.0);
                        outParameters.PinionLeftEvolventaAngle[pinionEvolventaNumber - 1] = evolventaPointsParametersLeft.TangentAngle;
                        outParameters.PinionLeftEvolventaCurvature[pinionEvolventaNumber - 1] = evolventaPointsParametersLeft.Curvature;
                        EvolventPointsParameters evolventaPointsParametersRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, beg, externalInternalDiameters.Da1 / 2.0);
                        outParameters.PinionRightEvolventaAngle[pinionEvolventaNumber - 1] = evolventaPointsParametersRight.TangentAngle;
                        outParameters.PinionRightEvolventaCurvature[pinionEvolventaNumber - 1] = evolventaPointsParametersRight.Curvature;
                        // Joins the pinion trochoid to its evolvent by copying the evolvent point
                        // at the intersection radius, not evaluating Throhoid there.
                        outParameters.PinionThrohoid0[pinionThrohoidNumber - 1, index] = outParameters.PinionEvolventa0[0, index];
                        outParameters.PinionThrohoid1[pinionThrohoidNumber - 1, index] = outParameters.PinionEvolventa1[0, index];
                        outParameters.PinionThrohoid2[pinionThrohoidNumber - 1, index] = outParameters.PinionEvolventa2[0, index];
                        outParameters.GearEvolventa0[gearEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + beg1, externalInternalDiameters.Da2 / 2.0)[0, index];
                        outParameters.GearEvolventa1[gearEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + beg1, externalInternalDiameters.Da2 / 2.0)[0, index];
                        outParameters.GearEvolventa2[gearEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + beg1, externalInternalDiameters.Da2 / 2.0)[0, index];
                        EvolventPointsParameters evolventaPointsParametersLeftHula = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + beg1, externalInternalDiameters.Da2 / 2.0);
                        outParameters.GearLeftEvolventaAngle[gearEvolventaNumber - 1] = evolventaPointsParametersLeftHula.TangentAngle;
                        outParameters.GearLeftEvolventaCurvature[gearEvolventaNumber - 1] = evolventaPointsParametersLeftHula.Curvature;
                        EvolventPointsParameters evolventaPointsParametersRightHula = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + beg1, externalInternalDiameters.Da2 / 2.0);
                        outParameters.GearRightEvolventaAngle[gearEvolventaNumber - 1] = evolventaPointsParametersRightHula.TangentAngle;
                        outParameters.GearRightEvolventaCurvature[gearEvolventaNumber - 1] = evolventaPointsParametersRightHula.Curvature;
                        // Does the same join for the gear.
                        outParameters.GearThrohoid0[gearThrohoidNumber - 1, index] = outParameters.GearEvolventa0[0, index];
                        outParameters.GearThrohoid1[gearThrohoidNumber - 1, index] = outParameters.GearEvolventa1[0, index];
                        outParameters.GearThrohoid2[gearThrohoidNumber - 1, index] = outParameters.GearEvolventa2[0, index];
                    }
                    else {
                        // The internal branch writes the same end points as the external one. The
                        // difference comes only from gearingType passed into the curve calls.
                        outParameters.PinionEvolventa0[pinionEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, beg, externalInternalDiameters.Da1 / 2.0)[0, index];
                        outParameters.PinionEvolventa1[pinionEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + beg, externalInternalDiameters.Da1 / 2.0)[0, index];
                        outParameters.PinionEvolventa2[pinionEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, beg, externalInternalDiameters.Da1 / 2.0)[0, index];
                        EvolventPointsParameters evolventaPointsParametersLeft = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, gearingParameter.StepAnglePinion + beg, externalInternalDiameters.Da1 / 2.0);
                        outParameters.PinionLeftEvolventaAngle[pinionEvolventaNumber - 1] = evolventaPointsParametersLeft.TangentAngle;
                        outParameters.PinionLeftEvolventaCurvature[pinionEvolventaNumber - 1] = evolventaPointsParametersLeft.Curvature;
                        EvolventPointsParameters evolventaPointsParametersRight = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, beg, externalInternalDiameters.Da1 / 2.0);
                        outParameters.PinionRightEvolventaAngle[pinionEvolventaNumber - 1] = evolventaPointsParametersRight.TangentAngle;
                        outParameters.PinionRightEvolventaCurvature[pinionEvolventaNumber - 1] = evolventaPointsParametersRight.Curvature;
                        outParameters.PinionThrohoid0[pinionThrohoidNumber - 1, index] = outParameters.PinionEvolventa0[0, index];
                        outParameters.PinionThrohoid1[pinionThrohoidNumber - 1, index] = outParameters.PinionEvolventa1[0, index];
                        outParameters.PinionThrohoid2[pinionThrohoidNumber - 1, index] = outParameters.PinionEvolventa2[0, index];
                        outParameters.GearEvolventa0[gearEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingBorders.AngleToGearing + beg1, externalInternalDiameters.Da2 / 2.0)[0, index];
                        outParameters.GearEvolventa1[gearEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + beg1, externalInternalDiameters.Da2 / 2.0)[0, index];
                        outParameters.GearEvolventa2[gearEvolventaNumber - 1, index] = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + beg1, externalInternalDiameters.Da2 / 2.0)[0, index];
                        EvolventPointsParameters evolventaPointsParametersLeftHula = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, gearingParameter.StepAngleGear + gearingBorders.AngleToGearing + beg1, externalInternalDiameters.Da2 / 2.0);
                        outParameters.GearLeftEvolventaAngle[gearEvolventaNumber - 1] = evolventaPointsParametersLeftHula.TangentAngle;
                        outParameters.GearLeftEvolventaCurvature[gearEvolventaNumber - 1] = evolventaPointsParametersLeftHula.Curvature;
                        EvolventPointsParameters evolventaPointsParametersRightHula = new EvolventPointsParameters().CalculateStaticPointsParameters(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, gearingBorders.AngleToGearing + beg1, externalInternalDiameters.Da2 / 2.0);
                        outParameters.GearRightEvolventaAngle[gearEvolventaNumber - 1] = evolventaPointsParametersRightHula.TangentAngle;
                        outParameters.GearRightEvolventaCurvature[gearEvolventaNumber - 1] = evolventaPointsParametersRightHula.Curvature;
                        outParameters.GearThrohoid0[gearThrohoidNumber - 1, index] = outParameters.GearEvolventa0[0, index];
                        outParameters.GearThrohoid1[gearThrohoidNumber - 1, index] = outParameters.GearEvolventa1[0, index];
                        outParameters.GearThrohoid2[gearThrohoidNumber - 1, index] = outParameters.GearEvolventa2[0, index];
                    }
                }
                // A comparison that is both greater than and not greater than 0 fails only for
                // NaN. So the loop stops once the first-column value of the root-end sample is a
                // number in copies 1 and 2 of both trochoids. Copy 0 is not checked.
                if ((outParameters.GearThrohoid1[0, 0] > 0.0 || outParameters.GearThrohoid1[0, 0] <= 0.0) && (outParameters.PinionThrohoid1[0, 0] > 0.0 || outParameters.PinionThrohoid1[0, 0] <= 0.0) && (outParameters.GearThrohoid2[0, 0] > 0.0 || outParameters.GearThrohoid2[0, 0] <= 0.0) && (outParameters.PinionThrohoid2[0, 0] > 0.0 || outParameters.PinionThrohoid2[0, 0] <= 0.0)) {
                    break;
                }
                else {
                    // The offset is set to a fixed 1e-10 and never grows. Any pass after the
                    // second repeats it, and after 1000 passes the last values are kept.
                    eps = 0.0000000001;
                }
            }
            // Top arc ends are the tip points of copies 0 and 2. Bottom arc ends are the root-end
            // trochoid points of copies 2 and 1, so the bottom arc spans from the right flank to
            // the stepped left flank.
            for (int index = 0; index <= 1; index++) {
                outParameters.PinionTopArc[0, index] = outParameters.PinionEvolventa0[pinionEvolventaNumber - 1, index];
                // The same end points go into the single-point buffers. The bisector calls below
                // read these buffers, not the arc rows.
                tempPinTopArc0Evol[0, index] = outParameters.PinionEvolventa0[pinionEvolventaNumber - 1, index];
                outParameters.PinionTopArc[2, index] = outParameters.PinionEvolventa2[pinionEvolventaNumber - 1, index];
                tempPinTopArc0Th[0, index] = outParameters.PinionEvolventa2[pinionEvolventaNumber - 1, index];
                outParameters.PinionBottomArc[0, index] = outParameters.PinionThrohoid2[0, index];
                tempPinBotArc0Evol[0, index] = outParameters.PinionThrohoid2[0, index];
                outParameters.PinionBottomArc[2, index] = outParameters.PinionThrohoid1[0, index];
                tempPinBotArc0Th[0, index] = outParameters.PinionThrohoid1[0, index];
                outParameters.GearTopArc[0, index] = outParameters.GearEvolventa0[gearEvolventaNumber - 1, index];
                tempGearTopArc0Evol[0, index] = outParameters.GearEvolventa0[gearEvolventaNumber - 1, index];
                outParameters.GearTopArc[2, index] = outParameters.GearEvolventa2[gearEvolventaNumber - 1, index];
                tempGearTopArc0Th[0, index] = outParameters.GearEvolventa2[gearEvolventaNumber - 1, index];
                outParameters.GearBottomArc[0, index] = outParameters.GearThrohoid2[0, index];
                tempGearBotArc0Evol[0, index] = outParameters.GearThrohoid2[0, index];
                outParameters.GearBottomArc[2, index] = outParameters.GearThrohoid1[0, index];
                tempGearBotArc0Th[0, index] = outParameters.GearThrohoid1[0, index];
            }
            // Row 1 of each arc comes from BisectorLinePoint, using its two end points and the tip
            // or root diameter. It runs only after the loop above has filled every buffer column.
            for (int index = 0; index <= 1; index++) {
                // The whole bisector point is computed for each column, and only the column
                // matching index is kept.
                outParameters.PinionTopArc[1, index] = BisectorLinePoint.CalculateCoordinates(tempPinTopArc0Evol, tempPinTopArc0Th, externalInternalDiameters.Da1)[0, index];
                outParameters.PinionBottomArc[1, index] = BisectorLinePoint.CalculateCoordinates(tempPinBotArc0Evol, tempPinBotArc0Th, externalInternalDiameters.Df1)[0, index];
                outParameters.GearTopArc[1, index] = BisectorLinePoint.CalculateCoordinates(tempGearTopArc0Evol, tempGearTopArc0Th, externalInternalDiameters.Da2)[0, index];
                outParameters.GearBottomArc[1, index] = BisectorLinePoint.CalculateCoordinates(tempGearBotArc0Evol, tempGearBotArc0Th, externalInternalDiameters.Df2)[0, index];
            }
            // Pinion angle range of the mesh, measured in step angles. Example: start 0.1, end 0.6
            // and a step of 2π/20 ≈ 0.314 give 0.5 / 0.314 ≈ 1.59.
            outParameters.SectionOverlap = (outParameters.EndAnglePinion - outParameters.StartAnglePinion) / gearingParameter.StepAnglePinion;
            // Adds the absolute active profile rotation angle of the pinion to that range before
            // dividing. Example: PinionAngleActive = −0.1 with the figures above gives 0.6 / 0.314
            // ≈ 1.91.
            outParameters.GeneralOverlap = (System.Math.Abs(profileRotationAngle.PinionAngleActive) + (outParameters.EndAnglePinion - outParameters.StartAnglePinion)) / gearingParameter.StepAnglePinion;
            double p1 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0.0, externalInternalDiameters.Da1 / 2.0)[0, 0];
            double p2 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, 0.0, externalInternalDiameters.Da1 / 2.0)[0, 1];
            double p3 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, 0.0, externalInternalDiameters.Da1 / 2.0)[0, 0];
            double p4 = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, 0.0, externalInternalDiameters.Da1 / 2.0)[0, 1];
            // Tooth thickness at the tip diameter divided by the module. Example: thickness 1.0
            // with module 2.5 gives 0.4. The pinion is always passed Type.External, whatever the
            // gearing type.
            outParameters.PinionTopThicknessCoefficient = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, externalInternalDiameters.Da1, Type.External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / estimatedParameters.Module;
            // The gear coefficient passes gearingType, so for internal gearing the thickness is
            // computed for the internal case at Da2.
            outParameters.GearTopThicknessCoefficient = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, externalInternalDiameters.Da2, gearingType, AnalysisType.Gear, Data.GeometricCalculationStandard) / estimatedParameters.Module;
            return outParameters;
        }
        /// <summary>
        /// Fills MinimumThrohoid with the minimum transverse section and critical radius of each
        /// body's trochoid. The diameters are read from the class-level externalInternalDiameters,
        /// not from a parameter.
        /// </summary>
        MinimumThrohoid DefineMinimumThrohoid(GearManufacturingType type, ThrohoidInputData ptd, Type gearingType, DomainDefinition domainDefinition) {
            MinimumThrohoid minimumThrohoid = new MinimumThrohoid();
            // The pinion search covers the range from RadiusIntersectionETPinion.Throhoid to just
            // above Df1/2. The fixed 1e-9 offset is separate from the eps retry used above.
            MinimumThrohoidCalculation pinionMinimumThrohoid = new MinimumThrohoidCalculation().CalculateMinimumThrohoid(type, ptd, gearingType, AnalysisType.Pinion, domainDefinition.RadiusIntersectionETPinion.Throhoid, externalInternalDiameters.Df1 / 2.0 + 0.000000001, domainDefinition.AdditionalEllipseAnglePinion);
            MinimumThrohoidCalculation gearMinimumThrohoid;
            if (gearingType == Type.External) {
                // External gear: the same argument order as the pinion, intersection radius first
                // and root radius plus 1e-9 second.
                gearMinimumThrohoid = new MinimumThrohoidCalculation().CalculateMinimumThrohoid(type, ptd, gearingType, AnalysisType.Gear, domainDefinition.RadiusIntersectionETGear.Throhoid, externalInternalDiameters.Df2 / 2.0 + 0.000000001, domainDefinition.AdditionalEllipseAngleGear);
            }
            else {
                // Internal gear: the two radii are passed in swapped order, and the root radius is
                // lowered by 1e-9 instead of raised.
                gearMinimumThrohoid = new MinimumThrohoidCalculation().CalculateMinimumThrohoid(type, ptd, gearingType, AnalysisType.Gear, externalInternalDiameters.Df2 / 2.0 - 0.000000001, domainDefinition.RadiusIntersectionETGear.Throhoid, domainDefinition.AdditionalEllipseAngleGear);
            }
            // Copies the pinion and gear results into the paired members of MinimumThrohoid.
            minimumThrohoid.MinTranceverseSection.Pinion = pinionMinimumThrohoid.MinTranceverseSection;
            minimumThrohoid.MinTranceverseSection.Gear = gearMinimumThrohoid.MinTranceverseSection;
            minimumThrohoid.CriticalRadius.Pinion = pinionMinimumThrohoid.CriticalRadius;
            minimumThrohoid.CriticalRadius.Gear = gearMinimumThrohoid.CriticalRadius;
            return minimumThrohoid;
        }
    }
}
