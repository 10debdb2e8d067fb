namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Plain holder of computation results, split by standard (ГОСТ, DIN/ISO) and by analysis kind:
    /// geometry, strength and accuracy control. It has no logic, so filling the properties is up to
    /// the code that creates it.
    /// </summary>
    internal class ComputedData
    {
        /// <summary>
        /// Данные о ЗК
        /// </summary>
        public GearData GearData { get; set; }

        /// <summary>
        /// Стандартизированные параметры, согласно ГОСТ по геометрическому расчету
        /// </summary>
        public GostStanardizedAnalysisData GostGeometricalData { get; set; }

        /// <summary>
        /// Стандартизированные параметры, согласно DIN по геометрическому расчету
        /// </summary>
        public DinIso21771StandardizedData DinIsoGeometricalData { get; set; }

        /// <summary>
        /// Численные параметры геометрического расчета
        /// </summary>
        public NumericalComputationData NumericalGeometricalData { get; set; }

        /// <summary>
        /// Стандартизированные параметры, согласно ГОСТ по расчету на прочность
        /// </summary>
        public GostOperationalAnalysisData GostStrengthData { get; set; }

        /// <summary>
        /// Стандартизированные параметры, согласно ISO по расчету на прочность
        /// </summary>
        public IsoOperationalAnalysisData IsoStrengthData { get; set; }
        /// <summary>
        /// Стандартизированные параметры, согласно ГОСТ по контролю точности элементов передачи
        /// </summary>
        public GostControlParameterDeviations GostAccuracyControlParameterDeviations { get; set; }
    }
}
