/*
 * Collects standardized control parameters for a pinion and gear pair and turns them into checked
 * results. CalculateParam reads the prepared GearData and the dialog's operating characteristics.
 * It calls each calculator once for the pinion and once for the gear, and parks every intermediate
 * number on a throwaway StandardParametersGost instance. MapToAnalysisData then pairs each value
 * with a bound taken from another stored value or from a constant, choosing the bound side and
 * comparison by data.Type, and returns a GostStanardizedAnalysisData. The mapping must run after
 * all properties are filled, and it also writes the two roller angles into
 * GeometricAnalysisResultsCache.Instance.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Serves as a mutable bag of doubles. CalculateParam creates one instance per call, fills it
    /// and hands it to MapToAnalysisData, which reads it without changing it.
    /// </summary>
    internal class StandardParametersGost
    {
        public DialogData Data { get; private set; }
        /// <summary>
        /// Рассчитывает стандартизованные параметры эвольвентного зубчатого венца в соответствии с ГОСТ 16532-70
        /// </summary>
        /// <param name="data"></param>
        /// <param name="gearData"></param>
        public static GostStanardizedAnalysisData CalculateParam(DialogData data, GearData gearData)
        {
            //Делаем аналоги переменных из переменных класса Gear, для того чтобы сохранить вид расчетных формул
            EstimatedParameters estimatedParameters = gearData.EstimatedParameters;
            // Short local aliases for the parts of gearData, so that each calculator call below
            // stays on one line.
            TypeModelData typeModelData = gearData.TypeModelData;
            Diameters diameters = gearData.Diameters;
            ExternalInternalDiameters externalInternalDiameters = gearData.ExternalInternalDiameters;
            GearingBorders gearingBorders = gearData.GearingBorders;
            // A fresh scratch instance is filled property by property below; the static method
            // keeps no other state between calls.
            StandardParametersGost standardParametersGost = new StandardParametersGost();
            // GeneralFormula makes AngleAlfaDefine.CalculateAngle use acos(basicDiameter / Dy), so
            // every tip diameter passed on must be at least the matching basic diameter or the
            // angle becomes NaN.
            TypeFormula variant = TypeFormula.GeneralFormula;
            // The UseValue flags and values let the user fix the number of teeth spanned by the
            // general normal, separately for pinion and gear.
            bool zUser1 = data.OperatingCharacteristics.StandardizedControlParameters.PinionNumberOfTeethInGeneralNormal.UseValue;
            bool zUser2 = data.OperatingCharacteristics.StandardizedControlParameters.GearNumberOfTeethInGeneralNormal.UseValue;
            int z1 = data.OperatingCharacteristics.StandardizedControlParameters.PinionNumberOfTeethInGeneralNormal.Value;
            int z2 = data.OperatingCharacteristics.StandardizedControlParameters.GearNumberOfTeethInGeneralNormal.Value;
            // Pinion calls pair OffsetFirstObj with pinion diameters, and gear calls pair
            // OffsetSecondObj with gear diameters. The AnalysisType argument flips signs inside
            // the chord helpers for an internal gear.
            standardParametersGost.CurvatureRadiusAtPointsDefiningChordPinion = CurvatureRadiusAtPointsDefiningChord.Calculate(data, AnalysisType.Pinion, estimatedParameters, typeModelData.OffsetFirstObj, diameters.PinionBasicDiameter);
            standardParametersGost.CurvatureRadiusAtPointsDefiningChordGear = CurvatureRadiusAtPointsDefiningChord.Calculate(data, AnalysisType.Gear, estimatedParameters, typeModelData.OffsetSecondObj, diameters.GearBasicDiameter);
            standardParametersGost.LengthChordPinion = CurvatureRadiusAtPointsDefiningChord.CalculateConstantChord(data, AnalysisType.Pinion, estimatedParameters, typeModelData.OffsetFirstObj);
            standardParametersGost.LengthChordGear = CurvatureRadiusAtPointsDefiningChord.CalculateConstantChord(data, AnalysisType.Gear, estimatedParameters, typeModelData.OffsetSecondObj);
            // Chord height takes the wheel's own tip diameter (Da1 or Da2) and pitch diameter.
            standardParametersGost.HeightChordPinion = CurvatureRadiusAtPointsDefiningChord.CalculateHeightChord(data, AnalysisType.Pinion, estimatedParameters, typeModelData.OffsetFirstObj, externalInternalDiameters.Da1, diameters.PinionPitchDiameter);
            standardParametersGost.HeightChordGear = CurvatureRadiusAtPointsDefiningChord.CalculateHeightChord(data, AnalysisType.Gear, estimatedParameters, typeModelData.OffsetSecondObj, externalInternalDiameters.Da2, diameters.GearPitchDiameter);
            // The pinion's bottom-point radius is computed from the gear's pitch diameter, basic
            // diameter and Da2, and the gear's from the pinion's. These radii later act as limits
            // for several checks in MapToAnalysisData.
            standardParametersGost.CurvatureRadiusAtBottomPointsPinion = CurvatureRadiusAtBottomPoints.Calculate(data, AnalysisType.Pinion, estimatedParameters, typeModelData, diameters.GearPitchDiameter, diameters.GearBasicDiameter, externalInternalDiameters.Da2, variant);
            standardParametersGost.CurvatureRadiusAtBottomPointsGear = CurvatureRadiusAtBottomPoints.Calculate(data, AnalysisType.Gear, estimatedParameters, typeModelData, diameters.PinionPitchDiameter, diameters.PinionBasicDiameter, externalInternalDiameters.Da1, variant);
            // When zUser1 or zUser2 is set, the user's span count feeds the length.
            standardParametersGost.GeneralNormalLengthPinion = GeneralNormalLength.Calculate(estimatedParameters, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, zUser1, z1);
            standardParametersGost.GeneralNormalLengthGear = GeneralNormalLength.Calculate(estimatedParameters, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, zUser2, z2);
            // The limit is workDepth / sin(βb). With a zero tooth leaning angle βb is 0, so a
            // positive work depth gives positive infinity and the Less check on the general normal
            // length always passes.
            standardParametersGost.LimitNormalLengthPinion = LimitNormalLength.Calculate(estimatedParameters, typeModelData.WorkPinionDepth);
            standardParametersGost.LimitNormalLengthGear = LimitNormalLength.Calculate(estimatedParameters, typeModelData.WorkGearDepth);
            // These counts always come from CalculateNumberTeeth, even when zUser1 or zUser2 made
            // the length above use the user's value.
            standardParametersGost.NumberTeethInGeneralNormalPinion = GeneralNormalLength.CalculateNumberTeeth(estimatedParameters, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj);
            standardParametersGost.NumberTeethInGeneralNormalGear = GeneralNormalLength.CalculateNumberTeeth(estimatedParameters, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj);
            standardParametersGost.CurvatureRadiusAtPointsDefiningNormalPinion = CurvatureRadiusAtPointsDefiningNormal.Calculate(data, estimatedParameters, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, zUser1, z1);
            standardParametersGost.CurvatureRadiusAtPointsDefiningNormalGear = CurvatureRadiusAtPointsDefiningNormal.Calculate(data, estimatedParameters, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, zUser2, z2);
            // Top-point radii use each wheel's own diameters and later serve as upper bounds, or
            // for an internal gear as a lower bound.
            standardParametersGost.CurvatureRadiusAtTopPointsPinion = CurvatureRadiusAtTopPoints.Calculate(estimatedParameters, diameters.PinionPitchDiameter, externalInternalDiameters.Da1, diameters.PinionBasicDiameter, variant);
            standardParametersGost.CurvatureRadiusAtTopPointsGear = CurvatureRadiusAtTopPoints.Calculate(estimatedParameters, diameters.GearPitchDiameter, externalInternalDiameters.Da2, diameters.GearBasicDiameter, variant);
            // The same measuring roller diameter per wheel feeds the contact radius, DimensionM,
            // LimitDa and LimitDf calls and is stored as SizeD.
            standardParametersGost.CurvatureRadiusAtContactPointsPinion = CurvatureRadiusAtContactPoints.Calculate(data, AnalysisType.Pinion, estimatedParameters, diameters.PinionBasicDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, (double)data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter);
            standardParametersGost.CurvatureRadiusAtContactPointsGear = CurvatureRadiusAtContactPoints.Calculate(data, AnalysisType.Gear, estimatedParameters, diameters.GearBasicDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, (double)data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter);
            standardParametersGost.DimensionMPinion = DimensionM.Calculate(data, AnalysisType.Pinion, estimatedParameters, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, (double)data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter);
            standardParametersGost.DimensionMGear = DimensionM.Calculate(data, AnalysisType.Gear, estimatedParameters, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, (double)data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter);
            standardParametersGost.SizeDPinion = (double)data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter;
            standardParametersGost.SizeDGear = (double)data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter;
            // Reads SizeDPinion and SizeDGear, so the two assignments above must stay before this
            // call.
            standardParametersGost.AngleAlfaDPinion = CurvatureRadiusAtContactPoints.CalculateAngleD(data, AnalysisType.Pinion, estimatedParameters, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, standardParametersGost.SizeDPinion);
            standardParametersGost.AngleAlfaDGear = CurvatureRadiusAtContactPoints.CalculateAngleD(data, AnalysisType.Gear, estimatedParameters, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, standardParametersGost.SizeDGear);
            // Tip and root diameters are copied unchanged so that the mapping can compare them
            // with LimitDa and LimitDf.
            standardParametersGost.DaPinion = externalInternalDiameters.Da1;
            standardParametersGost.DaGear = externalInternalDiameters.Da2;
            standardParametersGost.DfPinion = externalInternalDiameters.Df1;
            standardParametersGost.DfGear = externalInternalDiameters.Df2;
            standardParametersGost.LimitDaPinion = LimitDa.Calculate(data, AnalysisType.Pinion, estimatedParameters, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, (double)data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter);
            standardParametersGost.LimitDaGear = LimitDa.Calculate(data, AnalysisType.Gear, estimatedParameters, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, (double)data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter);
            standardParametersGost.LimitDfPinion = LimitDf.Calculate(data, AnalysisType.Pinion, estimatedParameters, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, (double)data.OperatingCharacteristics.StandardizedControlParameters.PinionMeasuringRollerDiameter);
            standardParametersGost.LimitDfGear = LimitDf.Calculate(data, AnalysisType.Gear, estimatedParameters, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, (double)data.OperatingCharacteristics.StandardizedControlParameters.GearMeasuringRollerDiameter);
            standardParametersGost.OffsetPinion = typeModelData.OffsetFirstObj;
            standardParametersGost.OffsetGear = typeModelData.OffsetSecondObj;
            // Minimum offsets depend only on the tooth count and estimated parameters; they become
            // lower bounds for the offset checks.
            standardParametersGost.MinimumOffsetPinion = MinimumOffset.Minimum(estimatedParameters, typeModelData.PinionTeethNumber);
            standardParametersGost.MinimumOffsetGear = MinimumOffset.Minimum(estimatedParameters, typeModelData.GearTeethNumber);
            // The literal 0 is passed for the pinion result and 1 for the gear result, where the
            // other calls pass an AnalysisType.
            standardParametersGost.CurvatureRadiusAtBoundaryPointsPinion = CurvatureRadiusAtBoundaryPoints.Calculate(data, 0, estimatedParameters, diameters.PinionPitchDiameter, typeModelData.OffsetFirstObj);
            standardParametersGost.CurvatureRadiusAtBoundaryPointsGear = CurvatureRadiusAtBoundaryPoints.Calculate(data, 1, estimatedParameters, diameters.GearPitchDiameter, typeModelData.OffsetSecondObj);
            // The end overlap coefficient and the general coefficient below receive the same
            // variant, type and geometry arguments.
            standardParametersGost.EndOverlapCoefficient = OverlapCoefficient.EpsolonAlfa(variant, data.Type, estimatedParameters, typeModelData, diameters, externalInternalDiameters, gearingBorders);

            // The required end overlap is 1.2 when the tooth leaning angle is exactly 0 and 1
            // otherwise; MapToAnalysisData uses it as a GreaterOrEqual bound.
            if (estimatedParameters.RadToothLeaningAngle == 0)
                standardParametersGost.LimitEndOverlapCoefficient = 1.2;
            else
                standardParametersGost.LimitEndOverlapCoefficient = 1;

            standardParametersGost.AxialOverlapCoefficient = OverlapCoefficient.EpsilonBeta(estimatedParameters, typeModelData);
            standardParametersGost.GenerallOverlapCoefficient = OverlapCoefficient.EpsolonGamma(variant, data.Type, estimatedParameters, typeModelData, diameters, externalInternalDiameters, gearingBorders);
            standardParametersGost.NormalThicknessTopToothPinion = NormalThicknessTopTooth.Calculate(data, 0, estimatedParameters, diameters.PinionPitchDiameter, externalInternalDiameters.Da1, typeModelData.OffsetFirstObj, typeModelData.PinionTeethNumber, diameters.PinionBasicDiameter, variant);
            standardParametersGost.NormalThicknessTopToothGear = NormalThicknessTopTooth.Calculate(data, 1, estimatedParameters, diameters.GearPitchDiameter, externalInternalDiameters.Da2, typeModelData.OffsetSecondObj, typeModelData.GearTeethNumber, diameters.GearBasicDiameter, variant);
            // The two thickness limits are 0.3·Module and 0.4·Module. The mapping uses their mean,
            // so a module of 2 gives 0.6 and 0.8, and a bound of 0.7.
            standardParametersGost.LimitNormalThicknessTopTooth1 = 0.3 * estimatedParameters.Module;
            standardParametersGost.LimitNormalThicknessTopTooth2 = 0.4 * estimatedParameters.Module;
            // Law-of-cosines angle from the two tip diameters and the centre distance; the
            // argument must lie in [−1, 1] or Math.Acos returns NaN. Example: Da2 = 130, Da1 = 50,
            // CenterDistance = 40 gives (16900 − 2500 − 6400) / 8000 = 1, so inv1 = 0.
            double inv1 = Math.Acos((Math.Pow(standardParametersGost.DaGear, 2) - Math.Pow(standardParametersGost.DaPinion, 2) - 4 * Math.Pow(typeModelData.CenterDistance, 2)) / (4 * typeModelData.CenterDistance * standardParametersGost.DaPinion));
            // Combines the involutes of the tip angles of both wheels and of GearingAngle,
            // weighted by the tooth-number ratio. The tip angles come from the same CalculateAngle
            // call used for bottom-point radii.
            double inv2 = typeModelData.PinionTeethNumber / typeModelData.GearTeethNumber * Inv.
                CalculateInv(AngleAlfaDefine.CalculateAngle(estimatedParameters, diameters.PinionPitchDiameter,
                standardParametersGost.DaPinion, diameters.PinionBasicDiameter, variant))
                - Inv.CalculateInv(AngleAlfaDefine.CalculateAngle(estimatedParameters, diameters.GearPitchDiameter,
                standardParametersGost.DaGear, diameters.GearBasicDiameter, variant)) + (1 - typeModelData.PinionTeethNumber / typeModelData.GearTeethNumber) * Inv.CalculateInv(typeModelData.GearingAngle);
            // With inv1 = 0, as in the example above, the first two terms vanish and the parameter
            // equals inv2. The value is computed for every type, but only an internal pair reports
            // it with a bound.
            standardParametersGost.IneteferentionParameter = typeModelData.PinionTeethNumber * inv1 / typeModelData.GearTeethNumber - Math.Asin(standardParametersGost.DaPinion * Math.Sin(inv1) / standardParametersGost.DaGear) + inv2;

            // All properties are filled by this point, which the mapping requires because its
            // limits are other properties.
            return MapToAnalysisData(data, standardParametersGost);
        }

        /// <summary>
        /// Преобразующий метод - из структуры параметров в структуру Analysis Data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="standardParametersGost"></param>
        /// <returns></returns>
        public static GostStanardizedAnalysisData MapToAnalysisData(DialogData data, StandardParametersGost standardParametersGost)
        {
            // Each StandardizedParameter built below sets either LowerLimit or UpperLimit, plus
            // the LimitCondition for that side. Entries with no limit set carry only Value.
            GostStanardizedAnalysisData gostStanardizedAnalysisData = new GostStanardizedAnalysisData();

            gostStanardizedAnalysisData.CurvatureRadiusAtPointsDefiningChord.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtPointsDefiningChordPinion,
                LowerLimit = standardParametersGost.CurvatureRadiusAtBottomPointsPinion,
                LimitCondition = LimitCondition.Greater
            };

            // In this and later type branches, a data.Type that is neither External nor Internal
            // leaves the Gear entry unassigned here.
            if (data.Type == Type.External)
            {
                gostStanardizedAnalysisData.CurvatureRadiusAtPointsDefiningChord.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningChordGear,
                    LowerLimit = standardParametersGost.CurvatureRadiusAtBottomPointsGear,
                    LimitCondition = LimitCondition.Greater
                };
            }
            else if (data.Type == Type.Internal)
            {
                // For an internal gear, the gear's bottom-point radius becomes an upper bound with
                // Less, instead of a lower bound with Greater.
                gostStanardizedAnalysisData.CurvatureRadiusAtPointsDefiningChord.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningChordGear,
                    UpperLimit = standardParametersGost.CurvatureRadiusAtBottomPointsGear,
                    LimitCondition = LimitCondition.Less
                };
            }

            // The radius at the points defining the normal is checked twice per wheel: below the
            // top-point radius and above the bottom-point radius.
            gostStanardizedAnalysisData.CurvatureRadiusAtPointsDefiningNormalForUpperLimit.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalPinion,
                UpperLimit = standardParametersGost.CurvatureRadiusAtTopPointsPinion,
                LimitCondition = LimitCondition.Less
            };

            gostStanardizedAnalysisData.CurvatureRadiusAtPointsDefiningNormalForLowerLimit.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalPinion,
                LowerLimit = standardParametersGost.CurvatureRadiusAtBottomPointsPinion,
                LimitCondition = LimitCondition.Greater
            };
            

            if (data.Type == Type.External)
            {
                gostStanardizedAnalysisData.CurvatureRadiusAtPointsDefiningNormalForUpperLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalGear,
                    UpperLimit = standardParametersGost.CurvatureRadiusAtTopPointsGear,
                    LimitCondition = LimitCondition.Less
                };

                gostStanardizedAnalysisData.CurvatureRadiusAtPointsDefiningNormalForLowerLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalGear,
                    LowerLimit = standardParametersGost.CurvatureRadiusAtBottomPointsGear,
                    LimitCondition = LimitCondition.Greater
                };
            }
            else if (data.Type == Type.Internal)
            {
                // For an internal gear the two bounds swap sources: the bottom-point radius caps
                // the value from above, and the top-point radius bounds it from below.
                gostStanardizedAnalysisData.CurvatureRadiusAtPointsDefiningNormalForUpperLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalGear,
                    UpperLimit = standardParametersGost.CurvatureRadiusAtBottomPointsGear,
                    LimitCondition = LimitCondition.Less
                };

                gostStanardizedAnalysisData.CurvatureRadiusAtPointsDefiningNormalForLowerLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtPointsDefiningNormalGear,
                    LowerLimit = standardParametersGost.CurvatureRadiusAtTopPointsGear,
                    LimitCondition = LimitCondition.Greater
                };
            }

            // The upper limit is workDepth / sin(βb), which is infinite for a zero leaning angle,
            // as noted where it is computed.
            gostStanardizedAnalysisData.GeneralNormalLength.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.GeneralNormalLengthPinion,
                UpperLimit = standardParametersGost.LimitNormalLengthPinion,
                LimitCondition = LimitCondition.Less
            };
            
            gostStanardizedAnalysisData.GeneralNormalLength.Gear = new StandardizedParameter
            {
                Value = standardParametersGost.GeneralNormalLengthGear,
                UpperLimit = standardParametersGost.LimitNormalLengthGear,
                LimitCondition = LimitCondition.Less
            };

            gostStanardizedAnalysisData.CurvatureRadiusAtContactPointsForUpperLimit.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtContactPointsPinion,
                UpperLimit = standardParametersGost.CurvatureRadiusAtTopPointsPinion,
                LimitCondition = LimitCondition.Less
            };

            // For an internal pair the gear's contact-point radius is capped by its bottom-point
            // radius; otherwise it is capped by its top-point radius.
            gostStanardizedAnalysisData.CurvatureRadiusAtContactPointsForUpperLimit.Gear = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtContactPointsGear,
                UpperLimit = data.Type == Type.Internal ? standardParametersGost.CurvatureRadiusAtBottomPointsGear : standardParametersGost.CurvatureRadiusAtTopPointsGear,
                LimitCondition = LimitCondition.Less
            };

            // An external pair only requires contact-point radii of at least 0, while an internal
            // pair uses the bottom-point radius for the pinion and the top-point radius for the
            // gear as strict lower bounds.
            if (data.Type == Type.External)
            {
                gostStanardizedAnalysisData.CurvatureRadiusAtContactPointsForLowerLimit.Pinion = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtContactPointsPinion,
                    LowerLimit = 0,
                    LimitCondition = LimitCondition.GreaterOrEqual
                };

                gostStanardizedAnalysisData.CurvatureRadiusAtContactPointsForLowerLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtContactPointsGear,
                    LowerLimit = 0,
                    LimitCondition = LimitCondition.GreaterOrEqual
                };
            }
            else if (data.Type == Type.Internal)
            {
                gostStanardizedAnalysisData.CurvatureRadiusAtContactPointsForLowerLimit.Pinion = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtContactPointsPinion,
                    LowerLimit = standardParametersGost.CurvatureRadiusAtBottomPointsPinion,
                    LimitCondition = LimitCondition.Greater
                };

                gostStanardizedAnalysisData.CurvatureRadiusAtContactPointsForLowerLimit.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.CurvatureRadiusAtContactPointsGear,
                    LowerLimit = standardParametersGost.CurvatureRadiusAtTopPointsGear,
                    LimitCondition = LimitCondition.Greater
                };
            }

            // The pinion tip diameter must stay below LimitDaPinion for either pair type.
            gostStanardizedAnalysisData.TopDiameter.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.DaPinion,
                UpperLimit = standardParametersGost.LimitDaPinion,
                LimitCondition = LimitCondition.Less
            };

            if (data.Type == Type.External)
            {
                gostStanardizedAnalysisData.TopDiameter.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.DaGear,
                    UpperLimit = standardParametersGost.LimitDaGear,
                    LimitCondition = LimitCondition.Less
                };
            }
            else if (data.Type == Type.Internal)
            {
                // For an internal gear, Da and Df are checked from below against LimitDa and
                // LimitDf, instead of from above as for the external case.
                gostStanardizedAnalysisData.TopDiameter.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.DaGear,
                    LowerLimit = standardParametersGost.LimitDaGear,
                    LimitCondition = LimitCondition.Greater
                };
            }

            gostStanardizedAnalysisData.BottomDiameter.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.DfPinion,
                UpperLimit = standardParametersGost.LimitDfPinion,
                LimitCondition = LimitCondition.Less
            };

            if (data.Type == Type.External)
            {
                gostStanardizedAnalysisData.BottomDiameter.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.DfGear,
                    UpperLimit = standardParametersGost.LimitDfGear,
                    LimitCondition = LimitCondition.Less
                };
            }
            else if (data.Type == Type.Internal)
            {
                gostStanardizedAnalysisData.BottomDiameter.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.DfGear,
                    LowerLimit = standardParametersGost.LimitDfGear,
                    LimitCondition = LimitCondition.Greater
                };
            }

            // The pinion offset must strictly exceed the minimum offset for its tooth count.
            gostStanardizedAnalysisData.Offset.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.OffsetPinion,
                LowerLimit = standardParametersGost.MinimumOffsetPinion,
                LimitCondition = LimitCondition.Greater
            };

            if (data.Type == Type.External)
            {
                gostStanardizedAnalysisData.Offset.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.OffsetGear,
                    LowerLimit = standardParametersGost.MinimumOffsetGear,
                    LimitCondition = LimitCondition.Greater
                };
            }
            else if (data.Type == Type.Internal)
            {
                // An internal gear's offset is reported with no limit and no condition.
                gostStanardizedAnalysisData.Offset.Gear = new StandardizedParameter
                {
                    Value = standardParametersGost.OffsetGear
                };
            }

            // Boundary-point radii must not exceed the bottom-point radii of the same wheel, for
            // both pair types.
            gostStanardizedAnalysisData.CurvatureRadiusAtBoundaryPoints.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtBoundaryPointsPinion,
                UpperLimit = standardParametersGost.CurvatureRadiusAtBottomPointsPinion,
                LimitCondition = LimitCondition.LessOrEqual
            };

            gostStanardizedAnalysisData.CurvatureRadiusAtBoundaryPoints.Gear = new StandardizedParameter
            {
                Value = standardParametersGost.CurvatureRadiusAtBoundaryPointsGear,
                UpperLimit = standardParametersGost.CurvatureRadiusAtBottomPointsGear,
                LimitCondition = LimitCondition.LessOrEqual
            };

            // Both wheels share the same thickness bound, the mean of 0.3·Module and 0.4·Module,
            // that is 0.35·Module.
            gostStanardizedAnalysisData.NormalThicknessTop.Pinion = new StandardizedParameter
            {
                Value = standardParametersGost.NormalThicknessTopToothPinion,
                LowerLimit = (standardParametersGost.LimitNormalThicknessTopTooth1 + standardParametersGost.LimitNormalThicknessTopTooth2) / 2,
                LimitCondition = LimitCondition.GreaterOrEqual
            };

            gostStanardizedAnalysisData.NormalThicknessTop.Gear = new StandardizedParameter
            {
                Value = standardParametersGost.NormalThicknessTopToothGear,
                LowerLimit = (standardParametersGost.LimitNormalThicknessTopTooth1 + standardParametersGost.LimitNormalThicknessTopTooth2) / 2,
                LimitCondition = LimitCondition.GreaterOrEqual
            };

            // An external pair reports a fixed 0 without limits. Only an internal pair carries the
            // computed parameter, required to be at least 0.
            if (data.Type == Type.External)
            {
                gostStanardizedAnalysisData.IneteferentionParameter = new StandardizedParameter
                {
                    Value = 0
                };
            }
            else if (data.Type == Type.Internal)
            {
                gostStanardizedAnalysisData.IneteferentionParameter = new StandardizedParameter
                {
                    Value = standardParametersGost.IneteferentionParameter,
                    LowerLimit = 0,
                    LimitCondition = LimitCondition.GreaterOrEqual
                };
            }

            // The lower bound is 1.2 for a zero RadToothLeaningAngle and 1 otherwise, as set in
            // CalculateParam.
            gostStanardizedAnalysisData.EndOverlapCoefficient = new StandardizedParameter
            {
                Value = standardParametersGost.EndOverlapCoefficient,
                LowerLimit = standardParametersGost.LimitEndOverlapCoefficient,
                LimitCondition = LimitCondition.GreaterOrEqual
            };

            // This branch tests the dialog's ToothLeaningAngle, while the end-overlap limit tests
            // EstimatedParameters.RadToothLeaningAngle. A zero angle demands an axial coefficient
            // of at least 0, and any other angle demands at least 1.
            if (data.ToothLeaningAngle == 0)
            {
                gostStanardizedAnalysisData.AxialOverlapCoefficient = new StandardizedParameter
                {
                    Value = standardParametersGost.AxialOverlapCoefficient,
                    LowerLimit = 0,
                    LimitCondition = LimitCondition.GreaterOrEqual
                };
            }
            else if (data.ToothLeaningAngle != 0)
            {
                gostStanardizedAnalysisData.AxialOverlapCoefficient = new StandardizedParameter
                {
                    Value = standardParametersGost.AxialOverlapCoefficient,
                    LowerLimit = 1,
                    LimitCondition = LimitCondition.GreaterOrEqual
                };
            }

            // From here on, values are copied as plain numbers with no limit checks.
            gostStanardizedAnalysisData.LengthChord.Pinion = standardParametersGost.LengthChordPinion;
            gostStanardizedAnalysisData.LengthChord.Gear = standardParametersGost.LengthChordGear;

            gostStanardizedAnalysisData.HeightChord.Pinion = standardParametersGost.HeightChordPinion;
            gostStanardizedAnalysisData.HeightChord.Gear = standardParametersGost.HeightChordGear;

            gostStanardizedAnalysisData.SizeD.Pinion = standardParametersGost.SizeDPinion;
            gostStanardizedAnalysisData.SizeD.Gear = standardParametersGost.SizeDGear;

            gostStanardizedAnalysisData.DimensionM.Pinion = standardParametersGost.DimensionMPinion;
            gostStanardizedAnalysisData.DimensionM.Gear = standardParametersGost.DimensionMGear;

            gostStanardizedAnalysisData.NumberTeethInGeneralNormal.Pinion = standardParametersGost.NumberTeethInGeneralNormalPinion;
            gostStanardizedAnalysisData.NumberTeethInGeneralNormal.Gear = standardParametersGost.NumberTeethInGeneralNormalGear;

            gostStanardizedAnalysisData.GenerallOverlapCoefficient = standardParametersGost.GenerallOverlapCoefficient;

            // The bottom-point radii are also exposed on their own, besides their use as limits
            // above.
            gostStanardizedAnalysisData.CurvatureRadiusAtBottomPoint.Pinion = standardParametersGost.CurvatureRadiusAtBottomPointsPinion;
            gostStanardizedAnalysisData.CurvatureRadiusAtBottomPoint.Gear = standardParametersGost.CurvatureRadiusAtBottomPointsGear;

            // A side effect on a shared singleton: every call overwrites the cached roller angles
            // with the latest pinion and gear values.
            GeometricAnalysisResultsCache.Instance.AngleAlfaDPinion = standardParametersGost.AngleAlfaDPinion;
            GeometricAnalysisResultsCache.Instance.AngleAlfaDGear = standardParametersGost.AngleAlfaDGear;

            return gostStanardizedAnalysisData;
        }
        /// <summary>
        /// One property per computed quantity and wheel; CalculateParam sets each one exactly once.
        /// </summary>
        public double CurvatureRadiusAtPointsDefiningChordPinion { get; set; }
        public double CurvatureRadiusAtPointsDefiningChordGear { get; set; }
        public double LengthChordPinion { get; set; }
        public double LengthChordGear { get; set; }
        public double HeightChordPinion { get; set; }
        public double HeightChordGear { get; set; }
        /// <summary>
        /// Bottom-point radii are used as limits in more checks than any other property, so a
        /// change to their computation shifts most results.
        /// </summary>
        public double CurvatureRadiusAtBottomPointsPinion { get; set; }
        public double CurvatureRadiusAtBottomPointsGear { get; set; }
        public double GeneralNormalLengthPinion { get; set; }
        public double GeneralNormalLengthGear { get; set; }
        public double LimitNormalLengthPinion { get; set; }
        public double LimitNormalLengthGear{ get; set; }
        public double NumberTeethInGeneralNormalPinion { get; set; }
        public double NumberTeethInGeneralNormalGear { get; set; }
        public double CurvatureRadiusAtPointsDefiningNormalPinion { get; set; }
        public double CurvatureRadiusAtPointsDefiningNormalGear { get; set; }
        public double CurvatureRadiusAtTopPointsPinion { get; set; }
        public double CurvatureRadiusAtTopPointsGear { get; set; }
        public double CurvatureRadiusAtContactPointsPinion { get; set; }
        public double CurvatureRadiusAtContactPointsGear { get; set; }
        public double DimensionMPinion { get; set; }
        public double DimensionMGear { get; set; }
        public double SizeDPinion { get; set; }
        public double SizeDGear { get; set; }
        public double AngleAlfaDPinion { get; set; }
        public double AngleAlfaDGear { get; set; }
        public double DaPinion { get; set; }
        public double DaGear { get; set; }
        public double LimitDaPinion { get; set; }
        public double LimitDaGear { get; set; }
        public double DfPinion { get; set; }
        public double DfGear { get; set; }
        public double LimitDfPinion { get; set; }
        public double LimitDfGear { get; set; }
        public double OffsetPinion { get; set; }
        public double OffsetGear { get; set; }
        public double MinimumOffsetPinion { get; set; }
        public double MinimumOffsetGear { get; set; }
        public double CurvatureRadiusAtBoundaryPointsPinion { get; set; }
        public double CurvatureRadiusAtBoundaryPointsGear { get; set; }
        public double EndOverlapCoefficient { get; set; }
        /// <summary>
        /// Holds 1.2 or 1 depending on the tooth leaning angle.
        /// </summary>
        public double LimitEndOverlapCoefficient { get; set; }
        public double AxialOverlapCoefficient { get; set; }
        public double GenerallOverlapCoefficient { get; set; }
        public double NormalThicknessTopToothPinion { get; set; }
        public double NormalThicknessTopToothGear { get; set; }
        /// <summary>
        /// The two thickness limits are never checked separately; only their mean is used as the
        /// bound.
        /// </summary>
        public double LimitNormalThicknessTopTooth1 { get; set; }
        public double LimitNormalThicknessTopTooth2 { get; set; }
        /// <summary>
        /// Filled for every pair type, but reported only for an internal pair.
        /// </summary>
        public double IneteferentionParameter { get; set; }
        public double LimitInetrferentionParameter { get; set; }
    }
}
