namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметр точности для червяка и колеса
    /// </summary>
    internal class WormAccuracyDoublePair
    {
        /// <summary>
        /// Червяк
        /// </summary>
        public WormAccuracyParameter Worm { get; set; } = new WormAccuracyParameter();

        /// <summary>
        /// Колесо
        /// </summary>
        public WormAccuracyParameter Wheel { get; set; } = new WormAccuracyParameter();
    }
}
