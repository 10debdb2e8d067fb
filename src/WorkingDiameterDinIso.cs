/*
 * Gives a gear's working diameter either from its base diameter and the working angle, or by
 * splitting a center distance in proportion to the teeth numbers.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Статический класс, в котором вычисляются рабочие диаметры зубчатого колеса.
    /// </summary>
    internal class WorkingDiameterDinIso
    {
        /// <summary>
        /// Вычисление рабочий диаметр зубчатого колеса.
        /// </summary>
        public static double TeethNumberModel(EstimatedParameters estimatedParameters, double gearingAngle, double teethNumber)
        {
            // The base diameter divided by cos of the working angle. When the angle equals the
            // transverse pressure angle, this gives back the reference diameter.
            double workingDiameter = EstimatedDiametersDinIso.BasicDiameter(estimatedParameters, teethNumber) / Math.Cos(gearingAngle);
            return workingDiameter;
        }

        /// <summary>
        /// Вычисление рабочего диаметр зубчатого колеса в зависимости от межосевого расстояния.
        /// </summary>
        public static double CenterDistanceModel(Plugin.Type gearingType, AnalysisType analysisType, double centerDistance, double teethNumberPinion, double teethNumberGear)
        {
            double workingDiameter = 0;
            double mulitiplier = 1;
            if (gearingType == Plugin.Type.External)
            {
                mulitiplier = 1;
            }
            else if (gearingType == Plugin.Type.Internal)
            {
                mulitiplier = -1;
            }
            // With center distance 100 and 20 and 30 teeth, an external pair gives 80 and 120, and
            // an internal pair (denominator 30 − 20 = 10) gives 400 and 600. Equal teeth numbers
            // in an internal pair divide by zero, and other analysis types return 0.
            if (analysisType == AnalysisType.Pinion)
            {
                workingDiameter = 2 * centerDistance * teethNumberPinion / (teethNumberGear + mulitiplier * teethNumberPinion);
            }
            else if (analysisType == AnalysisType.Gear)
            {
                workingDiameter = 2 * centerDistance * teethNumberGear / (teethNumberGear + mulitiplier * teethNumberPinion);
            }
            return workingDiameter;
        }
    }
}
