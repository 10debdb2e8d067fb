/*
 * Turns intermediate results for a gear pair into finished result objects: shaft and rim geometry
 * for ISO strength checks, rounded DIN/ISO accuracy lengths, default ISO deviation inputs,
 * size-deviation and backlash control, nominal general parameters, a cylindrical tip angle, and
 * GOST drawing data. The inputs include estimated parameters, pitch and base diameters, tip and
 * root diameters, meshing borders, overlaps and chamfers. Each method creates a new result object
 * and returns it. Some methods also read the class members Data and _isSecondCalculation. The
 * object from CalculateDefaultValue is the fallback source for CalculateIsoSizeDeviationsControl,
 * so it has to be computed before that call.
 */
using Math = System.Math;

namespace SelroLia.Gears.Plugin
{
    using System;
    using System.Reflection;
    internal partial class GearModelDataCalculation
    {
        /// <summary>
        /// Расчет геометрических параметров для расчета зубьев на прочность по ISO
        /// </summary>
        /// <param name="estimatedParameters">Предварительные параметры</param>
        /// <param name="external_internalDiameters">Внешние/внутренние диаметры</param>
         private IsoGeometricParametersForStrengthCal CalculateIsoGeometricParametersForStrength(
            EstimatedParameters estimatedParameters,
            ExternalInternalDiameters external_internalDiameters,
            TypeModelData typeModelData)
        {
            // The result is built from three sources: the pinion tip diameter, the pinion working
            // depth and the module. No other input affects it, and estimatedParameters is used
            // only for its Module.
            IsoGeometricParametersForStrengthCal isoGeometricParametersForStrengthCal = new IsoGeometricParametersForStrengthCal();

            // The shaft diameter is taken as half the pinion tip diameter Da1. For example, Da1 =
            // 48 gives Dsh = 24.
            isoGeometricParametersForStrengthCal.IsoShaftParameters.DiameterDsh = external_internalDiameters.Da1 / 2;
            // The shaft length is three times the working pinion depth. The offset on the next
            // line is a quarter of that length, so it depends on this assignment running first.
            // For example, depth 20 gives L = 60 and S = 15.
            isoGeometricParametersForStrengthCal.IsoShaftParameters.LengthL = typeModelData.WorkPinionDepth * 3;
            isoGeometricParametersForStrengthCal.IsoShaftParameters.OffsetS = isoGeometricParametersForStrengthCal.IsoShaftParameters.LengthL * 0.25;

            // Pinion and gear get the same rim thickness, 3.5 modules, whatever their tooth
            // counts. For example, module 4 gives 14 for both.
            isoGeometricParametersForStrengthCal.ThicknessSRPinion = 3.5 * estimatedParameters.Module;
            isoGeometricParametersForStrengthCal.ThicknessSRGear = 3.5 * estimatedParameters.Module;
            return isoGeometricParametersForStrengthCal;
        }

        /// <summary>
        /// Расчет геометрических параметров для расчета точности по DIN/ISO
        /// </summary>
        /// <param name="typeModelData">Данные типового макета</param>
        private DinGeometricParametersForAccuracyCal Calculation(TypeModelData typeModelData)
        {
            // The length Lg is 1.25 times the working depth, rounded up to an integer and then up
            // to the next multiple of 10. For example, depth 17 gives 21.25, then 22, then 2.2,
            // then 3, so Lg = 30. Depth 16 gives exactly 20 and stays at 20.
            DinGeometricParametersForAccuracyCal dinGeometricParametersForAccuracyCal = new DinGeometricParametersForAccuracyCal
            {
                DimensionLg =
                {
                    Pinion = (Math.Ceiling(Math.Ceiling(1.25 * typeModelData.WorkPinionDepth) / 10)) * 10,
                    Gear = (Math.Ceiling(Math.Ceiling(1.25 * typeModelData.WorkGearDepth) / 10)) * 10
                }
            };
            // Only DimensionLg is filled here. Any other members keep whatever the
            // DinGeometricParametersForAccuracyCal constructor gives them.
            return dinGeometricParametersForAccuracyCal;
        }

        /// <summary>
        /// Расчет параметров по умолчанию для ISO
        /// </summary>
        /// <param name="estimatedParameters">Предварительные параметры</param>
        /// <param name="typeModelData">Данные типового макета</param>
        /// <param name="diameters">Диаметры</param>
        /// <param name="external_internalDiameters">Внешние/внутренние диаметры</param>
        /// <param name="domainDefinition">Определение области</param>
        /// <param name="gearingBorders">Границы зацепления</param>
        private IsoDeviationsParametersUserInput CalculateDefaultValue(
            EstimatedParameters estimatedParameters,
            TypeModelData typeModelData,
            Diameters diameters,
            ExternalInternalDiameters external_internalDiameters,
            DomainDefinition domainDefinition,
            GearingBorders gearingBorders)
        {
            // Builds a zero-width default band for every controlled size. Each Min equals its Max,
            // so a calculation run purely on these defaults has no spread between limits.
            IsoDeviationsParametersUserInput isoDeviationsParametersUserInput = new IsoDeviationsParametersUserInput();

            // The default pinion normal tooth thickness Sbn comes from CalculateNormalThickness,
            // evaluated at the pinion base diameter for the current Data.Type. The next line
            // copies it into the minimum, so the default tolerance on tooth thickness is zero.
            isoDeviationsParametersUserInput.ToothThicknessSbnMax.Pinion = AdjustedToothThicknessDinIso.CalculateNormalThickness(
                Data.Type,
                AnalysisType.Pinion,
                estimatedParameters,
                diameters,
                typeModelData,
                diameters.PinionBasicDiameter);
            isoDeviationsParametersUserInput.ToothThicknessSbnMin.Pinion = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Pinion;

            // Same rule as for the pinion, evaluated with AnalysisType.Gear at the gear base
            // diameter. The gear minimum is then set equal to its maximum.
            isoDeviationsParametersUserInput.ToothThicknessSbnMax.Gear = AdjustedToothThicknessDinIso.CalculateNormalThickness(
                Data.Type,
                AnalysisType.Gear,
                estimatedParameters,
                diameters,
                typeModelData,
                diameters.GearBasicDiameter);
            isoDeviationsParametersUserInput.ToothThicknessSbnMin.Gear = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Gear;

            // gearingBorders.CentralDistance can be signed, so its absolute value is used as the
            // default. The same value is used for both limits, so CentralDistanceMin equals
            // CentralDistanceMax.
            isoDeviationsParametersUserInput.CentralDistanceMax = Math.Abs(gearingBorders.CentralDistance);
            isoDeviationsParametersUserInput.CentralDistanceMin = isoDeviationsParametersUserInput.CentralDistanceMax;

            // The measuring diameter dy may lie between the tip diameter (upper limit) and twice
            // the evolvent intersection radius (lower limit), taken separately for pinion and
            // gear.
            isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.UpperLimit = external_internalDiameters.Da1;
            isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.UpperLimit = external_internalDiameters.Da2;
            isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.LowerLimit = 2 * domainDefinition.RadiusIntersectionETPinion.Evol;
            isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.LowerLimit = 2 * domainDefinition.RadiusIntersectionETGear.Evol;

            // The pitch diameter becomes the default dy only when it lies strictly inside the
            // range, below Da1 and above the lower limit. Otherwise the midpoint of the range is
            // used. For example, with Da1 = 60 and lower limit 50, a pitch diameter of 56 is kept.
            // A pitch diameter of 62 falls back to (60 + 50) / 2 = 55.
            if (external_internalDiameters.Da1 > diameters.PinionPitchDiameter && 2 * domainDefinition.RadiusIntersectionETPinion.Evol < diameters.PinionPitchDiameter)
            {
                isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.Value = diameters.PinionPitchDiameter;
            }
            else
            {
                isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.Value = (isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.UpperLimit +
                                                                                    isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.LowerLimit) / 2;
            }

            // Same choice for the gear, using Da2, the gear pitch diameter and the gear evolvent
            // intersection radius.
            if (external_internalDiameters.Da2 > diameters.GearPitchDiameter && 2 * domainDefinition.RadiusIntersectionETGear.Evol < diameters.GearPitchDiameter)
            {
                isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.Value = diameters.GearPitchDiameter;
            }
            else
            {
                isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.Value = (isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.UpperLimit +
                                                                                  isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.LowerLimit) / 2;
            }

            // The default tip diameter limits are the nominal tip diameters, with Min equal to Max
            // as for the other defaults.
            isoDeviationsParametersUserInput.DiameterDaMax.Pinion = external_internalDiameters.Da1;
            isoDeviationsParametersUserInput.DiameterDaMin.Pinion = isoDeviationsParametersUserInput.DiameterDaMax.Pinion;
            isoDeviationsParametersUserInput.DiameterDaMax.Gear = external_internalDiameters.Da2;
            isoDeviationsParametersUserInput.DiameterDaMin.Gear = isoDeviationsParametersUserInput.DiameterDaMax.Gear;
            return isoDeviationsParametersUserInput;
        }

        /// <summary>
        /// Расчет допусков DIN/ISO
        /// </summary>
        /// <param name="estimatedParameters">Предварительные параметры</param>
        /// <param name="typeModelData">Данные типового макета</param>
        /// <param name="diameters">Диаметры</param>
        /// <param name="gearingBorders">Границы зацепления</param>
        /// <param name="isoDeviationsParametersUserInput">Параметры отклонения zISO(вводимые пользователем)</param>
        private IsoSizeDeviationsControl CalculateIsoSizeDeviationsControl(
            EstimatedParameters estimatedParameters,
            TypeModelData typeModelData,
            Diameters diameters,
            GearingBorders gearingBorders,
            IsoDeviationsParametersUserInput isoDeviationsParametersUserInput)
        {
            // Works in three stages. First it picks tooth thickness and centre distance limits.
            // Then it converts them into profile offset shifts and centre-distance augmentations
            // in module units. Finally it chains normal backlash jbn, circumferential backlash jwt
            // and radial backlash jr, each for max, middle, min and a user variant built from the
            // default inputs.
            IsoSizeDeviationsControl isoSizeDeviationsControl = new IsoSizeDeviationsControl();

            double toothThicknessSbnMaxPinion;
            double toothThicknessSbnMinPinion;
            double toothThicknessSbnMaxGear;
            double toothThicknessSbnMinGear;
            double centralDistanceMax;
            double centralDistanceMin;
            bool isDin2345Standard;

            // Stored tolerance values can replace the defaults only in this mode: the control
            // standard is DinIso21771 and UseDin21773 is off. Every other combination sets
            // isDin2345Standard to false.
            if (Data.OperatingCharacteristics.StandardizedControlParameters.ControlStandard == ControlStandard.DinIso21771 &&
                !Data.OperatingCharacteristics.StandardizedControlParameters.UseDin21773)
            {
                isDin2345Standard = true;
            }
            else
            {
                isDin2345Standard = false;
            }

            // The selection rule for each limit has three outcomes. On a first calculation in this
            // mode, the stored value is used only when its UseValue flag is set. On a second
            // calculation in this mode, the stored value is used regardless of UseValue. Outside
            // this mode, the value from isoDeviationsParametersUserInput is always used.
            if (Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Pinion.UseValue 
                && isDin2345Standard != false 
                && !_isSecondCalculation )
            {
                toothThicknessSbnMaxPinion = Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Pinion.Value;
            }
            else if (_isSecondCalculation 
                && isDin2345Standard != false )
            {
                toothThicknessSbnMaxPinion = Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Pinion.Value;
            }
            else
            {
                toothThicknessSbnMaxPinion = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Pinion;
            }

            // Pinion minimum Sbn, chosen by the same three-way rule as the maximum.
            if (Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Pinion.UseValue 
                && isDin2345Standard != false 
                && !_isSecondCalculation)
            {
                toothThicknessSbnMinPinion = Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Pinion.Value;
            }
            else if (_isSecondCalculation 
                && isDin2345Standard != false )
            {
                toothThicknessSbnMinPinion = Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Pinion.Value;
            }
            else
            {
                toothThicknessSbnMinPinion = isoDeviationsParametersUserInput.ToothThicknessSbnMin.Pinion;
            }

            // Gear maximum Sbn, chosen by the same three-way rule as the pinion.
            if (Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Gear.UseValue 
                && isDin2345Standard != false 
                && !_isSecondCalculation)
            {
                toothThicknessSbnMaxGear = Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Gear.Value;
            }
            else if (_isSecondCalculation 
                && isDin2345Standard != false)
            {
                toothThicknessSbnMaxGear = Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Gear.Value;
            }
            else
            {
                toothThicknessSbnMaxGear = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Gear;
            }

            // Gear minimum Sbn, chosen by the same three-way rule.
            if (Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Gear.UseValue 
                && isDin2345Standard != false 
                && !_isSecondCalculation)
            {
                toothThicknessSbnMinGear = Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Gear.Value;
            }
            else if (_isSecondCalculation 
                && isDin2345Standard != false)
            {
                toothThicknessSbnMinGear = Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Gear.Value;
            }
            else
            {
                toothThicknessSbnMinGear = isoDeviationsParametersUserInput.ToothThicknessSbnMin.Gear;
            }

            // The centre distance limits use the same three-way rule, so in the second calculation
            // the stored Data values replace the defaults even when their UseValue flags are off.
            if (Data.DinIsoToleranceParameters.CentralDistanceMax.UseValue 
                && isDin2345Standard != false 
                && !_isSecondCalculation)
            {
                centralDistanceMax = Data.DinIsoToleranceParameters.CentralDistanceMax.Value;
            }
            else if (_isSecondCalculation 
                && isDin2345Standard != false)
            {
                centralDistanceMax = Data.DinIsoToleranceParameters.CentralDistanceMax.Value;
            }
            else
            {
                centralDistanceMax = isoDeviationsParametersUserInput.CentralDistanceMax;
            }

            if (Data.DinIsoToleranceParameters.CentralDistanceMin.UseValue
                && isDin2345Standard != false
                && !_isSecondCalculation)
            {
                centralDistanceMin = Data.DinIsoToleranceParameters.CentralDistanceMin.Value;
            }
            else if (_isSecondCalculation 
                && isDin2345Standard != false)
            {
                centralDistanceMin = Data.DinIsoToleranceParameters.CentralDistanceMin.Value;
            }
            else
            {
                centralDistanceMin = isoDeviationsParametersUserInput.CentralDistanceMin;
            }

            // The reported centre distance limits are the selected ones, which may come from
            // stored data rather than the defaults.
            isoSizeDeviationsControl.CenterDistanceMax = centralDistanceMax;
            isoSizeDeviationsControl.CenterDistanceMin = centralDistanceMin;

            // These four values always come from the default input object and ignore any stored
            // overrides. They feed only the user variant of the backlash. When the input comes
            // from CalculateDefaultValue, centerDistanceMin equals centerDistanceMax.
            double toothThicknessSbnMax_Pinion = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Pinion;
            double toothThicknessSbnMax_Gear = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Gear;
            double centerDistanceMax = isoDeviationsParametersUserInput.CentralDistanceMax;
            double centerDistanceMin = isoDeviationsParametersUserInput.CentralDistanceMin;

            // Each selected tooth thickness is turned into a shift of the profile offset for its
            // wheel. The shift uses that wheel's pitch and base diameters, tooth count and nominal
            // offset (OffsetFirstObj for the pinion, OffsetSecondObj for the gear). The call is
            // repeated for the max, min, middle and user thickness, one per wheel.
            double offsetOfBacklashForSbnMinPinion = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(
                Data.Type,
                AnalysisType.Pinion,
                estimatedParameters,
                diameters.PinionPitchDiameter,
                diameters.PinionBasicDiameter,
                typeModelData.PinionTeethNumber,
                typeModelData.OffsetFirstObj,
                toothThicknessSbnMinPinion);

            double offsetOfBacklashForSbnMaxPinion = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(
                Data.Type,
                AnalysisType.Pinion,
                estimatedParameters,
                diameters.PinionPitchDiameter,
                diameters.PinionBasicDiameter,
                typeModelData.PinionTeethNumber,
                typeModelData.OffsetFirstObj,
                toothThicknessSbnMaxPinion);

            double offsetOfBacklashForSbnMinGear = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(
                Data.Type,
                AnalysisType.Gear,
                estimatedParameters,
                diameters.GearPitchDiameter,
                diameters.GearBasicDiameter,
                typeModelData.GearTeethNumber,
                typeModelData.OffsetSecondObj,
                toothThicknessSbnMinGear);

            double offsetOfBacklashForSbnMaxGear = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(
                Data.Type,
                AnalysisType.Gear,
                estimatedParameters,
                diameters.GearPitchDiameter,
                diameters.GearBasicDiameter,
                typeModelData.GearTeethNumber,
                typeModelData.OffsetSecondObj,
                toothThicknessSbnMaxGear);

            // The middle variant evaluates the shift at the arithmetic mean of the selected limits
            // rather than averaging two shifts. For example, limits 6.2 and 6.1 give a thickness
            // of 6.15.
            double offsetOfBacklashForSbnMiddlePinion = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(
                Data.Type,
                AnalysisType.Pinion,
                estimatedParameters,
                diameters.PinionPitchDiameter,
                diameters.PinionBasicDiameter,
                typeModelData.PinionTeethNumber,
                typeModelData.OffsetFirstObj,
                (toothThicknessSbnMaxPinion + toothThicknessSbnMinPinion) / 2);

            double offsetOfBacklashForSbnMiddleGear = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(
                Data.Type,
                AnalysisType.Gear,
                estimatedParameters,
                diameters.GearPitchDiameter,
                diameters.GearBasicDiameter,
                typeModelData.GearTeethNumber,
                typeModelData.OffsetSecondObj,
                (toothThicknessSbnMaxGear + toothThicknessSbnMinGear) / 2);

            // The user variant uses only the default maximum thickness, so it does not depend on
            // any stored Sbn override.
            double offsetOfBacklashForSbnUserPinion = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(
                Data.Type,
                AnalysisType.Pinion,
                estimatedParameters,
                diameters.PinionPitchDiameter,
                diameters.PinionBasicDiameter,
                typeModelData.PinionTeethNumber,
                typeModelData.OffsetFirstObj,
                toothThicknessSbnMax_Pinion);

            double offsetOfBacklashForSbnUserGear = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(
                Data.Type,
                AnalysisType.Gear,
                estimatedParameters,
                diameters.GearPitchDiameter,
                diameters.GearBasicDiameter,
                typeModelData.GearTeethNumber,
                typeModelData.OffsetSecondObj,
                toothThicknessSbnMax_Gear);

            double augmentationBacklashWithCentralDistanceToleranceUser;

            // When Data.Type is 0, the inner terms cancel and each augmentation reduces to (limit
            // centre distance − typeModelData.CenterDistance) / module. For example, a maximum of
            // 100.05 against a nominal 100 with module 2 gives 0.025. A limit below the nominal
            // gives a negative value.
            if (Data.Type == 0)
            {
                isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMax =
                    (centralDistanceMax - gearingBorders.CentralDistance + (gearingBorders.CentralDistance - typeModelData.CenterDistance)) / estimatedParameters.Module;
                isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMin =
                    (centralDistanceMin - gearingBorders.CentralDistance + (gearingBorders.CentralDistance - typeModelData.CenterDistance)) / estimatedParameters.Module;
                augmentationBacklashWithCentralDistanceToleranceUser =
                    (centerDistanceMin - gearingBorders.CentralDistance + (gearingBorders.CentralDistance - typeModelData.CenterDistance)) / estimatedParameters.Module;
            }
            else
            {
                // For a non-zero Data.Type, the augmentation reduces to
                // (typeModelData.CenterDistance − limit) / module. The Max augmentation is
                // therefore paired with centralDistanceMin. For example, nominal 50 and minimum
                // 49.98 with module 2 give 0.01.
                isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMax =
                    (Math.Abs(gearingBorders.CentralDistance) - centralDistanceMin + (typeModelData.CenterDistance - Math.Abs(gearingBorders.CentralDistance))) / estimatedParameters.Module;

                isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMin =
                    (Math.Abs(gearingBorders.CentralDistance) - centralDistanceMax + (typeModelData.CenterDistance - Math.Abs(gearingBorders.CentralDistance))) / estimatedParameters.Module;

                augmentationBacklashWithCentralDistanceToleranceUser =
                    (Math.Abs(gearingBorders.CentralDistance) - centerDistanceMax + (typeModelData.CenterDistance - Math.Abs(gearingBorders.CentralDistance))) / estimatedParameters.Module;
            }

            // The middle augmentation is the plain mean of the Max and Min augmentations. It is
            // not recomputed from a middle centre distance.
            double averageClearance = (isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMax +
                                       isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMin) /
                                      2;


            // The maximum backlash offset combines the shifts from the minimum tooth thicknesses
            // with the Max centre-distance augmentation. The minimum offset below uses the
            // opposite pairing. Data.UnitBacklash is cast to double and passed to all four calls
            // unchanged.
            double offsetOfBacklashMax = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(
                estimatedParameters,
                (double)Data.UnitBacklash,
                offsetOfBacklashForSbnMinPinion,
                offsetOfBacklashForSbnMinGear,
                isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMax);

            // The minimum backlash offset combines the shifts from the maximum tooth thicknesses
            // with the Min centre-distance augmentation.
            double offsetOfBacklashMin = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(
                estimatedParameters,
                (double)Data.UnitBacklash,
                offsetOfBacklashForSbnMaxPinion,
                offsetOfBacklashForSbnMaxGear,
                isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMin);

            // The middle offset uses the middle thickness shifts and the averaged augmentation, so
            // it need not equal the mean of the max and min offsets.
            double offsetOfBacklashMid = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(
                estimatedParameters,
                (double)Data.UnitBacklash,
                offsetOfBacklashForSbnMiddlePinion,
                offsetOfBacklashForSbnMiddleGear,
                averageClearance);

            // The user offset is built entirely from default-input values: the default Sbn
            // maximums and the user centre-distance augmentation.
            double offsetOfBacklashUser = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(
                estimatedParameters,
                (double)Data.UnitBacklash,
                offsetOfBacklashForSbnUserPinion,
                offsetOfBacklashForSbnUserGear,
                augmentationBacklashWithCentralDistanceToleranceUser);

            // Normal backlash jbn is obtained from each offset using only the module and the
            // pressure angle in radians. The max, middle, min and user values therefore differ
            // only through their offsets.
            isoSizeDeviationsControl.BacklashJbnMax =
                IsoSizeDeviationsControl.CaluclateBacklashJbn(
                    estimatedParameters.Module,
                    estimatedParameters.RadPressureAngle,
                    offsetOfBacklashMax);

            isoSizeDeviationsControl.BacklashJbnMiddle =
                IsoSizeDeviationsControl.CaluclateBacklashJbn(
                    estimatedParameters.Module,
                    estimatedParameters.RadPressureAngle,
                    offsetOfBacklashMid);

            isoSizeDeviationsControl.BacklashJbnMin =
                IsoSizeDeviationsControl.CaluclateBacklashJbn(
                    estimatedParameters.Module,
                    estimatedParameters.RadPressureAngle,
                    offsetOfBacklashMin);

            double backlashJbnUser =
                IsoSizeDeviationsControl.CaluclateBacklashJbn(
                    estimatedParameters.Module,
                    estimatedParameters.RadPressureAngle,
                    offsetOfBacklashUser);

            // Circumferential backlash jwt is derived from jbn using the meshing angle and the
            // base helix angle. CalculateBetaB is re-evaluated from the same estimatedParameters
            // for each of the four variants.
            isoSizeDeviationsControl.BacklashJwtMax =
                IsoSizeDeviationsControl.CaluclateBacklashJwt(
                    gearingBorders.GearingAngle,
                    SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters),
                    isoSizeDeviationsControl.BacklashJbnMax);

            isoSizeDeviationsControl.BacklashJwtMiddle =
                IsoSizeDeviationsControl.CaluclateBacklashJwt(
                    gearingBorders.GearingAngle,
                    SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters),
                    isoSizeDeviationsControl.BacklashJbnMiddle);

            isoSizeDeviationsControl.BacklashJwtMin =
                IsoSizeDeviationsControl.CaluclateBacklashJwt(
                    gearingBorders.GearingAngle,
                    SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters),
                    isoSizeDeviationsControl.BacklashJbnMin);

            double backlashJwt_User =
                IsoSizeDeviationsControl.CaluclateBacklashJwt(
                    gearingBorders.GearingAngle,
                    SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters),
                    backlashJbnUser);

            // Radial backlash jr is derived from jwt using the meshing angle alone, so the chain
            // jbn to jwt to jr must run in this order for each variant.
            isoSizeDeviationsControl.BacklashJrMax =
                IsoSizeDeviationsControl.CaluclateBacklashJr(
                    gearingBorders.GearingAngle,
                    isoSizeDeviationsControl.BacklashJwtMax);

            isoSizeDeviationsControl.BacklashJrMiddle =
                IsoSizeDeviationsControl.CaluclateBacklashJr(
                    gearingBorders.GearingAngle,
                    isoSizeDeviationsControl.BacklashJwtMiddle);

            isoSizeDeviationsControl.BacklashJrMin =
                IsoSizeDeviationsControl.CaluclateBacklashJr(
                    gearingBorders.GearingAngle,
                    isoSizeDeviationsControl.BacklashJwtMin);

            double backlashJr_User =
                IsoSizeDeviationsControl.CaluclateBacklashJr(
                    gearingBorders.GearingAngle,
                    backlashJwt_User);

            // On the first calculation in the DIN mode, the summary backlash reports the user
            // variant. In every other case it reports the minimum backlash values.
            if (isDin2345Standard && !_isSecondCalculation)
            {
                isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJbn = backlashJbnUser;
                isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJwt = backlashJwt_User;
                isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJr = backlashJr_User;
            }
            else
            {
                isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJbn = isoSizeDeviationsControl.BacklashJbnMin;
                isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJwt = isoSizeDeviationsControl.BacklashJwtMin;
                isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJr = isoSizeDeviationsControl.BacklashJrMin;
            }

            // Virtual offsets add the thickness-driven shift to the nominal offset. Max is paired
            // with the SbnMax shift and Min with the SbnMin shift, separately for pinion and gear.
            isoSizeDeviationsControl.VirtualOffsetMax.Pinion = typeModelData.OffsetFirstObj + offsetOfBacklashForSbnMaxPinion;
            isoSizeDeviationsControl.VirtualOffsetMin.Pinion = typeModelData.OffsetFirstObj + offsetOfBacklashForSbnMinPinion;
            isoSizeDeviationsControl.VirtualOffsetMax.Gear = typeModelData.OffsetSecondObj + offsetOfBacklashForSbnMaxGear;
            isoSizeDeviationsControl.VirtualOffsetMin.Gear = typeModelData.OffsetSecondObj + offsetOfBacklashForSbnMinGear;

            double measuredDiameterDyPinion;

            // Unlike the tolerance limits, a stored measuring diameter is used whenever its
            // UseValue flag is set. Neither the control standard nor _isSecondCalculation changes
            // this.
            if (Data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.UseValue)
            {
                measuredDiameterDyPinion = Data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.Value;
            }
            else
            {
                measuredDiameterDyPinion = isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.Value;
            }

            double measuredDiameterDyGear;

            if (Data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.UseValue)
            {
                measuredDiameterDyGear = Data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.Value;
            }
            else
            {
                measuredDiameterDyGear = isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.Value;
            }

            // The normal tooth thickness Syn is evaluated at the chosen measuring diameter dy. All
            // six calls share the lean angle, the pressure angle and its tangent. They differ only
            // in the wheel's pitch diameter, tooth count and offset.
            isoSizeDeviationsControl.ToothThicknessSynMax.Pinion =
                AdjustedToothThickness.NormalThickness(
                    estimatedParameters.RadToothLeaningAngle,
                    estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle,
                    diameters.PinionPitchDiameter,
                    typeModelData.PinionTeethNumber,
                    isoSizeDeviationsControl.VirtualOffsetMax.Pinion,
                    measuredDiameterDyPinion,
                    Data.Type,
                    AnalysisType.Pinion,
                    GeometricCalculationStandard.DinIso);

            // The minimum pinion Syn uses the minimum virtual offset at the same measuring
            // diameter as the maximum.
            isoSizeDeviationsControl.ToothThicknessSynMin.Pinion =
                AdjustedToothThickness.NormalThickness(
                    estimatedParameters.RadToothLeaningAngle,
                    estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle,
                    diameters.PinionPitchDiameter,
                    typeModelData.PinionTeethNumber,
                    isoSizeDeviationsControl.VirtualOffsetMin.Pinion,
                    measuredDiameterDyPinion,
                    Data.Type,
                    AnalysisType.Pinion,
                    GeometricCalculationStandard.DinIso);

            // The gear Syn limits use the gear pitch diameter, gear tooth count and gear virtual
            // offsets at the gear measuring diameter.
            isoSizeDeviationsControl.ToothThicknessSynMax.Gear =
                AdjustedToothThickness.NormalThickness(
                    estimatedParameters.RadToothLeaningAngle,
                    estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle,
                    diameters.GearPitchDiameter,
                    typeModelData.GearTeethNumber,
                    isoSizeDeviationsControl.VirtualOffsetMax.Gear,
                    measuredDiameterDyGear,
                    Data.Type,
                    AnalysisType.Gear,
                    GeometricCalculationStandard.DinIso);

            isoSizeDeviationsControl.ToothThicknessSynMin.Gear =
                AdjustedToothThickness.NormalThickness(
                    estimatedParameters.RadToothLeaningAngle,
                    estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle,
                    diameters.GearPitchDiameter,
                    typeModelData.GearTeethNumber,
                    isoSizeDeviationsControl.VirtualOffsetMin.Gear,
                    measuredDiameterDyGear,
                    Data.Type,
                    AnalysisType.Gear,
                    GeometricCalculationStandard.DinIso);

            // The nominal Syn uses the unmodified design offsets, so it reflects no
            // backlash-driven thickness change.
            isoSizeDeviationsControl.ToothThicknessSynNominal.Pinion =
                AdjustedToothThickness.NormalThickness(
                    estimatedParameters.RadToothLeaningAngle,
                    estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle,
                    diameters.PinionPitchDiameter,
                    typeModelData.PinionTeethNumber,
                    typeModelData.OffsetFirstObj,
                    measuredDiameterDyPinion,
                    Data.Type,
                    AnalysisType.Pinion,
                    GeometricCalculationStandard.DinIso);

            isoSizeDeviationsControl.ToothThicknessSynNominal.Gear =
                AdjustedToothThickness.NormalThickness(
                    estimatedParameters.RadToothLeaningAngle,
                    estimatedParameters.TanPressureAngle,
                    estimatedParameters.RadPressureAngle,
                    diameters.GearPitchDiameter,
                    typeModelData.GearTeethNumber,
                    typeModelData.OffsetSecondObj,
                    measuredDiameterDyGear,
                    Data.Type,
                    AnalysisType.Gear,
                    GeometricCalculationStandard.DinIso);

            // Copies the current backlash and Syn limits into IsoFirstCalculationBacklash. Only
            // the members listed here are copied, so the middle jwt and jr values are not part of
            // this copy.
            isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJbnMax = isoSizeDeviationsControl.BacklashJbnMax;
            isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJbnMiddle = isoSizeDeviationsControl.BacklashJbnMiddle;
            isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJbnMin = isoSizeDeviationsControl.BacklashJbnMin;
            isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJrMax = isoSizeDeviationsControl.BacklashJrMax;
            isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJrMin = isoSizeDeviationsControl.BacklashJrMin;
            isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJwtMax = isoSizeDeviationsControl.BacklashJwtMax;
            isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJwtMin = isoSizeDeviationsControl.BacklashJwtMin;
            isoSizeDeviationsControl.IsoFirstCalculationBacklash.ToothThicknessSynMax.Pinion = isoSizeDeviationsControl.ToothThicknessSynMax.Pinion;
            isoSizeDeviationsControl.IsoFirstCalculationBacklash.ToothThicknessSynMax.Gear = isoSizeDeviationsControl.ToothThicknessSynMax.Gear;
            isoSizeDeviationsControl.IsoFirstCalculationBacklash.ToothThicknessSynMin.Pinion = isoSizeDeviationsControl.ToothThicknessSynMin.Pinion;
            isoSizeDeviationsControl.IsoFirstCalculationBacklash.ToothThicknessSynMin.Gear = isoSizeDeviationsControl.ToothThicknessSynMin.Gear;

            return isoSizeDeviationsControl;
        }
        /// <summary>
        /// Расчет номинальных основных параметров
        /// </summary>
        /// <param name="estimatedParameters">Предварительные параметры</param>
        /// <param name="external_internalDiameters">Внешние/внутренние диаметры</param>
        /// <param name="gearingBorders">Границы зацепления</param>
        /// <param name="outParameters">Выходные параметры</param>
        private NominalGeneralParameters Calculate(
           EstimatedParameters estimatedParameters,
           Diameters diameters,
           ExternalInternalDiameters external_internalDiameters,
           ToothParameters toothParameters,
           GearingBorders gearingBorders,
           OutParameters outParameters)
        {
            // Collects nominal values without further calculation, except in three places. The
            // centre distance is made non-negative, the meshing angle is divided by KoefPi, and
            // EpsilonBeta is the general overlap minus the section overlap. For example, a general
            // overlap of 2.6 and a section overlap of 1.6 give EpsilonBeta = 1.0.
            return new NominalGeneralParameters
            {
                BasicDiameter =
                    {
                        Pinion = diameters.PinionBasicDiameter,
                        Gear = diameters.GearBasicDiameter
                    },
                CentralDistance = Math.Abs(gearingBorders.CentralDistance),
                DaDiameter =
                    {
                        Pinion = external_internalDiameters.Da1,
                        Gear = external_internalDiameters.Da2
                    },
                DfDiameter =
                    {
                        Pinion = external_internalDiameters.Df1,
                        Gear = external_internalDiameters.Df2
                    },
                EpsilonAlfa = outParameters.SectionOverlap,
                EpsilonGamma = outParameters.GeneralOverlap,
                EpsilonBeta = (outParameters.GeneralOverlap - outParameters.SectionOverlap),
                GearingAngle = gearingBorders.GearingAngle / KoefPi,
                NormalPitch = estimatedParameters.NormalPitch,
                NormalPitchToothThickness =
                    {
                        Pinion = toothParameters.NormalPithThicknessPinion,
                        Gear = toothParameters.NormalPithThicknessGear
                    },
                PitchDiameter =
                    {
                        Pinion = diameters.PinionPitchDiameter,
                        Gear = diameters.GearPitchDiameter
                    },
                TransversePitch = estimatedParameters.TransversePitch,
                TransversePitchToothThickness =
                    {
                        Pinion = toothParameters.TransversePitсhThicknessPinion,
                        Gear = toothParameters.TransversePitсhThicknessGear
                    },
                WorkDiameter =
                    {
                        Pinion = gearingBorders.PinionWorkingDiameter,
                        Gear = gearingBorders.GearWorkingDiameter
                    }
            };
        }

        /// <summary>
        /// расчет параметров цилиндрической информации
        /// </summary>
        /// <param name="estimatedParameters">Предварительные параметры</param>
        /// <param name="typeModelData">Данные типового макета</param>
        private CylindricalInformationParameters CylindricalInformationParametersCalc(
            EstimatedParameters estimatedParameters,
            TypeModelData typeModelData)
        {
            // Only ToothLeaningAngleForTip is set on the returned object.
            CylindricalInformationParameters cylindricalInformationParameters = new CylindricalInformationParameters();
            // d is the sign applied to the pinion tooth count: +1 by default and −1 when Data.Type
            // is Internal. The sum therefore becomes a difference of tooth counts for that type.
            double d;
            d = 1;

            if (Data.Type == Type.Internal)
            {
                d = -1;
            }

            // The angle is the arccosine of module·(z2 + d·z1) / (2·centre distance), divided by
            // KoefPi. For example, module 2, z2 = 40, z1 = 20 and centre distance 62 give 60 / 62
            // ≈ 0.9677, and arccosine ≈ 0.2551 rad before scaling. If the ratio exceeds 1 in
            // magnitude, Math.Acos returns NaN.
            cylindricalInformationParameters.ToothLeaningAngleForTip =
                Math.Acos(0.5 * estimatedParameters.Module * (typeModelData.GearTeethNumber + d * typeModelData.PinionTeethNumber) / typeModelData.CenterDistance) / KoefPi;

            return cylindricalInformationParameters;
        }

        /// <summary>
        /// Расчет состава обозначения в соответствии с требованиями ГОСТ
        /// </summary>
        /// <param name="typeModelData">Данные типового макета</param>
        /// <param name="external_internalDiameters">Внешние/внутренние диаметры</param>
        /// <param name="gearsChamfers">Фаски зубчатых колес</param>
        private GostSymbolDrawing CalculateGostSymbolDrawing(TypeModelData typeModelData, ExternalInternalDiameters external_internalDiameters, GearsChamfers gearsChamfers)
        {
            // Fills the GOST drawing data from chamfers, working depths and tip and root
            // diameters.
            GostSymbolDrawing gostSymbolDrawing = new GostSymbolDrawing();

            // When chamfers are enabled, all eight offsets (first and second, left and right side,
            // pinion and gear) are stored as absolute values. When chamfers are disabled, every
            // offset is zero, whatever gearsChamfers holds.
            if (Data.ChamferParameters.Enabled)
            {
                gostSymbolDrawing.ChamferOffset1.Pinion = Math.Abs(gearsChamfers.Pinion.ChamferOffsetFirst);
                gostSymbolDrawing.ChamferOffset2.Pinion = Math.Abs(gearsChamfers.Pinion.ChamferOffsetSecond);
                gostSymbolDrawing.ChamferOffset1.Gear = Math.Abs(gearsChamfers.Gear.ChamferOffsetFirst);
                gostSymbolDrawing.ChamferOffset2.Gear = Math.Abs(gearsChamfers.Gear.ChamferOffsetSecond);
                gostSymbolDrawing.ChamferOffsetRight1.Pinion = Math.Abs(gearsChamfers.PinionRight.ChamferOffsetFirst);
                gostSymbolDrawing.ChamferOffsetRight2.Pinion = Math.Abs(gearsChamfers.PinionRight.ChamferOffsetSecond);
                gostSymbolDrawing.ChamferOffsetRight1.Gear = Math.Abs(gearsChamfers.GearRight.ChamferOffsetFirst);
                gostSymbolDrawing.ChamferOffsetRight2.Gear = Math.Abs(gearsChamfers.GearRight.ChamferOffsetSecond);
            }
            else
            {
                gostSymbolDrawing.ChamferOffset1.Pinion = 0;
                gostSymbolDrawing.ChamferOffset2.Pinion = 0;
                gostSymbolDrawing.ChamferOffset1.Gear = 0;
                gostSymbolDrawing.ChamferOffset2.Gear = 0;
                gostSymbolDrawing.ChamferOffsetRight1.Pinion = 0;
                gostSymbolDrawing.ChamferOffsetRight2.Pinion = 0;
                gostSymbolDrawing.ChamferOffsetRight1.Gear = 0;
                gostSymbolDrawing.ChamferOffsetRight2.Gear = 0;
            }

            // Depths are copied unchanged. The radii are half of the tip diameters Da and root
            // diameters Df. For example, Da1 = 48 gives HalfDa.Pinion = 24.
            gostSymbolDrawing.Depth.Pinion = typeModelData.WorkPinionDepth;
            gostSymbolDrawing.Depth.Gear = typeModelData.WorkGearDepth;
            gostSymbolDrawing.HalfDa.Pinion = external_internalDiameters.Da1 / 2;
            gostSymbolDrawing.HalfDa.Gear = external_internalDiameters.Da2 / 2;
            gostSymbolDrawing.HalfDf.Pinion = external_internalDiameters.Df1 / 2;
            gostSymbolDrawing.HalfDf.Gear = external_internalDiameters.Df2 / 2;
            return gostSymbolDrawing;
        }
    }
}
