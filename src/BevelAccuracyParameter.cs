namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс хранит параметр точности конической передачи: значение и признак того, что оно нормировано стандартом.
    /// </summary>
    class BevelAccuracyParameter
    {
        /// <summary>
        /// Свойство хранит значение параметра.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Свойство хранит признак того, что значение нормировано стандартом.
        /// </summary>
        public bool IsByStandard { get; set; }
    }
}
