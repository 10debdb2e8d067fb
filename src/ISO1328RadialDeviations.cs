namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Контроль радиальных отклонений по ISO 1328
    /// </summary>
    internal class ISO1328RadialDeviations
    {
        /// <summary>
        /// Радиальное биение зубчатого венца FrT
        /// </summary>
        public AccuracyDataPair ParameterFrT { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Местное биение венца зубчатого зацепления FK
        /// </summary>
        public AccuracyDataPair ParameterFdoubleDashi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Предельное значение параметра се Fī″. Параметр контроля fīī″
        /// </summary>
        public AccuracyDataPair Parameter_fDoubledashi { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Отношение фактического радиального биения зубчатого венца колеса. Параметр контроля ffr
        /// </summary>
        public AccuracyDataPair ParameterFr { get; set; } = new AccuracyDataPair();
    }
}
