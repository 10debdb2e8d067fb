namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Holds derived cylindrical data; ToothLeaningAngleForTip stays zero until it is assigned.
    /// </summary>
    class CylindricalInformationParameters
    { 
        /// <summary>
        /// Угол наклона зуба на вершине.
        /// </summary>
        public double ToothLeaningAngleForTip { get; set; }
    }
}
