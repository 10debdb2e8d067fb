/*
 * Computes tooth thickness and space width at any adjustedDiameter from pitch diameter, tooth
 * count and offset, by adding the difference of Inv at the given angle and at the angle for that
 * diameter. The normal and half-angle methods wrap TangentThickness and TangentSpace, and a sign
 * factor flips terms for an internal gearing's Gear.
 */
using System;
using SelroLia.Gears;

namespace SelroLia.Gears.Plugin
{
    class  AdjustedToothThickness
    {
        public static double TangentThickness(double tanPressAngle, double pressAngle, double pithDiameter, double teethNumber, double offset, double adjustedDiameter, Type geringType, AnalysisType typeObject, GeometricCalculationStandard geometricCalculationStandard)
        {
            // count is −1 only for Type.Internal together with AnalysisType.Gear; every other pair
            // gives +1.
            double count;
            if ((geringType == Type.Internal) && (typeObject == AnalysisType.Gear))
            {
                count = -1;
            }
            else
            {
                count = 1;
            }
            // Stays 0 when the standard is neither Gost nor DinIso.
            double adjustedThickness = 0;
            if (geometricCalculationStandard == GeometricCalculationStandard.Gost)
            {
                // Gost applies count to the offset term too. At adjustedDiameter equal to
                // pithDiameter the angle equals tanPressAngle and the Inv terms cancel, so offset
                // 0, 20 teeth and diameter 100 give 100·π/40 ≈ 7.854.
                adjustedThickness = adjustedDiameter * ((Math.PI / 2 + count * 2 * offset * Math.Tan(pressAngle)) / teethNumber + count * Inv.CalculateInv(tanPressAngle) - count * Inv.CalculateInv(AdjustedPressAngle.Angle(pithDiameter, tanPressAngle, adjustedDiameter)));
            }
            else if (geometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                // DinIso leaves the offset term unsigned and applies count only to the Inv
                // difference; its angle comes from AdjustedPressureAngleDinIso.
                adjustedThickness = adjustedDiameter * ((Math.PI + 4 * offset * Math.Tan(pressAngle)) / (2 * teethNumber) + count * (Inv.CalculateInv(tanPressAngle) - Inv.CalculateInv(AdjustedPressureAngleDinIso.Calculate(tanPressAngle, pithDiameter, adjustedDiameter))));
            }
            return adjustedThickness;
        }

        public static double TangentThicknessHalfAngle(double tanPressAngle, double pressAngle, double pithDiameter, double teethNumber, double offset, double adjustedDiameter, Type geringType, AnalysisType typeObject, GeometricCalculationStandard geometricCalculationStandard)
        {
            // Thickness over diameter, half the tooth's angular width in radians; a zero diameter
            // gives a non-finite result.
            return TangentThickness(tanPressAngle, pressAngle, pithDiameter, teethNumber, offset, adjustedDiameter, geringType, typeObject, geometricCalculationStandard) / adjustedDiameter;
        }

        public static double TangentSpace(double tanPressAngle, double pressAngle, double pithDiameter, double teethNumber, double offset, double adjustedDiameter, Type geringType, AnalysisType typeObject)
        {
            double count;
            if ((geringType == Type.Internal) && (typeObject == AnalysisType.Gear))
            {
                count = -1;
            }
            else
            {
                count = 1;
            }
            double adjustedSpace = 0;
            // Uses the DinIso angle whatever the standard. Its offset and Inv terms have signs
            // opposite to the DinIso thickness, so the two sum to π·adjustedDiameter/teethNumber,
            // e.g. 15.708 for 100 and 20 teeth.
            adjustedSpace = adjustedDiameter * ((Math.PI - 4 * offset * Math.Tan(pressAngle)) / (2 * teethNumber) - count * (Inv.CalculateInv(tanPressAngle) - Inv.CalculateInv(AdjustedPressureAngleDinIso.Calculate(tanPressAngle, pithDiameter, adjustedDiameter))));
            return adjustedSpace;
        }

        public static double NormalThickness(double radToothLeaningAngle, double tanPressAngle, double pressAngle, double pithDiameter, double teethNumber, double offset, double adjustedDiameter, Type geringType, AnalysisType typeObject, GeometricCalculationStandard geometricCalculationStandard)
        {
            // Scales the transverse value by the cosine of AdjustedBetaDinIso.Calculate at this
            // diameter; NormalSpace does the same with TangentSpace.
            return TangentThickness(tanPressAngle, pressAngle, pithDiameter, teethNumber, offset, adjustedDiameter, geringType, typeObject, geometricCalculationStandard) * Math.Cos(AdjustedBetaDinIso.Calculate(radToothLeaningAngle, pithDiameter, adjustedDiameter));
        }

        public static double NormalSpace(double radToothLeaningAngle, double tanPressAngle, double pressAngle, double pithDiameter, double teethNumber, double offset, double adjustedDiameter, Type geringType, AnalysisType typeObject)
        {
            return TangentSpace(tanPressAngle, pressAngle, pithDiameter, teethNumber, offset, adjustedDiameter, geringType, typeObject) * Math.Cos(AdjustedBetaDinIso.Calculate(radToothLeaningAngle, pithDiameter, adjustedDiameter));
        }
    }
}
