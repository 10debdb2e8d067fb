namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс, объединяющий данные червяка. Коллекция для передачи в функции
    /// </summary>
    internal class WormGearData
    {
        /// <summary>
        /// Класс объединяющий стандартные геометрические параметры червяка
        /// </summary>
        public WormStandardGeometricalParameters WormStandardGeometricalParameters
        {
            // Every member is built together with the container. Functions therefore receive
            // complete, default-filled sub-objects, but replacing one with null is not prevented.
            get;
            set;
        } = new WormStandardGeometricalParameters();
        /// <summary>
        /// Класс объединяющий выходные параметры червяка
        /// </summary>
        public WormOutParameters WormOutParameters
        {
            get;
            set;
        } = new WormOutParameters();
        /// <summary>
        /// Класс объединяющий модельные данные, определяющие тип червяка
        /// </summary>
        public WormTypeModelData WormTypeModelData
        {
            get;
            set;
        } = new WormTypeModelData();
        /// <summary>
        /// Класс объединяющий параметры для проверочного расчета червяка
        /// </summary>
        public WormCheckParameters CheckParameters
        {
            // The check and accuracy-grade data travel with the geometry in the same container
            // instance.
            get;
            set;
        } = new WormCheckParameters();
        /// <summary>
        /// Класс объединяющий стандартные степени точности для червяка согласно ГОСТ
        /// </summary>
        public WormStandardAccuracyNumbersGost AccuracyGradesGost
        {
            get;
            set;
        } = new WormStandardAccuracyNumbersGost();
    }
}
