namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Holds the general limits plus the current limits for pinion, wheel and the whole gearing.
    /// Each starts as a separate AccuracyRangeLimits with the default 1..12.
    /// </summary>
    internal class AccuracyNormRangeLimits
    {
        /// <summary>
        /// Ограничения производственных погрешностей в зависимости по межосевому расстоянию
        /// </summary>
        public AccuracyRangeLimits GeneralNormLimits { get; set; } = new AccuracyRangeLimits();

        /// <summary>
        /// Текущее ограничение производственных погрешностей для шестерни
        /// </summary>
        public AccuracyRangeLimits CurrentLimitsPinion { get; set; } = new AccuracyRangeLimits();

        /// <summary>
        /// Текущее ограничение производственных погрешностей для колеса
        /// </summary>
        public AccuracyRangeLimits CurrentLimitsWheel { get; set; } = new AccuracyRangeLimits();

        /// <summary>
        /// Устанавливаемое ограничения производственных погрешностей для всей зубчатой пары
        /// </summary>
        public AccuracyRangeLimits CurrentLimitsGearing { get; set; } = new AccuracyRangeLimits();
    }
}
