/*
 * Rounds a computed tolerance to a step that grows with its size, for the ISO tolerance formulas:
 * below 5 to one decimal, 5 to 10 to halves, above 10 to whole numbers.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class CorrectionValueAccuracyParamIso
    {
        /// <summary>
        /// Правила округления значений по ГОСТ
        /// </summary>
        public static double RoundAccuracyParam(double accuracyParameterCalculated)
        {
            if (accuracyParameterCalculated < 5)
            {
                return Math.Round(accuracyParameterCalculated, 1);
            }
            else if (accuracyParameterCalculated >= 5 && accuracyParameterCalculated <= 10)
            {
                // Dividing by 0.5, rounding, then multiplying snaps to a half grid: 7.3 gives
                // 14.6, rounds to 15, then 7.5.
                return Math.Round(accuracyParameterCalculated / 0.5) * 0.5;
            }
            else
            {
                return Math.Round(accuracyParameterCalculated);
            }
        }
    }
}
