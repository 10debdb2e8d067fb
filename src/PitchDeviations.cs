using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Хранение данных шагах
    /// ДИН 3962
    /// </summary>
    class PitchDeviations
    {
        /// <summary>
        /// Параметр предельного отклонения шага зацепления
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair Parameter_fpT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Предельно отклонение шага зацепления по ширине зуба
        /// </summary>
        public AccuracyDataPair ParameterFpT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Предельное отклонение шага зацепления по k шагам 
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterFpkT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Вычисление параметра предельного отклонения шага зацепления
        /// </summary>
        public static double CalculateParameter_fpT(int flankToleranceClass, double pitchDiameter, double module)
        {
            // Tolerance in the form (0.001·d + 0.4·m + 5) scaled by √2^(class − 5). For example,
            // class 5 with d = 100 and m = 2 gives 0.1 + 0.8 + 5 = 5.9, and class 7 doubles it to
            // 11.8, before rounding.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(
                (0.001 * pitchDiameter + 0.4 * module + 0.5 * 10)
                * Math.Pow(Math.Sqrt(2), flankToleranceClass - 5));
        }

        /// <summary>
        /// Вычисление параметра предельного отклонения шага зацепления по ширине зуба
        /// </summary>
        public static double CalculateParameterFpT(int flankToleranceClass, double pitchDiameter, double module)
        {
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(
                (0.002 * pitchDiameter + 0.55 * Math.Sqrt(pitchDiameter) + 0.7 * module + 1.2 * 10) * Math.Pow(Math.Sqrt(2), flankToleranceClass - 5));
        }
        /// <summary>
        /// Вычисление параметра предельное отклонение шага зацепления по k шагам
        /// </summary>
        public static double CalculateParameterFpkT(int flankToleranceClass, double parameter_fpT, double pitchDiameter, double module, double teethNumber)
        {
            // Math.Round rounds halves to even, so 20 teeth give k = 2 and 28 teeth give k = 4.
            // Fewer than 4 teeth give k = 0, leaving only fpT.
            var smollActNumber = Math.Round(teethNumber / 8);
            // The √2 class factor multiplies only the k-pitch term; parameter_fpT is added as
            // passed in.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(
                parameter_fpT + 4 * smollActNumber / teethNumber * (0.001 * pitchDiameter + 0.55 * Math.Sqrt(pitchDiameter) + 0.3 * module + 0.7 * 10)
                * Math.Pow(Math.Sqrt(2), flankToleranceClass - 5));
        }
    }
}
