namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс хранит пару значений параметра конической передачи: для шестерни и для колеса.
    /// </summary>
    class BevelDoublePair
    {
        /// <summary>
        /// Свойство хранит значение параметра для шестерни.
        /// </summary>
        public double Pinion { get; set; }

        /// <summary>
        /// Свойство хранит значение параметра для колеса.
        /// </summary>
        public double Wheel { get; set; }
    }
}
