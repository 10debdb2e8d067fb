/*
 * Computes the sum of profile offsets from the working angle using the involute function,
 * optionally reduced to give a required normal backlash.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Статический класс, в котором вычисляется суммарный сдвиг.
    /// </summary>
    internal class GeneralOffsetDinIso
    {
        /// <summary>
        /// Вычисление суммарного сдвига согласно ДинИсо.
        /// </summary>
        public static double Calculate(TypeBackLash typeBackLash, Plugin.Type gearingType, EstimatedParameters estimatedParameters, double gearingAngle, double teethNumberPininon, double teethNumberGear, double normalBackLach)
        {
            // For an internal pair, the teeth term is the pinion count minus the gear count.
            double mulitiplier = 1;
            if (gearingType == Plugin.Type.External)
            {
                mulitiplier = 1;
            }
            else if (gearingType == Plugin.Type.Internal)
            {
                mulitiplier = -1;
            }
            // If gearingAngle equals TanPressureAngle, the involutes cancel and the zero-backlash
            // sum is 0.
            double generalOffsetSgl = (teethNumberPininon + mulitiplier * teethNumberGear) * (Inv.CalculateInv(gearingAngle) - Inv.CalculateInv(estimatedParameters.TanPressureAngle)) / (2 * Math.Tan(estimatedParameters.RadPressureAngle));
            double generalOffset = 0;

            // NonZero subtracts jn/(2m·sin αn); any other backlash type returns 0.
            if (typeBackLash == TypeBackLash.Zero)
            {
                generalOffset = generalOffsetSgl;
            }
            else if (typeBackLash == TypeBackLash.NonZero)
            {
                generalOffset = generalOffsetSgl - normalBackLach / (2 * estimatedParameters.Module * Math.Sin(estimatedParameters.RadPressureAngle));
            }
            return generalOffset;
        }
    }
}
