namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Степени точности червячной передачи и вид сопряжения по ГОСТ 3675-81
    /// </summary>
    internal class WormStandardAccuracyNumbersGost
    {
        /// <summary>
        /// Степень точности по нормам кинематической точности
        /// </summary>
        public int AccuracyGradeKinematics { get; set; }

        /// <summary>
        /// Степень точности по нормам плавности работы червяка
        /// </summary>
        public int AccuracyGradeSmoothOperationWorm { get; set; }

        /// <summary>
        /// Степень точности по нормам плавности работы колеса
        /// </summary>
        public int AccuracyGradeSmoothOperationWheel { get; set; }

        /// <summary>
        /// Степень точности по нормам плавности работы передачи
        /// </summary>
        public int AccuracyGradeSmoothOperationGearing { get; set; }

        /// <summary>
        /// Степень точности по нормам контакта
        /// </summary>
        public int AccuracyGradeContact { get; set; }

        /// <summary>
        /// Вид сопряжения
        /// </summary>
        public WormCouplingAccuracyTypeGost3675 AccuracyGradeCoupling { get; set; }

        /// <summary>
        /// Вид допуска на боковой зазор
        /// </summary>
        public WormBacklashAccuracyTypeGost3675 BacklashAccuracy { get; set; }

        /// <summary>
        /// Допустимые степени точности по нормам плавности
        /// </summary>
        public AccuracyNormRangeLimits SmoothRangeLimits { get; set; } = new AccuracyNormRangeLimits();

        /// <summary>
        /// Допустимые степени точности по нормам контакта
        /// </summary>
        public AccuracyNormRangeLimits ContactRangeLimits { get; set; } = new AccuracyNormRangeLimits();

        /// <summary>
        /// Допустимые виды сопряжения
        /// </summary>
        public AccuracyNormRangeLimits CouplingRangeLimits { get; set; } = new AccuracyNormRangeLimits();
    }
}
