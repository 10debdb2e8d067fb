/*
 * Static helpers for gear quantities on the base circle and at an arbitrary diameter. Each is
 * computed in closed form from EstimatedParameters, with diameters, teeth counts and offsets
 * picked by AnalysisType. The adjusted pitch and angle methods scale reference values by
 * adjustedDiameter / pitch diameter, and AdjustedNormalPitch combines the other two.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class SpecialParameresByBasicDiamaterDinIso
    {
        public static double CalculateBetaB(EstimatedParameters estimatedParameters)
        {
            // asin(sin leaning angle · cos RadPressureAngle); a zero leaning angle gives 0.
            return Math.Asin(Math.Sin(estimatedParameters.RadToothLeaningAngle) * Math.Cos(estimatedParameters.RadPressureAngle));
        }

        public static double CalculateNormalPitchB(EstimatedParameters estimatedParameters)
        {
            // E.g. Module 2 and a RadPressureAngle of 20° give π·2·0.9397 ≈ 5.904.
            return (Math.PI * estimatedParameters.Module * Math.Cos(estimatedParameters.RadPressureAngle));
        }

        public static double CalculateTransversePitchB(EstimatedParameters estimatedParameters)
        {
            return (estimatedParameters.TransversePitch * Math.Cos(estimatedParameters.TanPressureAngle));
        }

        public static double CalculateNormalThicknessB(Type gearingType,
                                                       AnalysisType analysisType,
                                                       EstimatedParameters estimatedParameters,
                                                       Diameters diameters,
                                                       TypeModelData typeModelData)
        {
            double baseDiameter = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                baseDiameter = diameters.PinionBasicDiameter;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                baseDiameter = diameters.GearBasicDiameter;
            }

            // Delegates with the base diameter of the chosen wheel; for other AnalysisType values
            // 0 is passed.
            return AdjustedToothThicknessDinIso.CalculateNormalThickness(gearingType, analysisType, estimatedParameters, diameters,
                                                                         typeModelData, baseDiameter);
        }

        public static double CalculateNuB(Type gearingType,
                                          AnalysisType analysisType,
                                          EstimatedParameters estimatedParameters,
                                          TypeModelData typeModelData)
        {
            double k = 1;

            // Internal gears add the involute term instead of subtracting it.
            if (gearingType == Type.Internal && analysisType == AnalysisType.Gear)
                k = -1;

            double x = 0;
            double teethCount = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                teethCount = typeModelData.PinionTeethNumber;
                x = typeModelData.OffsetFirstObj;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                teethCount = typeModelData.GearTeethNumber;
                x = typeModelData.OffsetSecondObj;
            }

            // E.g. offset 0 and 20 teeth give π/40 ≈ 0.0785 before the involute term. A teeth
            // count of 0, which also occurs when AnalysisType matches neither wheel, makes the
            // quotient infinite or NaN.
            return ((Math.PI - 4 * x * Math.Tan(estimatedParameters.RadPressureAngle)) / (2 * teethCount))
                      - k * Inv.CalculateInv(estimatedParameters.TanPressureAngle);
        }

        public static double AdjustedNormalPitch(AnalysisType analysisType,
                                                            EstimatedParameters estimatedParameters,
                                                            Diameters diameters,
                                                            double adjustedDiameter)
        {
            return AdjustedTransversePitch(analysisType, estimatedParameters, diameters, adjustedDiameter) * Math.Cos(AdjustedBeta(analysisType, estimatedParameters, diameters, adjustedDiameter));
        }

        public static double AdjustedTransversePitch(AnalysisType analysisType, EstimatedParameters estimatedParameters,
                                                                Diameters diameters, double adjustedDiameter)
        {
            double pitchDiameter = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                pitchDiameter = diameters.PinionPitchDiameter;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                pitchDiameter = diameters.GearPitchDiameter;
            }

            // Reference transverse pitch π·Module / cos leaning angle, scaled by adjustedDiameter
            // / pitchDiameter. E.g. Module 2, angle 0, pitch 40 and adjusted 44 give 6.283·44/40 ≈
            // 6.912. If AnalysisType matches neither wheel, pitchDiameter stays 0 and the division
            // gives infinity or NaN.
            double Pn1 = Math.PI * estimatedParameters.Module / Math.Cos(estimatedParameters.RadToothLeaningAngle);

            return (adjustedDiameter * Pn1) / pitchDiameter;
        }

        public static double AdjustedBeta(AnalysisType analysisType, EstimatedParameters estimatedParameters,
                                                     Diameters diameters, double adjustedDiameter)

        {
            double pitchDiameter = 0;

            if (analysisType == AnalysisType.Pinion)
            {
                pitchDiameter = diameters.PinionPitchDiameter;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                pitchDiameter = diameters.GearPitchDiameter;
            }

            // The tangent of the angle grows linearly with diameter, so an adjustedDiameter equal
            // to the pitch diameter returns the leaning angle itself.
            return Math.Atan(Math.Tan(estimatedParameters.RadToothLeaningAngle) * adjustedDiameter / pitchDiameter);
        }
    }
}
