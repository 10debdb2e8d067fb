using System;

namespace SelroLia.Gears.Plugin
{
    class CurvatureRadiusAtBoundaryPoints
    {
        /// <summary>
        /// Метод, который определяет радиус кривизны граничной точки исходя из смещения и типа колеса(наружное или внутреннее)
        /// </summary>
        public static double Calculate(DialogData data, int typeObject, EstimatedParameters estimatedParameters, double pithDiameter, double offset)
        {
            // sign is -1 only for an internal wheel with typeObject 1. Because sign multiplies the
            // offset twice, offset always adds +offset·Module/sin; only the (Hi − Ha) term flips.
            double sign = 1;
            if (data.Type == Type.Internal&&typeObject == 1)
            {
                sign = -1;
            }
            else
            {
                sign = 1;
            }
            return 0.5 * pithDiameter * Math.Sin(estimatedParameters.TanPressureAngle) - sign * (estimatedParameters.HiCoefficient - estimatedParameters.HaCoefficient - sign * offset) * estimatedParameters.Module / Math.Sin(estimatedParameters.TanPressureAngle);
        }
    }
}
