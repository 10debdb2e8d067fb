namespace SelroLia.Gears.Plugin
{
    class RadialDeviations
    {
        /// <summary>
        /// Допуск радиального биения
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterFrT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Предельное отклонение измерительного межосевого расстояния
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterFdoubleDashi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Предельное отклонение измерительного межосевого расстояния
        /// </summary>
        public AccuracyDataPair Parameter_fDoubledashi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Допуск колебания измерительного межосевого расстояния
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public AccuracyDataPair ParameterFr { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Вычисление допуска радиального биения
        /// </summary>
        public static double CalculateParameterFrT(double parameterFpT)
        {
            // Example: FpT 20 gives 18. FpT must already be rounded and set before this is called.
            return CorrectionValueAccuracyParamIso.RoundAccuracyParam(0.9 * parameterFpT);
        }
    }
}
