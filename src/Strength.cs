namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Holds results of the stress, sliding and contact-line analysis. Every array stays null until
    /// filled. Ranks differ: most fields are three-dimensional, LengthContactLine and
    /// ExtremumContactLine are two-dimensional, and the Max fields are one-dimensional with one
    /// value per step. Index order must match the code that fills them. ХDataArray begins with a
    /// Cyrillic letter, so a search or reference typed with a Latin X will not find it.
    /// XCoordinateGearingPoint and YCoordinateGearingPoint are meant to be read together. Keep
    /// their shapes equal, because each x element pairs with the y element at the same indices.
    /// </summary>
    class Strength
    {
        /// <summary>
        /// Контактное напряжение шестерни
        /// </summary>
        public double[,,] ConactStressPinion { get; set; }
        /// <summary>
        /// Контактное напряжение колеса
        /// </summary>
        public double[,,] ConactStressGear { get; set; }
        /// <summary>
        /// Напряжение на изгиб в ножке зуба шестерни
        /// </summary>
        public double[,,] BendingStressPinion { get; set; }
        /// <summary>
        /// Напряжение на изгиб в ножке зуба колеса
        /// </summary>
        public double[,,] BendingStressGear { get; set; }
        /// <summary>
        /// Экстремальные напряжение на изгиб в ножке зуба шестерни
        /// </summary>
        public double[,,] ExtremumBendingStressPinion { get; set; } //экстремальные напряженя на изгиб в ножке зуба шестерни
        /// <summary>
        /// Экстремальные напряжение на изгиб в ножке зуба колеса
        /// </summary>
        public double[,,] ExtremumBendingStressGear { get; set; }//экстремальные напряженя на изгиб в ножке зуба колеса
        /// <summary>
        /// Максимальные экстремальные напряжения изгиба для каждого шага шестерни
        /// </summary>
        public double[] MaxExtremumBendingStressPinion { get; set; }
        /// <summary>
        /// Максимальные экстремальные напряжения изгиба для каждого шага колеса
        /// </summary>
        public double[] MaxExtremumBendingStressGear { get; set; }
        /// <summary>
        /// Линия влияния при расчете на изгиб
        /// </summary>
        public double[,,] ХDataArray { get; set; }
        /// <summary>
        /// Экстремальные контактные напряжения шестерни
        /// </summary>
        public double[,,] ExtremumConactStressPinion { get; set; } //экстремальные контактные напряжения шестерни
        /// <summary>
        /// Экстремальные контактные напряжения колеса
        /// </summary>
        public double[,,] ExtremumConactStressGear { get; set; } //экстремальные контактные напряжения колеса
        /// <summary>
        /// Максимальные экстремальные контактные напряжения шестерни
        /// </summary>
        public double[] MaxExtremumConactStressPinion { get; set; }
        /// <summary>
        /// Максимальные экстремальные контактные напряжения колеса
        /// </summary>
        public double[] MaxExtremumConactStressGear { get; set; }
        /// <summary>
        /// Приведенный радиус кривизны для шестерни
        /// </summary>
        public double[,,] PinionGeringRadius { get; set; }
        /// <summary>
        /// Приведенный радиус кривизны для колеса
        /// </summary>
        public double[,,] GearGeringRadius { get; set; }
        /// <summary>
        /// Длина контактной линии
        /// </summary>
        public double[,] LengthContactLine { get; set; }
        /// <summary>
        /// Скорость скольжения
        /// </summary>
        public double[,,] SlippingVelocity { get; set; }
        /// <summary>
        /// Экстремальные скорости скольжения
        /// </summary>
        public double[,,] ExtremumSlippingVelocity { get; set; }
        /// <summary>
        /// This is two-dimensional like LengthContactLine, unlike the other Extremum fields, so it
        /// takes two subscripts.
        /// </summary>
        public double[,] ExtremumContactLine { get; set; } //длина контактной линии.
        /// <summary>
        /// Коэффициент скольжения шестерни
        /// </summary>
        public double[,,] SlippingCoefficientPinion { get; set; }
        /// <summary>
        /// Коэффициент скольжения колеса
        /// </summary>
        public double[,,] SlippingCoefficientGear { get; set; }
        /// <summary>
        /// Экстремальные коэффициента скольжения шестерни
        /// </summary>
        public double[,,] ExtremumSlippingCoefficientPinion { get; set; }
        /// <summary>
        /// Экстремальные коэффициенты скольжения колеса
        /// </summary>
        public double[,,] ExtremumSlippingCoefficientGear { get; set; }
        /// <summary>
        /// X-coordinate зацепления рассчитывается по границам контактной линии в направлении до высоты зуба в точках множества {(XP)j,k,tvin|v∈ Ω }
        /// В каждой точке зацеплении отдельно для каждой длины зацепления вычисляются контактные точки.Высота зацепления рассчитывается как
        /// до верхних(D) частей зуба и к нижней(D) часть зуба в следующих точках.
        /// </summary>
        public double[,,] XCoordinateGearingPoint { get; set; }
        /// <summary>
        /// Y- coordinate зацепления рассчитывается по границам контактной линии в направлении до высоты зуба в точках множества {(YP)j,k,tvin|v∈ Ω }
        /// В каждой точке зацеплении отдельно для каждой длины зацепления вычисляются контактные точки.Высота зацепления рассчитывается как
        /// до верхних(D) частей зуба и к нижней(D) часть зуба в следующих точках.
        /// </summary>
        public double[,,] YCoordinateGearingPoint { get; set; }
    }
}
