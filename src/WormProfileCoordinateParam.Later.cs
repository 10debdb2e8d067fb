namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Координаты осевого профиля одного участка.
    /// </summary>
    class WormProfileCoordinateParam
    {
        /// <summary>
        /// Координату X.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Координату Y.
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Вспомогательный параметр Angle.
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        /// Угол наклона касательной к текущей точке профиля.
        /// </summary>
        public double TangentAngle { get; set; }
    }
}
