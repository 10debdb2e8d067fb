namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Верхнее, среднее и нижнее отклонение нормальной толщины зуба
    /// </summary>
    internal class WormNormalToothThicknessDeviations
    {
        /// <summary>
        /// Верхнее значение нормальной толщины зуба
        /// </summary>
        public WormDoublePair UpperDeviation
        {
            // Each deviation is an eagerly created worm/wheel pair. No ordering between upper,
            // middle and lower is enforced here.
            get;
            set;
        } = new WormDoublePair();
        /// <summary>
        /// Среднее значение отклонения нормальной толщины зуба
        /// </summary>
        public WormDoublePair MiddleDeviation
        {
            get;
            set;
        } = new WormDoublePair();
        /// <summary>
        /// Нижнее значение отклонения нормальной толщины зуба
        /// </summary>
        public WormDoublePair LowerDeviation
        {
            get;
            set;
        } = new WormDoublePair();
    }
}
