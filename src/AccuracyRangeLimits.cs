namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Хранит ограничения на изменения точности
    /// </summary>
    internal class AccuracyRangeLimits
    {
        /// <summary>
        /// Верхнее ограничение
        /// </summary>
        public int UpperLimit { get; set; } = 12;

        /// <summary>
        /// Нижнее ограничение
        /// </summary>
        public int LowerLimit { get; set; } = 1;
    }
}
