namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс хранит пару параметров точности конической передачи: для шестерни и для колеса.
    /// </summary>
    class BevelAccuracyDoublePair
    {
        /// <summary>
        /// Свойство хранит параметр точности шестерни.
        /// </summary>
        public BevelAccuracyParameter Pinion { get; set; } = new BevelAccuracyParameter();

        /// <summary>
        /// Свойство хранит параметр точности колеса.
        /// </summary>
        public BevelAccuracyParameter Wheel { get; set; } = new BevelAccuracyParameter();
    }
}
