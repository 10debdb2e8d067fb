namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс хранит параметры размещения зубчатого колеса в сборке: повороты вокруг осей и смещения вдоль осей.
    /// </summary>
    class AssemblyPositioningParams
    {
        /// <summary>
        /// Свойство хранит угол поворота вокруг оси X.
        /// </summary>
        public double RotationAroundX { get; set; }

        /// <summary>
        /// Свойство хранит угол поворота вокруг оси Y.
        /// </summary>
        public double RotationAroundY { get; set; }

        /// <summary>
        /// Свойство хранит угол поворота вокруг оси Z.
        /// </summary>
        public double RotationAroundZ { get; set; }

        /// <summary>
        /// Свойство хранит смещение вдоль оси X.
        /// </summary>
        public double TranslationByX { get; set; }

        /// <summary>
        /// Свойство хранит смещение вдоль оси Y.
        /// </summary>
        public double TranslationByY { get; set; }

        /// <summary>
        /// Свойство хранит смещение вдоль оси Z.
        /// </summary>
        public double TranslationByZ { get; set; }
    }
}
