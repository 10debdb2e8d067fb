namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Клас в котором хранятся промежуточные расчеты
    /// </summary>
    internal class IntermediateParameters
    {
        /// <summary>
        /// Число зубьев шестерни
        /// </summary>
        public double PinionTeethNumber { get; set; }

        /// <summary>
        /// Число зубьев колеса
        /// </summary>
        public double GearTeethNumber { get; set; }

        /// <summary>
        /// Смещение режущего инструмента - шестерня
        /// </summary>
        public double PinionOffset { get; set; }

        /// <summary>
        /// Смещение режущего инструмента - колесо
        /// </summary>
        public double GearOffset { get; set; }

        /// <summary>
        /// Межосевое расстояние
        /// </summary>
        public double CenterDistance { get; set; }

        /// <summary>
        /// Сумма коэффициентов смещения
        /// </summary>
        public double CenterDistanceCorrections { get; set; }

        /// <summary>
        /// Диаметр вершин зубьев шестерни
        /// </summary>
        public double PinionDiameterDa { get; set; }

        /// <summary>
        /// Диаметр вершин зубьев колса
        /// </summary>
        public double GearDiameterDa { get; set; }

        /// <summary>
        /// Входные данные для параметров STb1 STb2 K VK ISO. User Input
        /// </summary>
        public IsoDeviationsParametersUserInput IsoDeviationsParametersUserInput { get; set; } = new IsoDeviationsParametersUserInput();

        /// <summary>
        /// Circular pitch backlash calculation.
        /// </summary>
        public IsoFirstCalculationBacklash IsoFirstCalculationBacklash { get; set; } = new IsoFirstCalculationBacklash();
    }
}
