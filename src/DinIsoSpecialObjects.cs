/*
 * Computes DIN ISO gear inspection values for one side of a gear pair, the pinion or the gear.
 * These are the number of teeth spanned and the span length, the measuring depth, dimension M over
 * measuring balls, the minimum profile shift and the contact ratios. Every method is static and
 * reads only its arguments, so no state is shared between calls. The calls chain downward:
 * CalculateLength calls NumberTeeth, which calls MaxMinNumberTeeth twice. CalculateDimensionM uses
 * CalculateSizeD and CenterMeasuringBallDiameter, and both of those get their angle from the
 * iterative Angle method. Throughout, sign is −1 for the gear of an internal pair and +1
 * otherwise.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Размышление о роликах для измерения (Тема: Общее размышление через хорды - длина общей нормали DIN_ISO)
    /// </summary>
    internal class GeneralNormalLengthDinIso
    {
        /// <summary>
        /// Число зубьев для измерения 
        /// </summary>
        /// <param name="gearingType">Тип зацепления </param>
        /// <param name="analysisType">Тип расчета (шестерня или колесо)</param>
        /// <param name="estimatedParameters">Расчетные размеры</param>
        /// <param name="diameters">Диаметры</param>
        /// <param name="typeModelData">Определяющие данные</param>
        /// <param name="domainDefinition">Определяющие границы</param>
        /// <param name="externalInternalDiameters">Внешние и внутренние диаметры</param>
        /// <param name="calculationVariant">Вариант расчета (начиная таблица или по формулам)</param>
        /// <returns>Число зубьев</returns>
        public static double NumberTeeth(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, DomainDefinition domainDefinition, ExternalInternalDiameters externalInternalDiameters, CalculationVariant calculationVariant)
        {
            // The −1 flips the offset and thickness terms below for the internal gear. The pinion
            // of an internal pair keeps +1, like any external gear.
            var sign = 1.0;
            
            if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                sign = -1.0;
            }
                
            double basicDiametr = 0;
            double pitchDiametr = 0;
            double teethNumber = 0;
            double offset = 0;

            // The Pinion and Gear branches pick matching fields (first or second offset). If
            // analysisType is neither, every value stays 0.
            if (analysisType == AnalysisType.Pinion)
            {
                basicDiametr = diameters.PinionBasicDiameter;
                pitchDiametr = diameters.PinionPitchDiameter;
                teethNumber = typeModelData.PinionTeethNumber;
                offset = typeModelData.OffsetFirstObj;
            }

            if (analysisType == AnalysisType.Gear)
            {
                basicDiametr = diameters.GearBasicDiameter;
                pitchDiametr = diameters.GearPitchDiameter;
                teethNumber = typeModelData.GearTeethNumber;
                offset = typeModelData.OffsetSecondObj;
            }

            // z stays 0 when calculationVariant matches neither branch. The clamp below then
            // raises it to the minimum if that minimum is positive.
            double z = 0;
            
            
            if (calculationVariant == CalculationVariant.Table)
            {
                // Table variant. Floor(k/π·(tan αv/cos²βb − Inv − sign·2x·tan α/k) + sign). The
                // diameter is the one returned by DiameterVCylinderDinIso. Example: if the bracket
                // times k/π gives 2.7, an external gear gets Floor(3.7) = 3, and the internal gear
                // gets Floor(1.7) = 1.
                z = Math.Floor(teethNumber / Math.PI * (Math.Tan(AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, pitchDiametr, DiameterVCylinderDinIso.Calculate(gearingType, analysisType, estimatedParameters, diameters, typeModelData))) / Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2) - Inv.CalculateInv(estimatedParameters.TanPressureAngle) - sign * 2 * offset * Math.Tan(estimatedParameters.RadPressureAngle) / teethNumber) + sign * 1);
            }
            else if (calculationVariant == CalculationVariant.Alterntive)
            {
                // Formula variant. Floor((√(dv² − db²)/cos βb − sign·s_bn)/p_bn + sign). Example:
                // a root term of 40, s_bn = 5 and p_bn = 10 give (40 − 5)/10 + 1 = 4.5, so z = 4.
                z = Math.Floor((Math.Sqrt(Math.Pow(DiameterVCylinderDinIso.Calculate(gearingType, analysisType, estimatedParameters, diameters, typeModelData), 2) - Math.Pow(basicDiametr, 2)) / Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)) - sign * SpecialParameresByBasicDiamaterDinIso.CalculateNormalThicknessB(gearingType, analysisType, estimatedParameters,diameters, typeModelData)) / SpecialParameresByBasicDiamaterDinIso.AdjustedNormalPitch(analysisType, estimatedParameters, diameters, basicDiametr) + sign * 1);
            }

            // The bounds come from the same formulas with other diameters and fractional addends,
            // so they are recomputed on every call.
            double maximum = MaxMinNumberTeeth(TypeMaxMin.Max, gearingType, analysisType, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);
            double minimum = MaxMinNumberTeeth(TypeMaxMin.Min, gearingType, analysisType, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);
            // Minimum is applied after maximum, so if the bounds cross (minimum > maximum) the
            // minimum wins.
            if (z > maximum)
            {
                z = maximum;
            }
            if (z < minimum)
            {
                z = minimum;
            }
            return z;
        }
        /// <summary>
        /// Максимальное и минимальное число зубьев для измерения 
        /// </summary>
        /// <param name="typeMaxMin">Тип максиму/минимум</param>
        /// <param name="gearingType">Тип зацепления </param>
        /// <param name="analysisType">Тип расчета (шестерня или колесо)</param>
        /// <param name="estimatedParameters">Расчетные размеры</param>
        /// <param name="diameters">Диаметры</param>
        /// <param name="typeModelData">Определяющие данные</param>
        /// <param name="domainDefinition">Определяющие границы</param>
        /// <param name="externalInternalDiameters">Внешние и внутренние диаметры</param>
        /// <param name="calculationVariant">Вариант расчета (начиная таблица или по формулам)</param>
        /// <returns>Максимально/минимально допустимое число зубьев</returns>
        public static double MaxMinNumberTeeth(TypeMaxMin typeMaxMin, Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, DomainDefinition domainDefinition, ExternalInternalDiameters externalInternalDiameters, CalculationVariant calculationVariant)
        {
            // danPlus takes the place of the measuring-cylinder diameter in the span formula.
            // corner takes the place of the +sign addend used by NumberTeeth.
            double corner = 0;
            double danPlus = 0;
            double pitchDiametr = 0;
            double teethNumber = 0;
            double offset = 0;

            // Values are assigned only for Max or Min. Any other typeMaxMin leaves everything at
            // 0.
            if (typeMaxMin == TypeMaxMin.Max)
            {
                // For the internal gear the bounds swap roles. The maximum comes from the
                // intersection radius, and corner −0.5 replaces +0.5.
                if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
                {
                    danPlus = 2 * domainDefinition.RadiusIntersectionETGear;
                    pitchDiametr = diameters.GearPitchDiameter;
                    teethNumber = typeModelData.GearTeethNumber;
                    offset = typeModelData.OffsetSecondObj;
                    corner = -0.5;
                    // Reassigning the parameter forces the formula variant for the internal gear,
                    // whatever the caller asked for. This change is local to this call.
                    calculationVariant = CalculationVariant.Alterntive;
                }
                else
                {
                    if (analysisType == AnalysisType.Pinion)
                    {
                        danPlus = externalInternalDiameters.Da1;
                        pitchDiametr = diameters.PinionPitchDiameter;
                        teethNumber = typeModelData.PinionTeethNumber;
                        offset = typeModelData.OffsetFirstObj;
                    }
                    if (analysisType == AnalysisType.Gear)
                    {
                        danPlus = externalInternalDiameters.Da2;
                        pitchDiametr = diameters.GearPitchDiameter;
                        teethNumber = typeModelData.GearTeethNumber;
                        offset = typeModelData.OffsetSecondObj;
                    }
                    // +0.5 for the upper bound of a pinion or external gear. Floor(a + 0.5) rounds
                    // a to the nearest whole number.
                    corner = 0.5;
                }
            }

            // For the lower bound the pinion and external gear use twice the intersection radius
            // as a diameter. The internal gear uses Da2.
            if (typeMaxMin == TypeMaxMin.Min)
            {
                if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
                {
                    danPlus = externalInternalDiameters.Da2;
                    pitchDiametr = diameters.GearPitchDiameter;
                    teethNumber = typeModelData.GearTeethNumber;
                    offset = typeModelData.OffsetSecondObj;
                    corner = 0.5;
                    // As for the maximum, the internal gear always takes the formula variant here.
                    calculationVariant = CalculationVariant.Alterntive;
                }
                else
                {
                    if (analysisType == AnalysisType.Pinion)
                    {
                        danPlus = 2 * domainDefinition.RadiusIntersectionETPinion;
                        pitchDiametr = diameters.PinionPitchDiameter;
                        teethNumber = typeModelData.PinionTeethNumber;
                        offset = typeModelData.OffsetFirstObj;
                    }
                    if (analysisType == AnalysisType.Gear)
                    {
                        danPlus = 2 * domainDefinition.RadiusIntersectionETGear;
                        pitchDiametr = diameters.GearPitchDiameter;
                        teethNumber = typeModelData.GearTeethNumber;
                        offset = typeModelData.OffsetSecondObj;
                    }
                    // corner 1.5 for the lower bound. Example: a base value of 1.2 gives
                    // Floor(2.7) = 2.
                    corner = 1.5;
                }
            }
               
            // The sign is independent of typeMaxMin. For the internal gear, −sign·s_bn becomes
            // +s_bn.
            var sign = 1.0;

            if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                sign = -1.0;
            }
                
            double basicDiametr = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                basicDiametr = diameters.PinionBasicDiameter;
            }

            if (analysisType == AnalysisType.Gear)
            {
                basicDiametr = diameters.GearBasicDiameter;
            }

            // z stays 0 if calculationVariant matches neither branch. This is possible only for
            // non-internal-gear cases, because the internal gear is forced to the formula variant
            // above.
            double z = 0;
            if (calculationVariant == CalculationVariant.Table)
            {
                // Same expression as the Table branch of NumberTeeth, with danPlus replacing the
                // cylinder diameter and corner replacing +sign.
                z = Math.Floor(teethNumber / Math.PI * (Math.Tan(AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, pitchDiametr, danPlus)) / Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2) - Inv.CalculateInv(estimatedParameters.TanPressureAngle)- sign * 2 * offset * Math.Tan(estimatedParameters.RadPressureAngle) / teethNumber) + corner);
            }
            else if (calculationVariant == CalculationVariant.Alterntive)
            {
                // Same expression as the formula branch of NumberTeeth, with danPlus and corner
                // substituted. danPlus must be at least basicDiametr, otherwise the square root is
                // NaN.
                z = Math.Floor((Math.Sqrt(Math.Pow(danPlus, 2) - Math.Pow(basicDiametr, 2)) / Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters))- sign * SpecialParameresByBasicDiamaterDinIso.CalculateNormalThicknessB(gearingType, analysisType, estimatedParameters, diameters, typeModelData)) / SpecialParameresByBasicDiamaterDinIso.AdjustedNormalPitch(analysisType, estimatedParameters, diameters, basicDiametr) + corner);
            }
            return z;
        }
        /// <summary>
        /// Длина общей нормали
        /// </summary>
        /// <param name="gearingType">Тип зацепления </param>
        /// <param name="analysisType">Тип расчета (шестерня или колесо)</param>
        /// <param name="estimatedParameters">Расчетные размеры</param>
        /// <param name="diameters">Диаметры</param>
        /// <param name="typeModelData">Определяющие данные</param>
        /// <param name="domainDefinition">Определяющие границы</param>
        /// <param name="externalInternalDiameters">Внешние и внутренние диаметры</param>
        /// <param name="calculationVariant">Вариант расчета (начиная таблица или по формулам)</param>
        /// <returns>Длина общей нормали</returns>
        public static double CalculateLength(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, DomainDefinition domainDefinition, ExternalInternalDiameters externalInternalDiameters, CalculationVariant calculationVariant)
        {
            // length stays 0 when calculationVariant matches neither branch.
            double length = 0;
            double teethNumber = 0;
            double offset = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                teethNumber = typeModelData.PinionTeethNumber;
                offset = typeModelData.OffsetFirstObj;
            }

            if (analysisType == AnalysisType.Gear)
            {
                teethNumber = typeModelData.GearTeethNumber;
                offset = typeModelData.OffsetSecondObj;
            }

            // z is already clamped to the Min/Max bounds and uses the same calculationVariant as
            // the length formula below.
            double z = NumberTeeth(gearingType, analysisType, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);
            
            if (calculationVariant == CalculationVariant.Table)
            {
                double sign = 1.0;
                if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
                {
                    sign = -1.0;
                }
                
                // W = m·cos α·(π(z − 0.5) + k·Inv) + sign·2x·m·sin α. Example: m = 2, α = 20°, z =
                // 3, k = 20, an Inv term of 0.0149 and x = 0 give 1.879·(7.854 + 0.298) ≈ 15.32.
                length = estimatedParameters.Module * Math.Cos(estimatedParameters.RadPressureAngle) * (Math.PI * (z-0.5) + teethNumber * Inv.CalculateInv(estimatedParameters.TanPressureAngle)) + sign * 2 * offset * estimatedParameters.Module * Math.Sin(estimatedParameters.RadPressureAngle);
            }
            else if (calculationVariant == CalculationVariant.Alterntive)
            {
                // For the internal gear the span covers z base pitches minus one thickness. Other
                // cases cover z − 1 pitches plus one thickness.
                if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
                {
                    // Example: z = 3, p_bn = 5.9 and s_bn = 3.5 give 17.7 − 3.5 = 14.2.
                    length = z * SpecialParameresByBasicDiamaterDinIso.CalculateNormalPitchB(estimatedParameters) - SpecialParameresByBasicDiamaterDinIso.CalculateNormalThicknessB(gearingType, analysisType, estimatedParameters, diameters, typeModelData);
                }
                else
                {
                    // Example: z = 3, p_bn = 5.9 and s_bn = 3.5 give 2·5.9 + 3.5 = 15.3.
                    length = (z - 1) * SpecialParameresByBasicDiamaterDinIso.CalculateNormalPitchB(estimatedParameters) + SpecialParameresByBasicDiamaterDinIso.CalculateNormalThicknessB(gearingType, analysisType, estimatedParameters, diameters, typeModelData);
                }
            }
            return length;
        }

        /// <summary>
		/// Минимальная глубина входа в зону измерения
		/// </summary>
		/// <param name="gearingType">Тип зацепления </param>
		/// <param name="analysisType">Тип расчета (шестерня или колесо)</param>
        /// <param name="estimatedParameters">Расчетные размеры</param>
		/// <param name="diameters">Диаметры</param>
	    /// <param name="typeModelData">Определяющие данные</param>
        /// <param name="domainDefinition">Определяющие границы</param>
        /// <param name="externalInternalDiameters">Внешние и внутренние диаметры</param>
        /// <param name="calculationVariant">Вариант расчета (начиная таблица или по формулам)</param>
		/// <returns>минимальная глубина входа</returns>
		public static double CalculateMinimumDepthOfMeasuringObject(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, DomainDefinition domainDefinition, ExternalInternalDiameters externalInternalDiameters, CalculationVariant calculationVariant)
		{
		    // V = 1.2 + 0.018·W. Example: W = 15.32 gives V ≈ 1.476.
		    double V = 1.2 + 0.018 * CalculateLength(gearingType, analysisType, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant);
		    // Result = W·sin βb + V·cos βb, with W recomputed here. For βb = 0 this reduces to V,
		    // for example 1.476.
		    return CalculateLength(gearingType, analysisType, estimatedParameters, diameters, typeModelData, domainDefinition, externalInternalDiameters, calculationVariant) * Math.Sin(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)) + V * Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters));
		}
    }

    /// <summary>
    /// Стандартизация 
    /// </summary>
    internal class DimensionMDinIso
    {
        /// <summary>
        /// Удаленный размер M 
        /// </summary>
        /// <param name="gearingType">Тип зацепления </param>
        /// <param name="analysisType">Тип расчета (шестерня или колесо)</param>
        /// <param name="estimatedParameters">Расчетные размеры</param>
        /// <param name="diameters">Диаметры</param>
        /// <param name="typeModelData">Определяющие данные</param>
        /// <returns>Удаленный размер M</returns>
        public static double CalculateDimensionM(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData)
        {
            // M stays 0 only if no branch runs, and the parity test below always picks one.
            double M = 0.0;
            // sizeD already contains the sign factor. Multiplying by sign again below means
            // sign·sizeD equals the unsigned expression of CalculateSizeD in both cases.
            double sizeD = CalculateSizeD(gearingType, analysisType, estimatedParameters, diameters, typeModelData);
            double sign = 1.0;

            if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                sign = -1.0;
            }

            double teethNumber = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                teethNumber = typeModelData.PinionTeethNumber;
            }

            if (analysisType == AnalysisType.Gear)
            {
                teethNumber = typeModelData.GearTeethNumber;
            }

            // Parity is tested on a double. A non-integer tooth count falls into the odd branch.
            if (teethNumber % 2 == 0)
            {
                // With an even number of teeth the two balls sit diametrically opposite, so their
                // centre diameter is used directly.
                M = CenterMeasuringBallDiameter(gearingType, analysisType, estimatedParameters, diameters, typeModelData) + sign * sizeD;
            }
            else
            {
               // With an odd number of teeth the balls are offset by half a tooth angle, so the
               // diameter is scaled by cos(π/(2k)). Example: k = 21 gives cos(π/42) ≈ 0.9972.
               M = CenterMeasuringBallDiameter(gearingType, analysisType, estimatedParameters, diameters, typeModelData) * Math.Cos(Math.PI / (2 * teethNumber)) + sign * sizeD; 
            }
            return M;
        }

        /// <summary>
        /// Размер D
        /// </summary>
        /// <param name="gearingType">Тип зацепления </param>
        /// <param name="analysisType">Тип расчета (шестерня или колесо)</param>
        /// <param name="estimatedParameters">Расчетные размеры</param>
        /// <param name="diameters">Диаметры</param>
        /// <param name="typeModelData">Определяющие данные</param>
        /// <returns>Размер D</returns>
        public static double CalculateSizeD(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData)
        {
            // This sign is applied once more by CalculateDimensionM.
            double sign = 1.0;

            if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                sign = -1.0;
            }

            double teethNumber = 0;
            double pitchDiametr = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                teethNumber = typeModelData.PinionTeethNumber;
                pitchDiametr = diameters.PinionPitchDiameter;
            }

            if (analysisType == AnalysisType.Gear)
            {
                teethNumber = typeModelData.GearTeethNumber;
                pitchDiametr = diameters.GearPitchDiameter;
            }

            // D = sign·k·m·cos α·(tan αKt − tan αv)/cos²βb. Here αKt comes from the iterative
            // Angle method and αv from the measuring-cylinder diameter. D is zero when the two
            // angles coincide.
            return sign * teethNumber * estimatedParameters.Module * Math.Cos(estimatedParameters.RadPressureAngle) * (Math.Tan(CalculateAngleAlfaKtDinIso.Angle(gearingType, analysisType, estimatedParameters, diameters, typeModelData)) - Math.Tan(AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, pitchDiametr, DiameterVCylinderDinIso.Calculate(gearingType, analysisType, estimatedParameters, diameters, typeModelData)))) / Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2);
        }

        /// <summary>
        /// Диаметр измерительного шарика для центра
        /// </summary>
        /// <param name="gearingType">Тип зацепления </param>
        /// <param name="analysisType">Тип расчета (шестерня или колесо)</param>
        /// <param name="estimatedParameters">Расчетные размеры</param>
        /// <param name="diameters">Диаметры</param>
        /// <param name="typeModelData">Определяющие данные</param>
        /// <returns>Диаметр</returns>
        public static double CenterMeasuringBallDiameter(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData)
        {
            // basicDiametr stays 0 if analysisType is neither Pinion nor Gear, and the result is
            // then 0.
            double basicDiametr = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                basicDiametr = diameters.PinionBasicDiameter;
            }

            if (analysisType == AnalysisType.Gear)
            {
                basicDiametr = diameters.GearBasicDiameter;
            }

            // Ball centre diameter = db/cos αKt. Example: db = 37.588 and αKt = 0.4 rad (cos
            // 0.9211) give about 40.81.
            return basicDiametr / Math.Cos(CalculateAngleAlfaKtDinIso.Angle(gearingType, analysisType, estimatedParameters, diameters, typeModelData));
        }
    }
    /// <summary>
    /// Расчет угла демпфера 1
    /// </summary>
    internal class CalculateAngleAlfaKtDinIso
    {
        /// <summary>
        /// Итерационный метод Ньютона нахождения угла
        /// </summary>
        /// <param name="gearingType">Тип зацепления </param>
        /// <param name="analysisType">Тип расчета (шестерня или колесо)</param>
        /// <param name="estimatedParameters">Расчетные размеры</param>
        /// <param name="diameters">Диаметры</param>
        /// <param name="typeModelData">Определяющие данные</param>
        /// <returns>угол demfpera 1</returns>
        public static double Angle(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData)
        {
            // N sizes the iterate array. The loop condition i <= N − 2 keeps the highest index
            // written at 998.
            double N = 1000;
            // The loop stops once |f(x)| at the newest iterate is at or below 1e-10.
            double accuracy = 0.0000000001;
            // The start value sits 0.1 % above the pressure angle. It also serves as the base for
            // the restart values below.
            double alfaKt0 = 1.001 * estimatedParameters.RadPressureAngle;
            // help is the step used for the one difference quotient needed to take the first step.
            double help = estimatedParameters.RadPressureAngle / 1000;
            // 1 keeps the loop from exiting before its first pass.
            double result2 = 1;
            // dF_x0 is (f(x0) − f(x0 + help))/help, taken over one step of help.
            double dF_x0 = (EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, alfaKt0) - EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, alfaKt0 + help)) / help;
            double[] x = new double[(int)N];

            x[0] = alfaKt0;
            // The first step divides f(x0) by dF_x0. Every later step uses the two most recent
            // iterates instead of a fixed slope.
            x[1] = x[0] - EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, x[0]) / dF_x0;

            double correctionPlus = 1;
            int i = 2;
            // The loop ends when the residual is small enough or when the array limit is reached.
            // In either case the last computed iterate is x[i − 1], because i has already been
            // incremented.
            while (result2 > accuracy && i <= N - 2)
            {
                // Secant step: x_i = x_{i−1} − f(x_{i−1})·(x_{i−1} − x_{i−2})/(f(x_{i−1}) −
                // f(x_{i−2})). f(x[i − 1]) is evaluated twice per step.
                x[i] = x[i - 1] - EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, x[i - 1]) * (x[i - 1] - x[i - 2]) / (EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, x[i - 1]) - EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, x[i - 2]));

                // result2 is measured at the new iterate before any restart below replaces it.
                result2 = Math.Abs(EqationAngleAlfaKt.FormulaCalculateAngle(gearingType, analysisType, estimatedParameters, diameters, typeModelData, x[i]));

                // Non-positive angles are replaced with a restart value. The next secant step then
                // works from that value and its predecessor.
                if (x[i] <= 0)
                {
                    // Restarts 1–20 step downward: alfaKt0·(1 − k/30), reaching alfaKt0/3 at k =
                    // 20.
                    if (correctionPlus <= 20)
                    {
                        x[i] = alfaKt0 - alfaKt0 / 30 * correctionPlus;
                        correctionPlus += 1;
                    }
                    else if (correctionPlus > 20 && correctionPlus <= 40)
                    {
                        // Restarts 21–40 step upward: alfaKt0·(1 + (k − 20)/30), reaching about
                        // 1.667·alfaKt0 at k = 40.
                        x[i] = alfaKt0 + alfaKt0 / 30 * (correctionPlus - 20);
                        correctionPlus += 1;
                    }
                    else
                    {
                        // After 40 restarts the pressure angle itself is stored in x[i − 1]. Since
                        // the break skips i += 1, that value is what the method returns.
                        x[i - 1] = estimatedParameters.RadPressureAngle;
                        break;  
                    }
                }
                i += 1;
            }
            // This is the last iterate. It is not checked against accuracy, so an iteration that
            // runs out of steps still returns its final value.
            return x[i - 1];
        }
    }
    /// <summary>
    /// Уравнение для "расчета угла демпфера 1"
    /// </summary>
    internal class EqationAngleAlfaKt
    {
        /// <summary>
        /// Формула заложенная в ньютоновский метод в "расчет угла демпфера 1"
        /// </summary>
        /// <param name="gearingType">Тип зацепления </param>
        /// <param name="analysisType">Тип расчета (шестерня или колесо)</param>
        /// <param name="estimatedParameters">Расчетные размеры</param>
        /// <param name="diameters">Диаметры</param>
        /// <param name="typeModelData">Определяющие данные</param>
        /// <param name="angleAlfaKt">захватывающий угол</param>
        /// <returns>Значение функции</returns>
        public static double FormulaCalculateAngle(Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, double angleAlfaKt)
        {
            // For the internal gear this sign subtracts the ν_b term inside the bracket instead of
            // adding it.
            var sign = 1.0;

            if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                sign = -1.0;
            }

            double pitchDiametr = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                pitchDiametr = diameters.PinionPitchDiameter;
            }

            if (analysisType == AnalysisType.Gear)
            {
                pitchDiametr = diameters.GearPitchDiameter;
            }

            // f(a) = a + Inv(a)·sin²βb − (tan αv + sign·ν_b·cos²βb). Angle searches for the a
            // where this is zero, and f is recomputed in full on every evaluation.
            return angleAlfaKt + Inv.CalculateInv(angleAlfaKt) * Math.Pow(Math.Sin(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2) - (Math.Tan(AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, pitchDiametr, DiameterVCylinderDinIso.Calculate(gearingType, analysisType, estimatedParameters, diameters, typeModelData))) + sign * SpecialParameresByBasicDiamaterDinIso.CalculateNuB(gearingType, analysisType, estimatedParameters, typeModelData) * Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2));
        }
    }
    /// <summary>
    /// Смещение 
    /// </summary>
    internal class OffsetDinIso
    {
        /// <summary>
		/// Минимально допустимое смещение профиля (DIN ISO)
		/// </summary>
		/// <param name="gearingType">Тип зацепления </param>
        /// <param name="analysisType">Тип расчета (шестерня или колесо)</param>
		/// <param name="gearManufacturingType">Тип предаточного контура (производящего контура)</param>
        /// <param name="estimatedParameters">Расчетные размеры</param>
	    /// <param name="typeModelData">Определяющие данные</param>
		/// <returns>Минимальное допустимое смещение профиля</returns>
		public static double CalculateMinimumOffest(Type gearingType, AnalysisType analysisType, GearManufacturingType gearManufacturingType, EstimatedParameters estimatedParameters, TypeModelData typeModelData)
        {
            // hfP is the root height taken from HfCoefficient. For a rounded rack it is reduced by
            // the tip rounding below.
            double hfP = estimatedParameters.HfCoefficient;

            double hfPlus = 0;

            // tan of half the angle between the flank and the vertical, (90° − α)/2. Example: α =
            // 20° gives tan 35° ≈ 0.700.
            double angularIntersectionET = Math.Tan((Math.PI / 2 - estimatedParameters.RadPressureAngle) / 2);

            // Tangent length of the rounding: tan((90° − α)/2)·ρ. Example: ρ = 0.38 gives about
            // 0.266.
            double lengthIntersectionET = angularIntersectionET * typeModelData.RoundedRadius;

            // sin(π − α) equals sin α. Example: 0.266·0.342 ≈ 0.091 is the height of the rounding
            // cut-off.
            double hetRacClear = lengthIntersectionET * Math.Sin(Math.PI - estimatedParameters.RadPressureAngle);

            var sign = 1.0;

            if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
            {
                sign = -1.0;
            }

            double teethNumber = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                teethNumber = typeModelData.PinionTeethNumber;
            }

            if (analysisType == AnalysisType.Gear)
            {
                teethNumber = typeModelData.GearTeethNumber;
            }

            // Only a rounded rack reduces hfP. Every other manufacturing type keeps the full
            // value.
            if (gearManufacturingType == GearManufacturingType.RoundedRack)
            {
                hfPlus = hfP - hetRacClear;
            }
            else
            {
                hfPlus = hfP;
            }

            // Result = hfPlus/m − sign·k·sin²(TanPressureAngle)/(2·cos β). For the internal gear
            // the tooth-count term is added rather than subtracted.
            return hfPlus / estimatedParameters.Module - sign * teethNumber * Math.Pow(Math.Sin(estimatedParameters.TanPressureAngle), 2) / (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle));
        }
    }
    /// <summary>
    /// Коэффициент перекрытия
    /// </summary>
    internal class OverlapCoefficientDinIso
    {
        /// <summary>
        /// Коэфициент осевого перекрытия 
        /// </summary>
        /// <param name="estimatedParameters">Расчетные размеры</param>
	    /// <param name="typeModelData">Определяющие данные</param>
        /// <returns>Коэффициент осевого перекрытия</returns>
        public static double OverlapRatio(EstimatedParameters estimatedParameters, TypeModelData typeModelData)
        {
            // WorkPinionDepth·tan β divided by the transverse pitch. For β = 0 this ratio is zero.
            return typeModelData.WorkPinionDepth * Math.Tan(estimatedParameters.RadToothLeaningAngle) / estimatedParameters.TransversePitch;
        }

        /// <summary>
		/// Торец коэффициента контакта
		/// </summary>
        /// <param name="estimatedParameters">Расчетные размеры</param>
		/// <param name="gearingBorders">Границы зацепления</param>
		/// <returns>Торец коэффициента контакта</returns>
        public static double TransverceContactRatio(EstimatedParameters estimatedParameters, GearingBorders gearingBorders)
        {
            // Total length of the line of action divided by the transverse base pitch. For
            // example, 15 over 5.9 gives about 2.54.
            return gearingBorders.TotalGearingLength / SpecialParameresByBasicDiamaterDinIso.CalculateTransversePitchB(estimatedParameters);
        }

        /// <summary>
        /// Полный коэффициент перекрытия
        /// </summary>
        /// <param name="estimatedParameters">Расчетные размеры</param>
	    /// <param name="typeModelData">Определяющие данные</param>
        /// <param name="gearingBorders">Границы зацепления</param>
        /// <returns>Полный коэффициент перекрытия</returns>
        public static double TotalContactRatio(EstimatedParameters estimatedParameters, TypeModelData typeModelData, GearingBorders gearingBorders)
        {
            // The sum of the two ratios above, each recomputed from its own inputs.
            return OverlapRatio(estimatedParameters, typeModelData) + TransverceContactRatio(estimatedParameters, gearingBorders);
        }
    } 
}
