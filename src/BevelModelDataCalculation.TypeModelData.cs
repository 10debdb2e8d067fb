/*
 * Builds a BevelTypeModelData for the bevel gear model by copying user input from Data's geometry,
 * gearing, tool, precision, operating and accuracy sections, converting decimal inputs to double
 * and scaling angle inputs by KoefPi. Teeth numbers are settled first, because the gear ratio is
 * computed from them and the assembly rotations then use that ratio. Several values depend on the
 * calculation standard and tooth form, such as the hypoid offset, the drive side and the spiral
 * point count. The binding read from _bevelGear for _document decides each gear's rotation and
 * offset. A block of fixed settings that no input changes fills in the remaining calculation
 * options.
 */
using System;
using SelroLia.Gears.Plugin.Bevel;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Формирование конической передачи по расчетным параметрам.
    /// </summary>
    internal partial class BevelModelDataCalculation
    {
        /// <summary>
        /// Метод переносит расчетные значения для конической передачи.
        /// </summary>
        /// <returns>Вовзращает модель конической передачи на основе расчетов.</returns>
        private BevelTypeModelData CalculationBevelTypeModelData()
        {
            // Each call creates a new object, so any property not assigned below keeps whatever
            // default BevelTypeModelData gives it.
            var bevelModelData = new BevelTypeModelData();

            bevelModelData.StadardType = Data.GeometryCalcInput.CalcStandard;
            bevelModelData.ModuleType = Data.GeometryCalcInput.BevelModuleType;
            bevelModelData.ModDiamType = Data.GeometryCalcInput.ModuleDiameterType;
            // With teeth-number input, both counts are taken as entered and cast to int. If the
            // ratio input type is neither TeethNumber nor Ratio, neither count is assigned here.
            if (Data.MainGearingInput.BevelRatioInputType == BevelRatioInputType.TeethNumber)
            {
                bevelModelData.TeethNumber.Pinion = (int)Data.MainGearingInput.PinionTeethNumber;
                bevelModelData.TeethNumber.Wheel = (int)Data.MainGearingInput.GearTeethNumber;
            }

            if (Data.MainGearingInput.BevelRatioInputType == BevelRatioInputType.Ratio)
            {
                if (Data.MainGearingInput.RatioToothSelectedModel == RatioToothSelectedModel.Pinion)
                {
                    bevelModelData.TeethNumber.Pinion = (int)Data.MainGearingInput.PinionTeethNumber;
                    // The wheel count is the pinion count times the ratio, rounded with midpoints
                    // away from zero. Pinion 13 with ratio 2.5 gives 32.5, which becomes 33. Ratio
                    // 3.1 gives 40.3, which becomes 40.
                    bevelModelData.TeethNumber.Wheel = Math.Round(bevelModelData.TeethNumber.Pinion * (double)Data.MainGearingInput.GearRatio, MidpointRounding.AwayFromZero);
                }

                if (Data.MainGearingInput.RatioToothSelectedModel == RatioToothSelectedModel.Gear)
                {
                    bevelModelData.TeethNumber.Wheel = (int)Data.MainGearingInput.GearTeethNumber;
                    // Here the wheel count is fixed and the pinion count is derived by division.
                    // Wheel 40 with ratio 3 gives 13.33, which rounds to 13, so the resulting pair
                    // can differ from the entered ratio.
                    bevelModelData.TeethNumber.Pinion = Math.Round(bevelModelData.TeethNumber.Wheel / (double)Data.MainGearingInput.GearRatio, MidpointRounding.AwayFromZero);
                }
            }

            // The ratio is computed from the final teeth numbers, not copied from the entered
            // ratio, so in ratio mode it follows the rounded counts. It must be set before the
            // rotation block, which divides and multiplies by it.
            bevelModelData.GearRatio = BevelTypeModelData.GearRatioCalculationISO(bevelModelData.TeethNumber.Pinion, bevelModelData.TeethNumber.Wheel);
            bevelModelData.Method = Data.GeometryCalcInput.BevelISO23509Method;
            bevelModelData.CuttingProcessesType = Data.ToolInput.CuttingProcessesType;
            bevelModelData.FormType = Data.GeometryCalcInput.BevelToothFormType;
            // The hypoid offset is taken only for ISO hypoid gears. Every other standard or tooth
            // form gets zero, even if a shift was entered.
            bevelModelData.HypoidOffset_a = bevelModelData.StadardType == CalcStandard.Iso && bevelModelData.FormType == BevelToothFormType.Hypoid
                ? (double)Data.MainGearingInput.HypoidShift
                : 0;
            bevelModelData.Module = (double)Data.GeometryCalcInput.Module;
            bevelModelData.Diameter = (double)Data.GeometryCalcInput.Diameter;
            bevelModelData.ConeDistance = (double)Data.GeometryCalcInput.ConeDistance;
            bevelModelData.AngleType = Data.MainGearingInput.AngleType;
            // The shaft angle, like the addendum and dedendum angles below, is multiplied by
            // KoefPi. Module, diameter, cone distance and face width are copied without scaling.
            bevelModelData.ShaftAngle = (double)Data.MainGearingInput.ShaftAngle * KoefPi;
            bevelModelData.InitionalFaceWidthWheel = (double)Data.MainGearingInput.GearDepth;
            bevelModelData.FormTypeGost = Data.GeometryCalcInput.BevelToothFormTypeGost;
            bevelModelData.FormTypeDin = Data.GeometryCalcInput.FormTypeDin;
            bevelModelData.BevelDepthwiseTaper = Data.StandardizedInput.BevelDepthwiseTaper;
            // The UseValue flags and the angle values are copied separately. Both values are
            // passed to the model whatever the flags hold.
            bevelModelData.AddendumDedendumWheelUser.AddendumAngleWheelUser = Data.StandardizedInput.AddendumAngle.UseValue;
            bevelModelData.AddendumDedendumWheelUser.DedendumAngleWheelUser = Data.StandardizedInput.DedendumAngle.UseValue;
            bevelModelData.AddendumDedendumWheelUser.AddendumAngleWheelValue = Data.StandardizedInput.AddendumAngle.Value * KoefPi;
            bevelModelData.AddendumDedendumWheelUser.DedendumAngleWheelValue = Data.StandardizedInput.DedendumAngle.Value * KoefPi;
            bevelModelData.BevelDepthwiseTaperGost = Data.StandardizedInput.BevelDepthwiseTaperGost;
            bevelModelData.FilletRadiusCoefficientType = Data.StandardizedInput.Gost.FilletRadiusCoefficientType;
            bevelModelData.GeneralParamInputTypeGost = Data.MainGearingInput.GeneralParamInputTypeGost;
            bevelModelData.WheelCutterCalcTypeGost = Data.ToolInput.WheelCutterCalcTypeGost;
            bevelModelData.WheelCutterTypeGost = Data.ToolInput.WheelCutterTypeGost;
            bevelModelData.HypoidShiftDirection = Data.MainGearingInput.HypoidShiftDirection;
            // The drive side is set only for ISO hypoid gears and mirrors the hand: a right-hand
            // angle type gives a drive side on the left, and a left-hand one gives a drive side on
            // the right. Any other angle type, standard or form leaves it unassigned.
            if (bevelModelData.StadardType == CalcStandard.Iso && bevelModelData.FormType == BevelToothFormType.Hypoid)
            {
                if (bevelModelData.AngleType == AngleType.Right)
                {
                    bevelModelData.BevelHypoidDriveCoastSideType = BevelHypoidDriveCoastSideType.DriveSideIsLeft;
                }

                if (bevelModelData.AngleType == AngleType.Left)
                {
                    bevelModelData.BevelHypoidDriveCoastSideType = BevelHypoidDriveCoastSideType.DriveSideIsRight;
                }
            }

            bevelModelData.SpiralPointsNumber = Data.PrecisionInput.SectionCount;
            // Straight teeth in any of the three standards get exactly two spiral points,
            // overriding the precision setting. Each standard has its own form field, so each
            // clause pairs a standard with that standard's field.
            if ((bevelModelData.StadardType == CalcStandard.Iso && bevelModelData.FormType == BevelToothFormType.Straight)
                || (bevelModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && bevelModelData.FormTypeGost == BevelFormTypeGost.Straight)
                || (bevelModelData.StadardType == CalcStandard.Din3971 && bevelModelData.FormTypeDin == BevelFormTypeDin.Straight))
            {
                bevelModelData.SpiralPointsNumber = 2;
            }

            // EvolPointsNumber and ThrohoidPointsNumber are copied as entered, with no
            // straight-tooth override.
            bevelModelData.EvolPointsNumber = Data.PrecisionInput.EvolventPointsCount;
            bevelModelData.ThrohoidPointsNumber = Data.PrecisionInput.ThrohoidPointsCount;

            // The binding comes from _bevelGear for the current _document. Only a binding by two
            // axes carries rotations and offsets into the model. Any other binding type sets all
            // four values to zero.
            var bevelBindingInfo = _bevelGear.GetBevelBindingInfo(_document);
            bevelModelData.BindingType = bevelBindingInfo.BindingType;
            if (bevelModelData.BindingType == BevelBindingType.ByTwoAxis)
            {
                // Both rotations are shifted by 90 before any use below.
                var koefPinion = bevelBindingInfo.GearOffsets.PinionRotation + 90;
                var koefWheel = bevelBindingInfo.GearOffsets.WheelRotation + 90;
                if (Data.PositioningInput.FixInAssembly == FixInAssembly.None)
                {
                    bevelModelData.RotationAroundZ.Pinion = koefPinion;
                    bevelModelData.RotationAroundZ.Wheel = koefWheel;
                }

                // With the pinion fixed, its rotation is zeroed and its shifted rotation is
                // carried into the wheel, divided by the ratio. For example, pinion rotation 0 and
                // wheel rotation 10 become 90 and 100, and with ratio 3 the wheel gets 100 + 90 /
                // 3 = 130.
                if (Data.PositioningInput.FixInAssembly == FixInAssembly.Pinion)
                {
                    bevelModelData.RotationAroundZ.Pinion = 0;
                    bevelModelData.RotationAroundZ.Wheel = koefWheel + (koefPinion / bevelModelData.GearRatio);
                }

                // With the wheel fixed, the transfer runs the other way and is multiplied by the
                // ratio. The same numbers give a pinion rotation of 90 + 100 × 3 = 390 and a wheel
                // rotation of 0. For a FixInAssembly value other than these three, the rotations
                // stay unassigned while the offsets are still copied.
                if (Data.PositioningInput.FixInAssembly == FixInAssembly.Wheel)
                {
                    bevelModelData.RotationAroundZ.Pinion = koefPinion + (koefWheel * bevelModelData.GearRatio);
                    bevelModelData.RotationAroundZ.Wheel = 0;
                }

                // Offsets along Z come straight from the binding, whichever gear is fixed.
                bevelModelData.OffsetAlongZ.Pinion = bevelBindingInfo.GearOffsets.PinionOffset;
                bevelModelData.OffsetAlongZ.Wheel = bevelBindingInfo.GearOffsets.WheelOffset;
            }
            else
            {
                bevelModelData.RotationAroundZ.Pinion = 0;
                bevelModelData.RotationAroundZ.Wheel = 0;
                bevelModelData.OffsetAlongZ.Pinion = 0;
                bevelModelData.OffsetAlongZ.Wheel = 0;
            }

            // These hypoid calculation settings are copied for every standard and tooth form, not
            // only for ISO hypoid gears.
            bevelModelData.HypodCalcParam.EquivalentHypoidClaculationType = Data.PrecisionInput.EquivalentHypoidCalculationType;
            bevelModelData.HypodCalcParam.HypoidSolutionConvergence = Data.PrecisionInput.HypoidSolutionConvergenceType;
            bevelModelData.HypodCalcParam.HypoidSolutionConvergenceValue = (double)Data.PrecisionInput.SolutionConvergence;

            // From here to the hypoid correction settings, every option is a fixed constant rather
            // than an input. Changing one affects every bevel model built by this method.
            bevelModelData.ContactSurfaceType = BevelContactSurfaceType.NonLocalistion;

            bevelModelData.PositionType = BevelSectionPositionType.Transverse;

            bevelModelData.MultiplyingFactor = 500;

            // This line must follow both the straight-tooth override and the factor assignment. A
            // straight gear gives 2 × 500 = 1000 calculation points, while a precision setting of
            // 20 sections gives 10000.
            bevelModelData.SpiralCalculationPointsNumber = bevelModelData.SpiralPointsNumber * bevelModelData.MultiplyingFactor;

            bevelModelData.CreateGeometryType = BevelCreateGeometryType.BySpace;

            bevelModelData.ToSpaceConversionType = BevelToothToSpaceConversionType.BySpaceThickness;

            bevelModelData.ToothSpaceCalcType = BevelThicknessAngleToothCalcVariants.InEachSection;

            bevelModelData.AdditionalConeDimensions = BevelAdditionalConeDimensions.Create;

            bevelModelData.AdditionalToothDimensions = BevelAdditionalToothDimensions.Create;

            bevelModelData.EvolCalculationStandard = GeometricCalculationStandard.DinIso;

            bevelModelData.EvolCalculationVariant = TypeCalculationEvol.Analytical;

            bevelModelData.SweepOrLoft = Bevel3DOperationType.Loft;

            bevelModelData.OffsetRecalculation = BevelRecalculationEquivalentOffsetType.None;

            bevelModelData.CurvedSectionCalulationType = BevelCurvedSectionCalulationType.CurvedAndChordCorrection;

            bevelModelData.ObliqueCalculationType = BevelObliqueCalculationType.EquivalentToothAngleConstant;

            bevelModelData.HypodCalcParam.SpiraleAngleCorrection = false;

            bevelModelData.HypodCalcParam.ProfileCurveCorrection = true;

            bevelModelData.HypodCalcParam.HypoidWheelConeDistanceCalcType = BevelHypoidWheelConeDistanceCalcType.ByISO23509;

            bevelModelData.HypodCalcParam.HypoidSpiraleAngleCalcType = BevelHypoidWheelConeDistanceCalcType.ByISO23509;

            // Only the two values named by the analysis mode are copied, and the third keeps its
            // default. A mode not listed here leaves all three user values unassigned.
            bevelModelData.PowerInputType.TypeCalc = Data.OperatingInput.SelectedAnalysisParameters;
            bevelModelData.PowerInputType.PinionRotationDirection = Data.OperatingInput.PinionRotationDirection;
            if (bevelModelData.PowerInputType.TypeCalc == SelectedAnalysisParameters.PowerAndTorque)
            {
                bevelModelData.PowerInputType.TorqueUserValue = (double)Data.OperatingInput.Torque;
                bevelModelData.PowerInputType.PowerUserValue = (double)Data.OperatingInput.Power;
            }

            if (bevelModelData.PowerInputType.TypeCalc == SelectedAnalysisParameters.RevolutionsAndPower)
            {
                bevelModelData.PowerInputType.SpeedUserValue = (double)Data.OperatingInput.Revolutions;
                bevelModelData.PowerInputType.PowerUserValue = (double)Data.OperatingInput.Power;
            }

            if (bevelModelData.PowerInputType.TypeCalc == SelectedAnalysisParameters.RevolutionsAndTorque)
            {
                bevelModelData.PowerInputType.SpeedUserValue = (double)Data.OperatingInput.Revolutions;
                bevelModelData.PowerInputType.TorqueUserValue = (double)Data.OperatingInput.Torque;
            }

            bevelModelData.IsoAccuracyThicknessInput.IsoAccuracyThicknessInputType = Data.AccuracyInput.AccuracyIsoInput.ThicknessInputType;
            // Each tolerance is cast through DoubleUnitParameter to double. Gear on the input side
            // maps to Wheel in the model.
            bevelModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMax.Pinion = (double)(DoubleUnitParameter)Data.AccuracyInput.AccuracyIsoInput
                                                                                                     .MeanNormalThicknessMax.Pinion;

            bevelModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMax.Wheel = (double)(DoubleUnitParameter)Data.AccuracyInput.AccuracyIsoInput
                                                                                                     .MeanNormalThicknessMax.Gear;

            bevelModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMin.Pinion = (double)(DoubleUnitParameter)Data.AccuracyInput.AccuracyIsoInput
                                                                                                     .MeanNormalThicknessMin.Pinion;

            bevelModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMin.Wheel = (double)(DoubleUnitParameter)Data.AccuracyInput.AccuracyIsoInput
                                                                                                     .MeanNormalThicknessMin.Gear;
            bevelModelData.IsoAccuracyThicknessInput.MeanNormalBacklashMax = (double)(DoubleUnitParameter)Data.AccuracyInput.AccuracyIsoInput.MeanNormalBacklashMax;
            bevelModelData.IsoAccuracyThicknessInput.MeanNormalBacklashMin = (double)(DoubleUnitParameter)Data.AccuracyInput.AccuracyIsoInput.MeanNormalBacklashMin;
            bevelModelData.IsoAccuracyThicknessInput.OuterNormalBacklashMax = (double)(DoubleUnitParameter)Data.AccuracyInput.AccuracyIsoInput.OuterNormalBacklashMax;
            bevelModelData.IsoAccuracyThicknessInput.OuterNormalBacklashMin = (double)(DoubleUnitParameter)Data.AccuracyInput.AccuracyIsoInput.OuterNormalBacklashMin;

            // The UseValue flag of each tolerance is copied into UserInputParam, apart from the
            // numeric value set above. This lets the model see both the number and whether the
            // user chose to supply it.
            bevelModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMax_Pinion = Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMax
                .Pinion.UseValue;

            bevelModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMax_Wheel = Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMax.Gear
                .UseValue;

            bevelModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMin_Pinion = Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMin.Pinion
                .UseValue;

            bevelModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMin_Wheel = Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMin.Gear
                .UseValue;

            bevelModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalBacklashMax = Data.AccuracyInput.AccuracyIsoInput.MeanNormalBacklashMax.UseValue;
            bevelModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalBacklashMin = Data.AccuracyInput.AccuracyIsoInput.MeanNormalBacklashMin.UseValue;
            bevelModelData.IsoAccuracyThicknessInput.UserInputParam.OuterNormalBacklashMax = Data.AccuracyInput.AccuracyIsoInput.OuterNormalBacklashMax.UseValue;
            bevelModelData.IsoAccuracyThicknessInput.UserInputParam.OuterNormalBacklashMin = Data.AccuracyInput.AccuracyIsoInput.OuterNormalBacklashMin.UseValue;
            // The tolerance calculation type is copied last. The finished model is returned
            // without any check of the copied values.
            bevelModelData.DeviationCalculationType = Data.GeometryCalcInput.ToleranceCalcType;

            return bevelModelData;
        }
    }
}
