/*
 * Returns (HiCoefficient - HaCoefficient) minus numberTeeth*sin²(TanPressureAngle)/(2*cos
 * RadToothLeaningAngle).
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class MinimumOffset
    {
        public static double Minimum(EstimatedParameters estimatedParameters, double numberTeeth)
        {
            return (estimatedParameters.HiCoefficient - estimatedParameters.HaCoefficient) - numberTeeth *
                Math.Pow(Math.Sin(estimatedParameters.TanPressureAngle), 2) / (2 * Math.Cos(estimatedParameters.RadToothLeaningAngle));
        }
    }    
}
