namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Вычисление параметров точности для расчета на прочность
    /// </summary>
    internal class StrengthCalculationAccuracyParam
    {
        /// <summary>
        /// Вычисление параметра FkE
        /// В зависимости от коэффициента осевого перекрытия
        /// </summary>
        public static double ParameterFkE(double epsilonBeta, double parameterFbeta)
        {
            double parameterFkE;
            // Bands are inclusive at the upper edge: up to 0.2 gives ×1, up to 0.4 ×1.3, up to 0.6
            // ×1.5, and above that ×1.7. For example, 0.4 with Fbeta 10 gives 13. Negative values
            // fall into the first band.
            if (epsilonBeta <= 0.2)
            {
                parameterFkE = parameterFbeta;
            }
            else if (epsilonBeta <= 0.4)
            {
                parameterFkE = 1.3 * parameterFbeta;
            }
            else if (epsilonBeta <= 0.6)
            {
                parameterFkE = 1.5 * parameterFbeta;
            }
            else
            {
                parameterFkE = 1.7 * parameterFbeta;
            }
            return parameterFkE;
        }
    }
}
