/*
 * Mirrors LimitDa with the signs swapped to give a limit root diameter: rollDiameter, or
 * rollDiameter over cos of CalculateBetaD outside the even-and-low-lean and odd-and-zero-lean
 * cases, is added to D for an internal gear analysed as the gear and subtracted otherwise.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class LimitDf
    {
        /// <summary>
        /// Метод, который определяет предельное значение диаметра окружности впадин
        /// </summary>
        public static double Calculate(DialogData data, AnalysisType typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double numberTeeth, double offset, double rollDiameter)
        {
            double rPoint = 0;
            if ((data.Type == Type.Internal) && (typeObject == AnalysisType.Gear))
            {
                // The first two branches compute the same value; reaching the third needs an even
                // count with lean of at least π/4 or an odd count with nonzero lean.
                if (numberTeeth % 2 == 0 && estimatedParameters.RadToothLeaningAngle < Math.PI / 4)
                {
                    rPoint =  CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) + rollDiameter;
                }
                else if (numberTeeth % 2 != 0 && estimatedParameters.RadToothLeaningAngle == 0)
                {
                    rPoint =  CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) + rollDiameter;
                }
                else
                {
                    // This branch solves the secant iteration twice, through CalculateDiameterD
                    // and through CalculateBetaD.
                    rPoint =  CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) + rollDiameter / Math.Cos(CurvatureRadiusAtContactPoints.CalculateBetaD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter));
                }
            }
            else
            {
                if (numberTeeth % 2 == 0 && estimatedParameters.RadToothLeaningAngle < Math.PI / 4)
                {
                    rPoint =  CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) - rollDiameter;
                }
                else if (numberTeeth % 2 != 0 && estimatedParameters.RadToothLeaningAngle == 0)
                {
                    rPoint =  CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) - rollDiameter;
                }
                else
                {
                    // E.g. D 100, rollDiameter 3.5 and cos β 0.95 give 100 - 3.684 ≈ 96.316, while
                    // the internal-gear branch above gives 103.684.
                    rPoint =  CurvatureRadiusAtContactPoints.CalculateDiameterD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter) - rollDiameter / Math.Cos(CurvatureRadiusAtContactPoints.CalculateBetaD(data, typeObject, estimatedParameters, pithDiameter, numberTeeth, offset, rollDiameter));
                }
            }
            return rPoint;
        }
    }
}
