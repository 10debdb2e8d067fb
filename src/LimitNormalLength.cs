using System;

namespace SelroLia.Gears.Plugin
{
    internal class LimitNormalLength
    {
        /// <summary>
        /// Предельное значение общей нормали для ГОСТ
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="workDepth"></param>
        /// <returns></returns>
        public static double Calculate(EstimatedParameters estimatedParameters, double workDepth)
        {
            // A zero tooth leaning angle makes the sine zero, giving Infinity, or NaN when
            // workDepth is also zero.
            return workDepth / Math.Sin(CurvatureRadiusAtPointsDefiningChord.CalculateBetaB(estimatedParameters));
        }
    }
}
