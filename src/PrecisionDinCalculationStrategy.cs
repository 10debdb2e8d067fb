/*
 * Runs the DIN precision calculation in two passes. The first pass computes gear data, writes
 * intermediate parameters back to the pair, and runs the geometric and strength analyses. The
 * second pass repeats the base calculation with the DIN middle tolerance ranges taken from the
 * first result. After offsets are filled from the first result, the second result replaces the
 * stored gear data.
 */
using SelroLia.Gears.Plugin.ToleranceTable;
using SelroLia.Gears.Plugin.Tolerances;

namespace SelroLia.Gears.Plugin
{
    internal class PrecisionDinCalculationStrategy : CalculationStrategy
    {
        public PrecisionDinCalculationStrategy(GearPair gearPair, MaterialLoader materialLoader) : base(gearPair, materialLoader)
        {
        }

        public override void DoCalculation(CalculationOptions options)
        {
            GearData gearData = CalculationVariants.GetItems(new CalculationInput { GearPair = _gearPair, CalculationOptions = options });
            _computedData = new ComputedData { GearData = gearData };
            _gearPair.Parameters.AssignIntermediateParameters(_computedData.GearData);

            DoGeometricalAnalysis(options);
            DoStrengthAnalysis(options);
            // The second pass reads the middle tolerance ranges from the first pass's accuracy
            // results and is marked with IsSecondCalculation.
            GearData gearDataEx = CalculationVariants.GetItems(new CalculationInput { GearPair = _gearPair, CalculationOptions = options, MiddleToleranceRanges = _computedData.GearData.AccuracyAnalysisResults.Din.MiddleToleranceRanges, IsSecondCalculation = true });
            FillOffsets(gearDataEx, gearData);
            _computedData.GearData = gearDataEx;
        }

        public override ToleranceRangeType GetToleranceRangeType()
        {
            return ToleranceRangeType.PrecisionDin;
        }

        protected override void PrepareOptions(CalculationOptions options)
        {
            // Analysis options are requested only when the accuracy standard is Din3962; for any
            // other standard the options are left unchanged.
            if (_gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Din3962)
            {
                PrepareOptionsForGeometricalAnalysis(options);
                PrepareOptionsForStrengthAnalysis(options);
            }
        }
    }
}
