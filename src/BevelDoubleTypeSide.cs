namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс хранит пару значений параметра зуба конической передачи: для приводной и для обратной стороны.
    /// </summary>
    class BevelDoubleTypeSide
    {
        /// <summary>
        /// Свойство хранит значение параметра для приводной стороны.
        /// </summary>
        public double DriveSide { get; set; }

        /// <summary>
        /// Свойство хранит значение параметра для обратной стороны.
        /// </summary>
        public double CoastSide { get; set; }
    }
}
