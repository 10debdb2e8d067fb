namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Стандартизованные входные параметры контроля размеров по ГОСТ
    /// </summary>
    class InputParametersGostDefine
    {
        /// <summary>
        /// Диаметр измерительного ролика по ГОСТ 2475 (ближайший к 1,7·m)
        /// </summary>
        public double RollDiameterSize { get; set; }

        /// <summary>
        /// Определение стандартизованных входных параметров по расчетным параметрам передачи
        /// </summary>
        public static InputParametersGostDefine CalculateInputParam(StandardValuesLoader loader, EstimatedParameters estimatedParameters)
        {
            // A new instance is built on every call. The roll diameter is its only value, and it
            // is derived from the loader together with the estimated parameters.
            return new InputParametersGostDefine
            {
                RollDiameterSize = DefineRollDiameter.Define(loader, estimatedParameters)
            };
        }
    }
}
