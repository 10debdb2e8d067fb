namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Допуски DIN 3962 часть 2 (направление зуба), которые читает таблица Din3962Teil2.
    /// </summary>
    internal enum Din3962Teil2Parameters
    {
        /// <summary>
        /// Member order fixes the underlying values 0 to 2; reordering changes them.
        /// </summary>
        Parameter_fBeta,
        Parameter_fHBeta,
        Parameter_fBetaf
    }
}
