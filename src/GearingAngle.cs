/*
 * Returns Inv(angle) − Inv(tanPressAngle) − 2·combineOffset·tan(pressAngle)/combineTeethNumber,
 * zero at the sought angle, which CalculateGearingAngle drives to zero. Gost and DinIso use the
 * same formula and any other standard gives 0. With combineOffset 0 the root is angle =
 * tanPressAngle.
 */
namespace SelroLia.Gears.Plugin
{
    class GearingAngle
    {
        public static double FormulaCalculateAngle(double tanPressAngle, double pressAngle, double combineOffset, double combineTeethNumber, double angle, GeometricCalculationStandard geometricCalculationStandard)
        {
            double formula = 0;
            if (geometricCalculationStandard == GeometricCalculationStandard.Gost)
            {
                formula = Inv.CalculateInv(angle) - (Inv.CalculateInv(tanPressAngle) + 2 * combineOffset * System.Math.Tan(pressAngle) / combineTeethNumber);
            }
            else if (geometricCalculationStandard == GeometricCalculationStandard.DinIso)
            {
                formula = Inv.CalculateInv(angle) - (Inv.CalculateInv(tanPressAngle) + 2 * System.Math.Tan(pressAngle) * combineOffset / combineTeethNumber);
            }
            return formula;
        }
    }
}
