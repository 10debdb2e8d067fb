namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Данные из формы ввода контроля ДО.
    /// </summary>
    class IsoDeviationsParametersUserInput
    {
        /// <summary>
        /// Толщины зубьев шестерни и колеса на номинальном межосевом расстояние Sbn max.
        /// </summary>
        public DoublePair ToothThicknessSbnMax { get; set; } = new DoublePair();

        /// <summary>
        /// Толщины зубьев шестерни и колеса на номинальном межосевом расстояние Sbn min.
        /// </summary>
        public DoublePair ToothThicknessSbnMin { get; set; } = new DoublePair();

        /// <summary>
        /// Измерительный диаметр Dy.
        /// </summary>
        public GearingStandardizedParameter MeasuredDiameterDy { get; set; } = new GearingStandardizedParameter();

        /// <summary>
        /// Диаметры окружности вершин DA (первая шестерня, вторая колесо).
        /// </summary>
        public DoublePair DiameterDaMax { get; set; } = new DoublePair();

        /// <summary>
        /// Диаметры окружности вершин DA (первая шестерня, вторая колесо).
        /// </summary>
        public DoublePair DiameterDaMin { get; set; } = new DoublePair();

        /// <summary>
        /// Межосевое расстояние максимальное.
        /// </summary>
        public double CentralDistanceMax { get; set; }

        /// <summary>
        /// Межосевое расстояние минимальное.
        /// </summary>
        public double CentralDistanceMin { get; set; }
    }
}
