namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Контроль отклонения направления зуба по ISO 1328
    /// </summary>
    internal class ISO1328HelixDeviations
    {
        /// <summary>
        /// Среднее арифметическое абсолютное значение отклонения направления зуба
        /// </summary>
        public AccuracyDataPair Parameter_fHBetaT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Предельное значение параметра fHβT. Параметр контроля fHβT6
        /// </summary>
        public AccuracyDataPair Parameter_fHBetaT6 { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Параметр контроля ffBetaT
        /// </summary>
        public AccuracyDataPair Parameter_ffBetaT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Интегральный показатель погрешности направления зуба
        /// FβT
        /// </summary>
        public AccuracyDataPair ParameterFBetaT { get; set; } = new AccuracyDataPair();
    }
}
