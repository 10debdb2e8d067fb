namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Номинальные общие параметры.
    /// </summary>
    class NominalGeneralParameters
    {
        /// <summary>
        /// Начальные диаметры (Пин, Кол).
        /// </summary>
        public DoublePair PitchDiameter { get; set; } = new DoublePair();

        /// <summary>
        /// Основные диаметры (Пин, Кол).
        /// </summary>
        public DoublePair BasicDiameter { get; set; } = new DoublePair();

        /// <summary>
        /// Диаметр выступов (Пин, Кол).
        /// </summary>
        public DoublePair DaDiameter { get; set; } = new DoublePair();

        /// <summary>
        /// Диаметр впадин (Пин, Кол).
        /// </summary>
        public DoublePair DfDiameter { get; set; } = new DoublePair();

        /// <summary>
        /// Рабочие диаметры (Пин, Кол).
        /// </summary>
        public DoublePair WorkDiameter { get; set; } = new DoublePair();      

        /// <summary>
        /// Нормальныйная окружностный шаг.
        /// </summary>
        public double NormalPitch { get; set; }

        /// <summary>
        /// Торцевой окружностный шаг.
        /// </summary>
        public double TransversePitch { get; set; }

        /// <summary>
        /// Межосевое расстояние.
        /// </summary>
        public double CentralDistance { get; set; }

        /// <summary>
        /// Угол зацепления.
        /// </summary>
        public double GearingAngle { get; set; }

        /// <summary>
        /// Нормальная окружная толщина зубьев (Пин, Кол).
        /// </summary>
        public DoublePair NormalPitchToothThickness { get; set; } = new DoublePair();

        /// <summary>
        /// Торцевая окружная толщина зубьев (Пин, Кол).
        /// </summary>
        public DoublePair TransversePitchToothThickness { get; set; } = new DoublePair();

        /// <summary>
        /// Коэффициент торцевого перекрытия.
        /// </summary>
        public double EpsilonAlfa { get; set; }

        /// <summary>
        /// Коэффициент осевого перекрытия.
        /// </summary>
        public double EpsilonBeta { get; set; }

        /// <summary>
        /// Коэффициент суммарного перекрытия.
        /// </summary>
        public double EpsilonGamma { get; set; }
    }
}
