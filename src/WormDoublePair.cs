namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Пара значений типа double, чтобы разделить параметры для червяка и червячного колеса
    /// </summary>
    internal class WormDoublePair
    {
        /// <summary>
        /// Значение для червяка
        /// </summary>
        public double Worm
        {
            get;
            set;
        }
        /// <summary>
        /// Значение для червячного колеса
        /// </summary>
        public double Wheel
        {
            get;
            set;
        }
        /// <summary>
        /// Возвращает в зависимости от типа зуба - червяка или червячного колеса соответствующее ему параметру
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal double GetValue(WormToothType type)
        {
            // Every value other than Worm, including values outside the enum, returns Wheel.
            return type == WormToothType.Worm ? Worm : Wheel;
        }
    }
}
