/*
 * Returns the 1×2 point (r·sin angle, r·cos angle) with r = diameter/2, so angle 0 points along
 * +y.
 */
namespace SelroLia.Gears.Plugin
{
    class Arc
    {
        public static double[,] CalculateArc(double diameter, double angle)
        {
            return new double[,]
            {
                { (diameter * System.Math.Sin(angle))/2, (diameter * System.Math.Cos(angle))/2 }
            };
        }
    }
}
