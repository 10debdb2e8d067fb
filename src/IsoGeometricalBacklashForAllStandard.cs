namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Данные, полученные при расчете среднего бокового зазора для всех стандартов.
    /// </summary>
    class IsoGeometricalBacklashForAllStandard
    {
        /// <summary>
        /// Боковой зазор jbn.
        /// </summary>
        public double BacklashJbn { get; set; }

        /// <summary>
        /// Боковой зазор jwt.
        /// </summary>
        public double BacklashJwt { get; set; }

        /// <summary>
        /// Боковой зазор jr.
        /// </summary>
        public double BacklashJr { get; set; }
    }
}
