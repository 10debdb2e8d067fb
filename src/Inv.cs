/*
 * Returns tan(angle) − angle; 0.349066 rad gives about 0.014904.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class Inv
    {
        public static double CalculateInv(double angle)
        {
            double Inv = Math.Tan(angle) - angle;
            return Inv;
        }
    }
}
