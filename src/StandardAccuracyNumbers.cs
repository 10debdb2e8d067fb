namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Хранит стандартизированные степени точности
    /// </summary>
    class StandardAccuracyNumbers
    {
        /// <summary>
        /// Стандартизированный параметр относится к кинематической точности
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public int AccuracyGradeKinematics { get; set; }
        /// <summary>
        /// Стандартизированный параметр относится к плавности работы
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public int AccuracyGradeSmoothOperation { get; set; }
        /// <summary>
        /// Стандартизированный параметр относится к контакту
        /// Стандартизированный параметр из расчетов точности
        /// </summary>
        public int AccuracyGradeContact { get; set; }
    }
}
