namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Данные для контроля по DIN 3962 Teil 2
    /// </summary>
    internal class Din3962DataTeil2
    {
        /// <summary>
        /// Максимальный параметр направления зуба. Параметр контроля
        /// FβT
        /// </summary>
        public AccuracyDataPair ParameterFBeta { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Параметр контроля fHβT
        /// </summary>
        public AccuracyDataPair Parameter_fHBeta { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Предельное значение параметра fHβ, измеренное при малой доле максимального
        /// осевого коэффициента перекрытия. Параметр контроля fHβT5
        /// </summary>
        public AccuracyDataPair Parameter_fHBeta5 { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// отношение наибольшего измеренного параметра fHβ внутри диапазона
        /// движения рейки на ширине венца к предельному значению fHβT. Параметр контроля
        /// fβfT
        /// </summary>
        public AccuracyDataPair Parameter_fBetaf { get; set; } = new AccuracyDataPair();
    }
}
