namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Способ задания основных относительных параметров червячной передачи по ГОСТ 19650-97
    /// </summary>
    public enum BasicRelativeParametersInputTypeGost
    {
        /// <summary>
        /// По межосевому расстоянию
        /// </summary>
        ByCenterDistance,

        /// <summary>
        /// По межосевому расстоянию и коэффициенту диаметра червяка
        /// </summary>
        ByCenterDistanceAndDiametersKoeff,

        /// <summary>
        /// По коэффициенту смещения и коэффициенту диаметра червяка
        /// </summary>
        ByShiftAndDiametersKoeff,

        /// <summary>
        /// По межосевому расстоянию и коэффициенту диаметра червяка (другое написание)
        /// </summary>
        ByCenterDistanceAndDiametersCoeff = ByCenterDistanceAndDiametersKoeff
    }
}
