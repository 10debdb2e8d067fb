/*
 * Finds the profile angle at another diameter as
 * acos(pithDiameter·cos(tanPressAngle)/adjustedDiameter). For example 100, 0.3491 rad and 110 give
 * about 0.547 rad, and a ratio above 1 returns 0.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class AdjustedPressAngle
    {
        public static double Angle(double pithDiameter, double tanPressAngle, double adjustedDiameter)
        {
            double adjustedPressAngle;
            double temp = pithDiameter * Math.Cos(tanPressAngle) / adjustedDiameter;
            if (temp <= 1)
            {
                adjustedPressAngle = Math.Acos(temp);
            }
            else
            {
                adjustedPressAngle = 0;
            }
            return adjustedPressAngle;
        }
    }
}
