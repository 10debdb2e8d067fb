/*
 * Runs the single-pass calculation for the nominal tolerance variant. It computes the gear data
 * and intermediate parameters, then runs the flag-driven geometric analysis, the GOST accuracy
 * norms with nominal offsets and the strength analysis. Its PrepareOptions adds
 * ComputeGeometricalAnalysis before the base widening, so the geometric data needed for those
 * offsets gets produced.
 */
using System.Dynamic;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Стратегия проведения расчетов для номинального варианта точности передачи.
    /// </summary>
    class NominalCalculationStrategy : CalculationStrategy
    {
        public NominalCalculationStrategy(GearPair tempPair, MaterialLoader materialLoader) : base(tempPair, materialLoader)
        {
            _currentOptions = new CalculationOptions();
        }

        public override ToleranceRangeType GetToleranceRangeType()
        {
            return ToleranceRangeType.Nominal;
        }

        public override void DoCalculation(CalculationOptions options)
        {
            GearData gearData = CalculationVariants.GetItems(new CalculationInput() { GearPair = _gearPair, CalculationOptions = options });

            this._computedData = new ComputedData()
            {
                GearData = gearData,
            };
            _gearPair.Parameters.AssignIntermediateParameters(_computedData.GearData);

            // Runs before the norms because GetNominalOffsets reads the GOST or numerical
            // geometric results produced here.
            DoGeometricalAnalysis(options);

            if (options.HasFlag(CalculationOption.ForceGostControlParameterDeviations))
            {
                DoGostAccuracyNorms(GetNominalOffsets());
            }
            DoStrengthAnalysis(options);
        }

        protected NominalOffsets GetNominalOffsets()
        {
            // GOST control standards take their offsets from the GOST geometric data and numerical
            // computation from the numerical data. DinIso21771 and any other standard get an empty
            // NominalOffsets.
            switch (_gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard)
            {
                case ControlStandard.Gost16532:
                    return this.ComputedData.GostGeometricalData.NominalOffsets;
                case ControlStandard.Gost19274:
                    return this.ComputedData.GostGeometricalData.NominalOffsets;
                case ControlStandard.DinIso21771:
                    return new NominalOffsets();
                case ControlStandard.NumericalComputation:
                    return this.ComputedData.NumericalGeometricalData.NominalOffsets;

            }

            return new NominalOffsets();
        }

        protected override void PrepareOptions(CalculationOptions options)
        {
            if (options.HasFlag(CalculationOption.ComputeAccuracyWithNorms))
            {
                if (_gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Default ||
                    _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81)
                {
                    // Added before base.PrepareOptions because the base only expands the geometric
                    // flags when ComputeGeometricalAnalysis is set. This makes sure the GOST or
                    // numerical geometric data exists when GetNominalOffsets reads it.
                    options.Current |= CalculationOption.ComputeGeometricalAnalysis;
                    options.Current |= CalculationOption.ForceGostControlParameterDeviations;
                }

                if (_gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard == ControlStandard.NumericalComputation)
                {
                    options.Current |= CalculationOption.ComputeGeometricalAnalysis;
                }
            }

            base.PrepareOptions(options);
        }
    }
}
