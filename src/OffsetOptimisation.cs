namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Additional options to pass to calculator implementations.
    /// </summary>
    class OffsetOptimisation
    {
        /// <summary>
        /// On a new instance this is false and both offsets are zero.
        /// </summary>
        public bool ComputeOffset { get; set; }
        public double PinionOffset { get; set; }
        public double GearOffset { get; set; }
    }
}
