namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметр точности червячной передачи: значение и признак того, что оно нормировано стандартом
    /// </summary>
    internal class WormAccuracyParameter
    {
        /// <summary>
        /// Значение параметра
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Значение нормировано стандартом
        /// </summary>
        public bool IsByStandard { get; set; }
    }
}
