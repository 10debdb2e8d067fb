namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметры вала шестерни для расчета по ISO 6336 (коэффициент K', нагрузка F_sh)
    /// </summary>
    class IsoShaftParameters
    {
        /// <summary>
        /// Диаметр вала шестерни d_sh
        /// </summary>
        public double DiameterDsh { get; set; }

        /// <summary>
        /// Расстояние между опорами вала l
        /// </summary>
        public double LengthL { get; set; }

        /// <summary>
        /// Смещение шестерни относительно середины пролета s
        /// </summary>
        public double OffsetS { get; set; }
    }
}
