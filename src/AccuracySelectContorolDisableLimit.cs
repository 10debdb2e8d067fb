namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Управляет ограничениями на редактирование параметров контроля в таблице
    /// </summary>
    internal class AccuracySelectContorolDisableLimit
    {
        /// <summary>
        /// Диапазон блокируемых галочек выбора контроля выбора контроля
        /// </summary>
        public AccuracyRangeLimits UpperCycleRange { get; set; } = new AccuracyRangeLimits();

        /// <summary>
        /// Диапазон блокируемых галочек выбора контроля выбора контроля
        /// </summary>
        public AccuracyRangeLimits LowerCycleRange { get; set; } = new AccuracyRangeLimits();

        public AccuracySelectContorolDisableLimit(int conrolCount, AccuracyRangeLimits generalNormLimits,
            AccuracyRangeLimits currentLimits)
        {
            // Block ranges are computed only when there is exactly one control per grade of the
            // general range. Otherwise both ranges stay 0..0.
            if (conrolCount == generalNormLimits.UpperLimit - generalNormLimits.LowerLimit + 1)
            {
                LowerCycleRange.LowerLimit = 0;
                LowerCycleRange.UpperLimit = currentLimits.LowerLimit - generalNormLimits.LowerLimit;

                // Example: general 1..12, current 3..8, count 12 gives lower 0..2 and upper 8..12.
                UpperCycleRange.LowerLimit = currentLimits.UpperLimit - generalNormLimits.LowerLimit + 1;
                UpperCycleRange.UpperLimit = conrolCount;
            }
            else
            {
                LowerCycleRange.LowerLimit = 0;
                LowerCycleRange.UpperLimit = 0;

                UpperCycleRange.LowerLimit = 0;
                UpperCycleRange.UpperLimit = 0;
            }
        }
    }
}
