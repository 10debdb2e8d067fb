using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Хранение параметров направления зуба
    /// ДИН 3962
    /// </summary>
    class HelixDeviations
    {
        /// <summary>
        /// Предельные отклонения направления зуба
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair Parameter_fHBetaT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Параметр fHBetaT с классом 6
        /// </summary>
        public AccuracyDataPair Parameter_fHBetaT6 { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Параметр ffBeta
        /// </summary>
        public AccuracyDataPair Parameter_ffBetaT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Допуск на направление зуба
        /// </summary>
        public AccuracyDataPair ParameterFBetaT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Вычисление предельного отклонения направления зуба
        /// </summary>
        public static double CalculateParameter_fHBetaT(int flankToleranceClass, double pitchDiameter, double workDepth)
        {
            // Class 5 is the base. Each class step multiplies by √2. Example: diameter 100, depth
            // 25, class 5 gives 0.5 + 1.75 + 4 = 6.25. Rounding to 0.5 steps hits the midpoint
            // 12.5, which rounds to even, so the result is 6.0.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam((0.05 * Math.Sqrt(pitchDiameter) + 0.35 * Math.Sqrt(workDepth) + 0.4 * 10) * Math.Pow(Math.Sqrt(2), flankToleranceClass - 5));
        }
        /// <summary>
        /// Вычисление параметра ffBeta
        /// </summary>
        public static double CalculateParameter_ffBetaT(int flankToleranceClass, double pitchDiameter, double workDepth)
        {
            // Same structure as fHBetaT, with larger coefficients, so ffBetaT is larger for the
            // same inputs.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam((0.07 * Math.Sqrt(pitchDiameter) + 0.45 * Math.Sqrt(workDepth) + 0.4 * 10) * Math.Pow(Math.Sqrt(2), flankToleranceClass - 5));
        }
        /// <summary>
        /// Вычисление допуска на направлени зуба
        /// </summary>
        public static double CalculateParameterFBetaT(double parameter_fHBetaT, double parameter_ffBetaT)
        {
            // Root-sum-square of two already rounded values, rounded again. For example, 3 and 4
            // give 5.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(Math.Sqrt(Math.Pow(parameter_fHBetaT, 2) + Math.Pow(parameter_ffBetaT, 2)));
        }

    }
}
