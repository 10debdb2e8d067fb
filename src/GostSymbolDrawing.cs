namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметры условного изображения по ГОСТ (на шестерню и колесо).
    /// </summary>
    class GostSymbolDrawing
    {
        /// <summary>
        /// Половина диаметра вершин.
        /// </summary>
        public DoublePair HalfDa { get; set; } = new DoublePair();

        /// <summary>
        /// Половина диаметра впадин.
        /// </summary>
        public DoublePair HalfDf { get; set; } = new DoublePair();

        /// <summary>
        /// Глубина.
        /// </summary>
        public DoublePair Depth { get; set; } = new DoublePair();

        /// <summary>
        /// Chamfer offsets, two per side, for pinion and gear. Each property starts as its own
        /// zeroed pair, so values for each side and object are set independently.
        /// </summary>
        public DoublePair ChamferOffset1 { get; set; } = new DoublePair();

        public DoublePair ChamferOffset2 { get; set; } = new DoublePair();

        /// <summary>
        /// Right-side counterparts of the two offsets above.
        /// </summary>
        public DoublePair ChamferOffsetRight1 { get; set; } = new DoublePair();

        public DoublePair ChamferOffsetRight2 { get; set; } = new DoublePair();
    }
}
