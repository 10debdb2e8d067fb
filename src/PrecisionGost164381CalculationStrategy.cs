/*
 * Runs the precision calculation for the PrecisionGost164381 tolerance range type in two passes.
 * The first pass computes gear data and writes intermediate parameters back to the pair. It then
 * forces the GOST geometric and deviation flags, runs geometric analysis, builds accuracy norms
 * from the resulting nominal offsets, and runs strength analysis. The second pass reruns the base
 * calculation with those middle tolerance ranges and nominal offsets. Its result, with offsets
 * filled from the first, replaces the stored gear data.
 */
using SelroLia.Gears.Plugin.ToleranceTable;
using SelroLia.Gears.Plugin.Tolerances;

namespace SelroLia.Gears.Plugin
{
    internal class PrecisionGost164381CalculationStrategy : CalculationStrategy
    {
        public PrecisionGost164381CalculationStrategy(GearPair gearPair, MaterialLoader materialLoader) : base(gearPair, materialLoader)
        {
        }

        public override void DoCalculation(CalculationOptions options)
        {
            GearData gearData = CalculationVariants.GetItems(new CalculationInput { GearPair = _gearPair, CalculationOptions = options });
            _computedData = new ComputedData { GearData = gearData };
            _gearPair.Parameters.AssignIntermediateParameters(_computedData.GearData);
            // The flags are set on every DoCalculation call, independent of the standards checked
            // in PrepareOptions.
            options.Current |= CalculationOption.ForceGostGeomAnalysis;
            options.Current |= CalculationOption.ForceGostControlParameterDeviations;

            DoGeometricalAnalysis(options);

            if (options.HasFlag(CalculationOption.ForceGostControlParameterDeviations))
            {
                // Norms are built from the nominal offsets of the geometric analysis, so this step
                // has to come after DoGeometricalAnalysis.
                DoGostAccuracyNorms(this.ComputedData.GostGeometricalData.NominalOffsets);
            }
            
            DoStrengthAnalysis(options);
            GearData gearDataEx = CalculationVariants.GetItems(new CalculationInput { GearPair = _gearPair, CalculationOptions = options, MiddleToleranceRanges = _computedData.GostAccuracyControlParameterDeviations.MiddleToleranceRanges, NominalOffsets = _computedData.GostGeometricalData.NominalOffsets, IsSecondCalculation = true });
            FillOffsets(gearDataEx, gearData);
            _computedData.GearData = gearDataEx;
        }

        public override ToleranceRangeType GetToleranceRangeType()
        {
            return ToleranceRangeType.PrecisionGost164381;
        }

        protected override void PrepareOptions(CalculationOptions options)
        {
            ControlStandard standard = _gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard;
            PrecisionAnalysisStandard accuracyStandard = _gearPair.Parameters.AccuracyAnalysisParameters.Standard;
            // Options are prepared only when the accuracy standard is None or Gost9178_81 and the
            // control standard is None or Gost19274; any other combination leaves them untouched.
            if ((accuracyStandard == PrecisionAnalysisStandard.None || accuracyStandard == PrecisionAnalysisStandard.Gost9178_81)
                && (standard == ControlStandard.None || standard == ControlStandard.Gost19274))
            {
                options.Current |= CalculationOption.ForceGostGeomAnalysis;
                options.Current |= CalculationOption.ForceGostControlParameterDeviations;
                PrepareOptionsForGeometricalAnalysis(options);
                PrepareOptionsForStrengthAnalysis(options);
            }
        }
    }
}
