using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Статический класс, в котором вычисляются скорректированные углы.
    /// </summary>
    internal class AdjustedPressureAngleDinIso
    {
        /// <summary>
        /// Вычисление скорректированного угла зацепления эквивалентного зубчатого колеса в торцевом сечении входящей пары. 
        /// </summary>
        public static double Calculate(double tanPressureAngle, double pithDiameter, double adjustedDiameter)
        {
            // cos(αy) = cos(α)·d/dy, so dy must be at least d·cos(α), the base diameter. A smaller
            // dy makes the ratio exceed 1 and Acos returns NaN.
            double adjustedPressureAngle = Math.Acos(Math.Cos(tanPressureAngle) * pithDiameter / adjustedDiameter);
            return adjustedPressureAngle;
        }
    }
}
