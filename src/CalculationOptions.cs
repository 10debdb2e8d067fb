namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// The class <c>CalculationOptions</c> options that are not parameters.
    /// </summary>
    class CalculationOptions
    {
        /// <summary>
        /// If we need to compute plots.
        /// </summary>
        public bool ComputePlots { get; set; }
    }
}
