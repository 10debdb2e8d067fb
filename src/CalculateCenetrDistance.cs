/*
 * Returns combineTeethNumber·module·cos(tanPressAngle) over
 * 2·cos(toothLeaningAngle)·cos(gearingAngle), with all angles in radians.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class CalculateCenetrDistance
    {
        public static double Distance(double module, double tanPressAngle, double toothLeaningAngle, double combineTeethNumber, double gearingAngle)
        {
            return (combineTeethNumber * module * Math.Cos(tanPressAngle)) / (2 * Math.Cos(toothLeaningAngle) * Math.Cos(gearingAngle));
        }
    }
}
