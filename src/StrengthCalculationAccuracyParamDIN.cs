/*
 * Reads f_H_Beta from Din3962_2Table. The first index is chosen from the work depth band and the
 * second from the DIN grade.
 */
namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// ДИН 3962
    /// Вычисление параметров
    /// </summary>
    internal class StrengthCalculationAccuracyParamDIN
    {
        /// <summary>
        /// Вычисление параметра f_H_Beta
        /// Взависмости от степени точности и ширины зуба
        /// </summary>
        public static double ParameterFHBeta(int accuracyDinParameter, double workDepth, StandardValuesLoader standardValuesLoader)
        {
            //выбираем столбец
            int i = 0;
            // Depth bands up to 20, 40, 100, 160 and above map to first index 1, 4, 7, 10 and 13.
            // For example, depth 30 gives 4 and depth 20 gives 1.
            if (workDepth <= 20)
            {
                i = 1;
            }
            else if (workDepth > 20 && workDepth <= 40)
            {
                i = 4;
            }
            else if (workDepth > 40 && workDepth <= 100)
            {
                i = 7;
            }
            else if (workDepth > 100 && workDepth <= 160)
            {
                i = 10;
            }
            else
            {
                i = 13;
            }


            int k;
            // Grades below 3 share index 0 with grade 3; from there each grade adds one, so grade
            // 7 gives 4.
            if (accuracyDinParameter < 3)
            {
                k = 0;
            }
            else
            {
                k = accuracyDinParameter - 3;
            }
            return standardValuesLoader.Din3962_2Table[i, k];
        }
    }
}
