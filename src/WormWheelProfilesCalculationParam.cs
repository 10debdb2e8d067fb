namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Входящие и выходящие параметры, связанные с расчетом рабочих профилей червячного колеса в данном шаге
    /// </summary>
    internal class WormWheelProfilesCalculationParam
    {
        /// <summary>
        /// Остаточный коэффициент уравнения для расчета прямой, огибающей рабочие профили червячного колеса от точки впадины до точки
        /// в которой пересекаются левый боковой профиль и право боковой профиль
        /// </summary>
        public double DValue
        {
            // Starts at 0.0 and is independent of the DValue held in the transverse-section
            // output.
            get;
            set;
        }
        /// <summary>
        /// The worm-point data, derivatives and section data are each created with this object and
        /// so are never null initially.
        /// </summary>
        public WormAxialProfilesCalculationParam WormParam
        {
            get;
            set;
        } = new WormAxialProfilesCalculationParam();
        public WormWheelProfileDerivates Derivates
        {
            get;
            set;
        } = new WormWheelProfileDerivates();
        public WormWheelDSectionParam DSections
        {
            get;
            set;
        } = new WormWheelDSectionParam();

    }
}
