namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Channel (groove) sizes of a chevron gear, each stored as a pinion/gear pair. Every property
    /// starts as its own zeroed DoublePair, so a value can be written without a null check.
    /// </summary>
    class ChevronParameters
    {
        /// <summary>
        /// Глубина канавки минимальная и максимальная (на шестерню и колесо).
        /// </summary>
        public DoublePair ChannelDepth { get; set; } = new DoublePair();

        /// <summary>
        /// Глубина канавки максимальная (расчетная) (на шестерню и колесо).
        /// </summary>
        public DoublePair ChannelDepthLimit { get; set; } = new DoublePair();

        /// <summary>
        /// Половина глубины канавки (на шестерню и колесо).
        /// </summary>
        public DoublePair ChannelHalfDepth { get; set; } = new DoublePair();

        /// <summary>
        /// Диаметр окружности впадин канавки (на шестерню и колесо).
        /// </summary>
        public DoublePair ChannelDiameter { get; set; } = new DoublePair();

        /// <summary>
        /// Радиус окружности впадин канавки (на шестерню и колесо).
        /// </summary>
        public DoublePair ChannelRadius { get; set; } = new DoublePair();
    }
}
