/*
 * Turns a gear pair into gear data by passing it, with calculation options and offset settings, to
 * a GearModelDataCallculation instance and returning the result of its Calculate call. Both
 * GetItems overloads go through one private helper.
 */
namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// The class <c>CalculationVariants</c> to get gear parameters.
    /// </summary>
    class CalculationVariants
    {
        static internal GearData GetItems(GearPair gearPair)
        {
            // Fresh default option objects leave ComputePlots and ComputeOffset false, so this
            // overload requests neither plots nor offset computation.
            return GetItemsFromCalculation(gearPair, new CalculationOptions(), new OffsetOptimisation());
        }
        static internal GearData GetItems(GearPair gearPair, CalculationOptions options, OffsetOptimisation offsetOptimisation)
        {
            return GetItemsFromCalculation(gearPair, options, offsetOptimisation);
        }

        private static GearData GetItemsFromCalculation(GearPair gearPair, CalculationOptions options, OffsetOptimisation offsetOptimisation)
        {
            GearModelDataCallculation calculator = new GearModelDataCallculation(gearPair, options, offsetOptimisation);
            return calculator.Calculate();
        }
    }
}
