namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Способ задания основных относительных параметров червячной передачи
    /// </summary>
    public enum BasicRelativeParametersInputType
    {
        /// <summary>
        /// По межосевому расстоянию и коэффициенту смещения
        /// </summary>
        ByCentereDistanceAndShift,

        /// <summary>
        /// По делительному углу подъёма и коэффициенту смещения
        /// </summary>
        ByReferenceLeadAngleAndShift,

        /// <summary>
        /// По делительному диаметру червяка и коэффициенту смещения
        /// </summary>
        ByReferenceDiameterAndShift,

        /// <summary>
        /// По межосевому расстоянию и делительному диаметру червяка
        /// </summary>
        ByCentereDistanceAndReferenceDiameter
    }
}
