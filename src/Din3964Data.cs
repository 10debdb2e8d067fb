namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Данные для контроля согласно DIN 3964
    /// </summary>
    internal class Din3964Data
    {
        /// <summary>
        /// Предельное отклонение межосевого расстояния од-
        /// ного из заданных профилей относительно оси нарезанного
        /// зубчатого колеса
        /// </summary>
        public double ParameterAae { get; set; }

        /// <summary>
        /// Предельное отклонение межосевого расстояния одно-
        /// го из заданных профилей относительно оси контрольного
        /// колеса
        /// </summary>
        public double ParameterAai { get; set; }

        /// <summary>
        /// Предельное отклонение до половины среднего значения пере-
        /// крытий в цилиндрических зубчатых передачах
        /// </summary>
        public double Parameter_fSummBeta { get; set; }
    }
}
