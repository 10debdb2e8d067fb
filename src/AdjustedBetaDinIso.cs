using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Статический класс, в котором вычисляется скорректированный угол наклона.
    /// </summary>
    internal class AdjustedBetaDinIso
    {
        /// <summary>
        /// Вычисление скорректированного угла наклона эквивалентного зубчатого колеса.
        /// </summary>
        public static double Calculate(double radToothLeaningAngle, double pithDiameter, double adjustedDiameter)
        {
            // The helix angle grows with diameter: tan(βy) = tan(β)·dy/d. Angles are in radians,
            // and at dy = d the input angle comes back unchanged.
            double adjustedBeta = Math.Atan(Math.Tan(radToothLeaningAngle) * adjustedDiameter / pithDiameter);
            return adjustedBeta;
        }
    }
}
