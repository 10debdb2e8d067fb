using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Хранение параметров профиля зуба
    /// ДИН 3962
    /// </summary>
    class ProfileDeviations
    {
        /// <summary>
        /// Предельные отклонения профиля зуба
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair Parameter_fHAlfaT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Параметр ffAlfa
        /// </summary>
        public AccuracyDataObj Parameter_ffAlfaT { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Допуск на профиль зуба
        /// </summary>
        public AccuracyDataPair ParameterFAlfaT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Вычисление предельных отклонений профиля зуба
        /// </summary>
        public static double CalculateParameter_fHAlfaT(int flankToleranceClass, double pitchDiameter, double module)
        {
            // Example: module 2, diameter 100, class 5 gives 0.8 + 0.1 + 4 = 4.9, which stays 4.9.
            // At class 6 it becomes 4.9 × 1.414 ≈ 6.93, which rounds to 7.0.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(
                (0.4 * module + 0.001 * pitchDiameter + 0.4 * 10)
                * Math.Pow(Math.Sqrt(2), flankToleranceClass - 5));
        }
        /// <summary>
        /// Вычисление параметра ffAlfa
        /// </summary>
        public static double CalculateParameter_ffAlfaT(int flankToleranceClass, double module)
        {
            // Depends only on the module and class, so one value is shared by pinion and gear. For
            // that reason the property holds one value instead of a pair.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(
                (0.55 * module + 0.5 * 10)
                * Math.Pow(Math.Sqrt(2), flankToleranceClass - 5));
        }
        /// <summary>
        /// Вычисление допуска на профиль зуба
        /// </summary>
        public static double CalculateParameterFAlfaT(double parameter_fHAlfaT, double parameter_ffAlfaT)
        {
            // Root-sum-square of the already rounded fHAlfaT and ffAlfaT, rounded once more.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(Math.Sqrt(Math.Pow(parameter_fHAlfaT, 2) + Math.Pow(parameter_ffAlfaT, 2)));
        }

    }
}
