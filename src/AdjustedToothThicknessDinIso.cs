/*
 * Computes the tooth thickness of the equivalent gear on a circle of any diameter, first in the
 * transverse section and then in the normal section, by multiplying by the cosine of the lean
 * angle at that diameter. The pitch diameter, offset and teeth number of either the pinion or the
 * gear are chosen by analysisType. The transverse result uses AdjustedPressureAngleDinIso and Inv,
 * and the normal result reuses it together with AdjustedBetaDinIso.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Статический класс, в котором вычисляется скорректированная толщина зуба согласно ДинИсо.
    /// </summary>
    internal class AdjustedToothThicknessDinIso
    {
        /// <summary>
        /// Вычисление скорректированной толщины зуба эквивалентного зубчатого колеса на произвольной окружности в торцевом сечении согласно ДинИсо.
        /// </summary>
        public static double CalculateTransverseThickness(Plugin.Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, double adjustedDiameter)
        {
            // The involute term is negated only for the gear of an internal pair; the pinion of
            // any pair and the gear of an external pair keep +1.
            double multiplier = 1;
            if (gearingType == Plugin.Type.Internal && analysisType == AnalysisType.Gear)
            {
                multiplier = -1;
            }
            // If analysisType is neither Pinion nor Gear, the pitch diameter, offset and teeth
            // number all stay 0, so the division by 2 * teethNumber below gives a non-finite
            // result.
            double pitchDiameter = 0;
            if (analysisType == AnalysisType.Pinion)
            {
                pitchDiameter = diameters.PinionPitchDiameter;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                pitchDiameter = diameters.GearPitchDiameter;
            }
            double offset = 0;
            if (analysisType == AnalysisType.Pinion)
            {
                offset = typeModelData.OffsetFirstObj;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                offset = typeModelData.OffsetSecondObj;
            }
            double teethNumber = 0;
            if (analysisType == AnalysisType.Pinion)
            {
                teethNumber = typeModelData.PinionTeethNumber;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                teethNumber = typeModelData.GearTeethNumber;
            }


            // When adjustedDiameter equals the pitch diameter, the adjusted angle equals
            // TanPressureAngle, the involute terms cancel and the result is d(π + 4x·tanα)/(2z).
            // For example, d = 40, z = 20 and x = 0 give π ≈ 3.14, which is half the pitch 2π for
            // module 2.
            double toothThickness = adjustedDiameter * (((Math.PI + 4 * offset * Math.Tan(estimatedParameters.RadPressureAngle)) / (2 * teethNumber))
                + multiplier * (Inv.CalculateInv(estimatedParameters.TanPressureAngle) - Inv.CalculateInv(AdjustedPressureAngleDinIso.Calculate(estimatedParameters.TanPressureAngle, pitchDiameter, adjustedDiameter))));
            return toothThickness;
        }

        /// <summary>
        /// Вычисление скорректированной толщины зуба эквивалентного зубчатого колеса на произвольной окружности в нормальном сечении согласно ДинИсо.
        /// </summary>
        public static double CalculateNormalThickness(Plugin.Type gearingType, AnalysisType analysisType, EstimatedParameters estimatedParameters, Diameters diameters, TypeModelData typeModelData, double adjustedDiameter)
        {
            double pithDiameter = 0;
            if (analysisType == AnalysisType.Pinion)
            {
                pithDiameter = diameters.PinionPitchDiameter;
            }

            else if (analysisType == AnalysisType.Gear)
            {
                pithDiameter = diameters.GearPitchDiameter;
            }

            // The transverse thickness is multiplied by cos of the lean angle at adjustedDiameter,
            // so with a zero lean angle the normal and transverse thicknesses are equal.
            double normalAdjustedToothThickness = CalculateTransverseThickness(gearingType, analysisType, estimatedParameters, diameters, typeModelData, adjustedDiameter) * Math.Cos(AdjustedBetaDinIso.Calculate(estimatedParameters.RadToothLeaningAngle, pithDiameter, adjustedDiameter));
            return normalAdjustedToothThickness;
        }
    }
}
