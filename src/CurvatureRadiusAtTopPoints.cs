/*
 * Returns half of Da times the sine of the angle AngleAlfaDefine.CalculateAngle finds for Da.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class CurvatureRadiusAtTopPoints
    {
        public static double Calculate(EstimatedParameters estimatedParameters, double pithDiameter, double Da, double basicDiameter, TypeFormula variant)
        {
            return 0.5 * Da * Math.Sin(AngleAlfaDefine.CalculateAngle(estimatedParameters, pithDiameter, Da, basicDiameter, variant));
        }
    }
}
