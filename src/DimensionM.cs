/*
 * Computes the M dimension from the diameter D of
 * CurvatureRadiusAtContactPoints.CalculateDiameterD: D is scaled by cos(π/(2*numberTeeth)) unless
 * the tooth count is even and the lean is under π/4, then rollDiameter is subtracted for an
 * internal gear analysed as the gear and added otherwise.
 */
using System;

namespace SelroLia.Gears.Plugin
{  
    class DimensionM
    {
        /// <summary>
        /// Метод, который определяет размер M0, параметры в скобках уже объявлены в файле EstimatedParameters
        /// </summary>
        public static double Calculate(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double numberTeeth, double offset, double rollDiameter)
        {
            double rPoint = 0;
            if ((data.Type == Type.Internal) && (typeObject == AnalysisType.Gear))
            {
                // Only even tooth counts with RadToothLeaningAngle below π/4 use D unscaled; even
                // counts with a larger lean fall to the last branch.
                if (numberTeeth % 2 == 0 && estimatedParameters.RadToothLeaningAngle < Math.PI / 4)
                {
                    rPoint = rPoint = CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) - rollDiameter;
                }
                else if (numberTeeth % 2 != 0 && estimatedParameters.RadToothLeaningAngle == 0)
                {
                    // The odd-count branch and the final branch compute the same value, so odd
                    // helical gears get the cos(π/(2*numberTeeth)) factor as well.
                    rPoint = rPoint = CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) * Math.Cos(Math.PI / (2 * numberTeeth)) - rollDiameter;
                }
                else
                {
                    rPoint = CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) * Math.Cos(Math.PI / (2 * numberTeeth)) - rollDiameter;
                }

            }
            else
            {
                if (numberTeeth % 2 == 0 && estimatedParameters.RadToothLeaningAngle < Math.PI / 4)
                {
                    rPoint = CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) + rollDiameter;
                }
                else if (numberTeeth % 2 != 0 && estimatedParameters.RadToothLeaningAngle == 0)
                {
                    // E.g. 25 teeth: cos(π/50) ≈ 0.99803, so D 100 and rollDiameter 3.5 give
                    // 99.803 + 3.5 = 103.303; the internal-gear side gives 96.303.
                    rPoint = CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) * Math.Cos(Math.PI / (2 * numberTeeth)) + rollDiameter;
                }
                else
                {
                    rPoint = CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) * Math.Cos(Math.PI / (2 * numberTeeth)) + rollDiameter;
                }
            }
            
            return rPoint;
        }
    }
}
