namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Контроль размера по ГОСТ 1643-81 Основные нормы взаимозаменяемости. Цилиндрические передачи. Допуски
    /// </summary>
    internal class Gost1643DiametersNorm
    {
        /// <summary>
        /// Диаметр, относительно которого назначается радиальное биение
        /// </summary>
        public AccuracyDataPair ParameterEda { get; set; } = new AccuracyDataPair();

        /// <summary>
        /// Размер наружного диаметра при контроле радиального биения зубчатого венца по ГОСТ 1643-81
        /// </summary>
        public AccuracyDataPair ParameterTda { get; set; } = new AccuracyDataPair();
    }
}
