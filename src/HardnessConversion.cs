/*
 * Converts a hardness value between the HB, HRC and HV scales using the loader's conversion table.
 * Same-unit requests return the input unchanged. Otherwise it finds the table row pair that
 * brackets the input on the user's scale, then interpolates linearly on the target scale with
 * LinearInterpolation. Inputs beyond either end of the table take the end row's value.
 */
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Static helper with no state; the bending calculation calls it for HB and HRC values.
    /// </summary>
    class HardnessConversion
    {
        /// <summary>
        /// Перевод единиц твердости из одних в другие.
        /// </summary>
        /// <param name="userHardness">Твердость во введенных пользователем единицах измерения.</param>
        /// <param name="userUnit">Единицы измерения твердости, введенные пользователем.</param>
        /// <param name="requiredUnit">Единицы измерения твердости, которые необходутся для дальнейших расчетов.</param>
        /// <param name="standardValuesLoader">Источник табличных значений для пересчета.</param>
        /// <returns>Твердость в требуемых единицах.</returns>
        public static double Calculate(double userHardness, TypeHardnessUnit userUnit, TypeHardnessUnit requiredUnit, StandardValuesLoader standardValuesLoader)
        {
            double requiredHardness = 0;

            // Получение данных для конвертации.
            IList<Hardness> hardnessValuesList  = standardValuesLoader.Hardness;

            // Табличное значение твердости в единицах, введенных пользователем.
            double userHB = 0;
            // Номер строки таблицы, значение в которой первое из двух, между которыми находится введенная твердость.
            int number = 0;
            // Признак того, что введенная твердость находится строго между двумя строками таблицы.
            bool interpolate = false;

            // The scan stops at the first row whose value does not exceed the input, so bracketing
            // only works if rows run from hardest to softest. An input below every row leaves
            // number at the last index.
            for (int i = 0; i < hardnessValuesList.Count; i++)
            {
                if (userUnit == TypeHardnessUnit.HB) 
                {
                    userHB = hardnessValuesList[i].HB;
                }
                else if (userUnit == TypeHardnessUnit.HRC)
                {
                    userHB = hardnessValuesList[i].HRC;
                }
                else if (userUnit == TypeHardnessUnit.HV)
                {
                    userHB = hardnessValuesList[i].HV;
                }
                number = i;
                if (userHardness >= userHB)
                {
                    // A strict excess at a row past the first means the input lies between the
                    // previous row and this one, so number points at the upper row of the pair.
                    if (userHardness > userHB && i > 0)
                    {
                        number = i - 1;
                        interpolate = true;
                    }
                    break;
                }
            }
            // Matching units skip the table entirely. Unit pairs not handled below return 0.
            if (userUnit == requiredUnit)
            {
                requiredHardness = userHardness;
            }
            else if (userUnit == TypeHardnessUnit.HB)
            {
                if (requiredUnit == TypeHardnessUnit.HRC)
                {
                    // Reads as (number is 0 and no interpolation) or number is the last row,
                    // covering inputs at or above the top row and at or below the bottom row. An
                    // empty table makes the row-0 index fail whenever units differ.
                    if (number == 0 && !interpolate || number == hardnessValuesList.Count - 1)
                    {
                        requiredHardness = hardnessValuesList[number].HRC;
                    }
                    else
                    {
                        // For example, rows with HB 300/HRC 32 and HB 250/HRC 24 and an input of
                        // 275 HB give −8 × (−25) / (−50) + 32 = 28. An exact match on an inner row
                        // yields that row's value.
                        requiredHardness = LinearInterpolation(hardnessValuesList[number].HB, hardnessValuesList[number + 1].HB, hardnessValuesList[number].HRC, hardnessValuesList[number + 1].HRC, userHardness);
                    }
                }
                else if (requiredUnit == TypeHardnessUnit.HV)
                {
                    if (number == 0 && !interpolate || number == hardnessValuesList.Count - 1)
                    {
                        requiredHardness = hardnessValuesList[number].HV;
                    }
                    else
                    {
                        requiredHardness = LinearInterpolation(hardnessValuesList[number].HB, hardnessValuesList[number + 1].HB, hardnessValuesList[number].HV, hardnessValuesList[number + 1].HV, userHardness);
                    }
                }
            }
            else if (userUnit == TypeHardnessUnit.HRC)
            {
                if (requiredUnit == TypeHardnessUnit.HB)
                {
                    if (number == 0 && !interpolate || number == hardnessValuesList.Count - 1)
                    {
                        requiredHardness = hardnessValuesList[number].HB;
                    }
                    else
                    {
                        requiredHardness = LinearInterpolation(hardnessValuesList[number].HRC, hardnessValuesList[number + 1].HRC, hardnessValuesList[number].HB, hardnessValuesList[number + 1].HB, userHardness);
                    }
                }
                else if (requiredUnit == TypeHardnessUnit.HV)
                {
                    if (number == 0 && !interpolate || number == hardnessValuesList.Count - 1)
                    {
                        requiredHardness = hardnessValuesList[number].HV;
                    }
                    else
                    {
                        requiredHardness = LinearInterpolation(hardnessValuesList[number].HRC, hardnessValuesList[number + 1].HRC, hardnessValuesList[number].HV, hardnessValuesList[number + 1].HV, userHardness);
                    }
                }
            }
            else if (userUnit == TypeHardnessUnit.HV)
            {
                if (requiredUnit == TypeHardnessUnit.HB)
                {
                    if (number == 0 && !interpolate || number == hardnessValuesList.Count - 1)
                    {
                        requiredHardness = hardnessValuesList[number].HB;
                    }
                    else
                    {
                        requiredHardness = LinearInterpolation(hardnessValuesList[number].HV, hardnessValuesList[number + 1].HV, hardnessValuesList[number].HB, hardnessValuesList[number + 1].HB, userHardness);
                    }
                }
                else if (requiredUnit == TypeHardnessUnit.HRC)
                {
                    if (number == 0 && !interpolate || number == hardnessValuesList.Count - 1)
                    {
                        requiredHardness = hardnessValuesList[number].HRC;
                    }
                    else
                    {
                        requiredHardness = LinearInterpolation(hardnessValuesList[number].HV, hardnessValuesList[number + 1].HV, hardnessValuesList[number].HRC, hardnessValuesList[number + 1].HRC, userHardness);
                    }
                }
            }
            return requiredHardness;
        }
        /// <summary>
        /// Линейно интерполирует требуемое значение.
        /// </summary>
        /// <param name="x0">Значение первого аргумента, соответствующее первому требуемому значению.</param>
        /// <param name="x1">Значение первого аргумента, соответствующее второму требуемому значению.</param>
        /// <param name="y0">Первое требуемое значение.</param>
        /// <param name="y1">Второе требуемое значение.</param>
        /// <param name="requiredX">Тот аргумент, значение которого требуется найти.</param>
        /// <returns>Значение аргумента requiredX, при котором Y(requiredX) = (requiredX-x0)/(x1-x0)*(y1-y0)+y0.</returns>
        public static double LinearInterpolation(double x0, double x1, double y0, double y1, double requiredX)
        {
            // Straight-line value through (x0, y0) and (x1, y1). Equal x0 and x1 divide by zero
            // and give infinity or NaN.
            return ((y1 - y0) * (requiredX - x0) / (x1 - x0) + y0);
        }
    }
}
