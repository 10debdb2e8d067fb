namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Контроль отклонения шага по ISO 1328
    /// </summary>
    internal class ISO1328PitchDeviations
    {
        /// <summary>
        /// Отношение фактических отклонений отдельного шага к предельным
        /// отклонениям в пределах зубчатого венца. Параметр контроля fp.
        /// </summary>
        public AccuracyDataPair Parameter_fpT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Отношение фактических отклонений основного шага к предельным 
        /// отклонениям. Параметр контроля fPb
        /// </summary>
        public AccuracyDataPair Parameter_fpb { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Отношение фактического колебания длины окружного шага к предельному колебанию длины шага. Параметр контроля FpT
        /// </summary>
        public AccuracyDataPair ParameterFpT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Отношение фактического колебания длины k шагов к предельному колебанию длины k шагов
        /// </summary>
        public AccuracyDataPair ParameterFpkT { get; set; } = new AccuracyDataPair();
    }
}
