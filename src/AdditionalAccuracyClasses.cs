namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Хранит дополнительные данные
    /// вызванные желаением задавать параметры диалога
    /// </summary>
    class AdditionalAccuracyClasses
    {
        /// <summary>
        /// Хранит выбраную группу точности(IV-XIII) в диалоге задания параметров ГОСТ 1643-81
        /// Стандартизированный параметр
        /// </summary>
        public CenterDistanceAccuracyClassGost1643 CenterDistanceAccuracyClassGost1643 { get; set; } = CenterDistanceAccuracyClassGost1643.IV;

        /// <summary>
        /// Хранит выбранный тип бокового зазора для стандарта ГОСТ 1643-81
        /// Стандартизированный параметр
        /// </summary>
        public BacklashAccuracyTypeGost1643 BacklashAccuracyTypeGost1643 { get; set; } = BacklashAccuracyTypeGost1643.c;
    }
}
