namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс хранит значение параметра в точке, заданной положением вдоль ширины зубчатого венца.
    /// </summary>
    class AdditionalPointParameters
    {
        /// <summary>
        /// Свойство хранит значение параметра в точке.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Свойство хранит положение точки в процентах от ширины зубчатого венца.
        /// </summary>
        public double PositionPercent { get; set; }
    }
}
