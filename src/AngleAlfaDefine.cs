using System;

namespace SelroLia.Gears.Plugin
{
    internal class AngleAlfaDefine
    {
        /// <summary>
        /// Расчет угла профиля для диаметра Dy
        /// </summary>
        /// <param name="estimatedParameters"></param>
        /// <param name="pithDiameter"></param>
        /// <param name="Dy"></param>
        /// <param name="basicDiameter"></param>
        /// <param name="variant"></param>
        /// <returns></returns>
        public static double CalculateAngle(EstimatedParameters estimatedParameters, double pithDiameter, double Dy, double basicDiameter, TypeFormula variant)
        {
            double alfaY;

            // Both branches pass a ratio to Math.Acos, so the result is NaN when that ratio leaves
            // [-1, 1], e.g. when Dy is below basicDiameter.
            if (variant == TypeFormula.OldFormula)
                alfaY = Math.Acos(pithDiameter * Math.Cos(estimatedParameters.TanPressureAngle) / Dy);
            else
                alfaY = Math.Acos(basicDiameter / Dy);

            return alfaY;
        }
    }
}
