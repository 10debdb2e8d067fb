using System;
using SelroLia.Model.Units;
using SelroLia.UI;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметры толщин зубьев СБН и диаметра выступов зубьев колеса Dа.
    /// </summary>
    [Serializable]
    public class DinIsoToleranceParameters
    {
        /// <summary>
        /// Номинальная верхняя граница СБН, мкм
        /// </summary>
        public DoubleDefaultUnitPair ToothThicknessSbnMax { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

        /// <summary>
        /// Номинальная нижняя граница СБН, мкм
        /// </summary>
        public DoubleDefaultUnitPair ToothThicknessSbnMin { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

        /// <summary>
        /// Предельное значение межосевого расстояния aNmax, мм (Eh’max)
        /// </summary>
        public DoubleDefaultUnitParameter CentralDistanceMax { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Предельное значение межосевого расстояния aNmin, мм (Ehs’min)
        /// </summary>
        public DoubleDefaultUnitParameter CentralDistanceMin { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Измеряемый размер диаметра Dy мм (Ey1, Ey2)
        /// </summary>
        public DoubleDefaultUnitPair MeasuredDiameterDy { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

        /// <summary>
        /// Номинальная верхняя граница диаметра Dа мм, (da1e+es1, da2e+es2)
        /// </summary>
        public DoubleDefaultUnitPair DiameterDaMax { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);

        /// <summary>
        /// Номинальная нижняя граница диаметра Dа мм, (da1e+ei1, da2e+ei2)
        /// </summary>
        public DoubleDefaultUnitPair DiameterDaMin { get; set; } = new DoubleDefaultUnitPair(StandardUnits.Length.Millimeter);
    }
}
