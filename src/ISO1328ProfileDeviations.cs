namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Контроль отклонения профиля зуба по ISO 1328
    /// </summary>
    internal class ISO1328ProfileDeviations
    {
        /// <summary>
        /// отношение фактических отклонений профиля зуба к предельным эти показатели. Параметр контроля fHAlfaT
        /// </summary>
        public AccuracyDataPair Parameter_fHAlfaT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Отношение фактического отклонения формы профиля
        /// к предельному. Параметр контроля ffαT.
        /// </summary>
        public AccuracyDataObj Parameter_ffAlfaT { get; set; } = new AccuracyDataObj();

        /// <summary>
        /// Интегральный показатель FαT
        /// </summary>
        public AccuracyDataPair ParameterFAlfaT { get; set; } = new AccuracyDataPair();
    }
}
