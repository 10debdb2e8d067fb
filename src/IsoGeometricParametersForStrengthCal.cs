namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класса для сохранения входных параметров геометрии
    /// </summary>
    class IsoGeometricParametersForStrengthCal
    {
        /// <summary>
        /// Класс для вычиления параметров ISO 6336
        /// </summary>
        public IsoShaftParameters IsoShaftParameters { get; set; } = new IsoShaftParameters();

        /// <summary>
        /// Толщина обода в месте сопряжения вала и обода шестерни
        /// </summary>
        public double ThicknessSRPinion { get; set; }

        /// <summary>
        /// Толщина обода в месте сопряжения вала и обода колеса
        /// </summary>
        public double ThicknessSRGear { get; set; }

    }


}
