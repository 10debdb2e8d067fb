/*
 * Computes the working center distance as half the sum of the gear and pinion working diameters
 * from WorkingDiameterDinIso, or half their difference for an internal pair.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Статический класс, в котором вычисляется межосевое расстояние.
    /// </summary>
    internal class CenterDistanceDinIso
    {
        /// <summary>
        /// Вычисление межосевого расстояния.
        /// </summary>
        public static double TeethNumberModel(Plugin.Type gearingType, EstimatedParameters estimatedParameters, double gearingAngle, double teethNumberPininon, double teethNumberGear)
        {
            // Internal pairs subtract the pinion diameter: a gear of 120 and a pinion of 80 give
            // 100 for an external pair and 20 for an internal one.
            double mulitiplier = 1;
            if (gearingType == Plugin.Type.External)
            {
                mulitiplier = 1;
            }
            else if (gearingType == Plugin.Type.Internal)
            {
                mulitiplier = -1;
            }
            double centerDistance = 0.5 * (WorkingDiameterDinIso.TeethNumberModel(estimatedParameters, gearingAngle, teethNumberGear) + mulitiplier * WorkingDiameterDinIso.TeethNumberModel(estimatedParameters, gearingAngle, teethNumberPininon));
            return centerDistance;
        }
    }
}
