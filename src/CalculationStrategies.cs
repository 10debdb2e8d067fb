/*
 * Runs and caches the gear-pair calculation for one tolerance-range variant, and NewInstance picks
 * the subclass from the pair's ToleranceRangeType. Recalculate first widens the requested option
 * flags through PrepareOptions. It then skips the work when the cached result already covers those
 * flags, optionally reloads materials, and calls the subclass DoCalculation. DoCalculation builds
 * a fresh ComputedData, then calls the shared helpers for geometric, GOST accuracy and strength
 * analysis, each gated by flags that PrepareOptions set earlier. The options object passed in is
 * changed in place and kept as the cache key, and the strength step writes default values back
 * into the gear pair's parameters.
 */
using System;
using System.Linq;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Проводит расчеты для одного варианта точности передачи.
    /// </summary>
    internal abstract class CalculationStrategy
    {
        /// <summary>
        /// Result of the last DoCalculation; null means nothing is cached, which makes HasCached
        /// false and makes the ComputedData getter start a calculation.
        /// </summary>
        protected ComputedData _computedData;
        protected readonly MaterialLoader _materialLoader;
        /// <summary>
        /// Flags of the last run after PrepareOptions widened them; new requests are compared
        /// against these in HasCached.
        /// </summary>
        protected CalculationOptions _currentOptions;

        protected readonly GearPair _gearPair;

        public abstract void DoCalculation(CalculationOptions options);



        /// <summary>
        /// On first read with nothing cached, this runs a full Recalculate with only ComputePlots
        /// requested. Subclass DoCalculation methods assign _computedData before calling the
        /// helpers that read this property, so those reads return the new object instead of
        /// starting another calculation.
        /// </summary>
        public ComputedData ComputedData 
        {
            get
            {
                if (_computedData == null)
                {
                    Recalculate(new CalculationOptions() { ComputePlots = true });
                }
                return _computedData;
            }
        }

        public CalculationStrategy(GearPair gearPair, MaterialLoader materialLoader)
        {
            _gearPair = gearPair;
            _materialLoader = materialLoader;
            _currentOptions = new CalculationOptions();
        }

        /// <summary>
        /// Проводит полный расчет, если необходимо.
        /// </summary>
        public void Recalculate(CalculationOptions options)
        {
            // Widening has to happen before the cache check so that the comparison uses the
            // complete set of flags this request would actually compute.
            PrepareOptions(options);

            if (HasCached(options))
            {
                return;
            }
            // Stored before the calculation so that a later HasCached compares against these
            // widened flags.
            _currentOptions = options;

            if (_currentOptions.ReloadMaterials)
            {
                _materialLoader.ReloadMaterialParameters(_gearPair);
            }
            DoCalculation(options);
        }

        public abstract ToleranceRangeType GetToleranceRangeType();

        /// <summary>
        /// Удаляет предыдущий расчет.
        /// </summary>
        public void Invalidate()
        {
            _computedData = null;
        }

        /// <summary>
        /// Возвращает true, если есть подходящий для параметров options расчет.
        /// </summary>
        protected bool HasCached(CalculationOptions options)
        {
            // A hit needs both a stored result and stored options that report, through
            // CalculationOptions.Contains, that they cover the requested ones.
            return _computedData != null && _currentOptions.Contains(options);
        }

        /// <summary>
        /// Меняет флаги options.Current таким образом, чтобы произошли все необходимые для данного варианта расчеты чертежа и графиков.
        /// </summary>
        protected virtual void PrepareOptions(CalculationOptions options)
        {
            // Order matters: geometric preparation also reacts to ComputeStrengthAnalysis and adds
            // ForceGostGeomAnalysis for the Gost213254 operating standard, which
            // DoStrengthAnalysis needs because its GOST branch reads GostGeometricalData.
            PrepareOptionsForGeometricalAnalysis(options);
            PrepareOptionsForGostDeviations(options);
            PrepareOptionsForStrengthAnalysis(options);

        }

        private void PrepareOptionsForGostDeviations(CalculationOptions options)
        {
            // Only the Default or Gost9178_81 accuracy standards ask for GOST control-parameter
            // deviations; other standards leave the flags unchanged here.
            if (options.HasFlag(CalculationOption.ComputeAccuracyWithNorms))
            {
                if (_gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Default ||
                    _gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81)
                {
                    options.Current |= CalculationOption.ForceGostControlParameterDeviations;
                }
            }
        }

        protected void PrepareOptionsForStrengthAnalysis(CalculationOptions options)
        {
            if (options.HasFlag(CalculationOption.ComputeStrengthAnalysis))
            {
                // Picks the accuracy analysis that matches the operating standard; a standard
                // outside these three cases adds no accuracy flag.
                switch (_gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard)
                {
                    case StandaridizedOperatingStandard.Gost213254:
                        options.Current |= CalculationOption.ForceAccuracyGostAnalysis;
                        break;
                    case StandaridizedOperatingStandard.Iso6336:
                        options.Current |= CalculationOption.ForceAccuracyIsoAnalysis;
                        break;
                    case StandaridizedOperatingStandard.Din3990:
                        options.Current |= CalculationOption.ForceAccuracyDinAnalysis;
                        break;
                }
            }
        }
        protected void PrepareOptionsForGeometricalAnalysis(CalculationOptions options)
        {
            if (options.HasFlag(CalculationOption.ComputeGeometricalAnalysis))
            {
                // Example: ControlStandard DinIso21771 with UseDin21773 false adds ComputePlots,
                // ForceAccuracyIsoAnalysis and ForceDinIsoGeomAnalysis; Gost16532 adds
                // ComputePlots and ForceGostGeomAnalysis; NumericalComputation adds ComputePlots
                // and ForceNumericGeomAnalysis.
                options.Current |= CalculationOption.ComputePlots;

                StandardizedControlParameters standardizedControlParameters = _gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters;
                ControlStandard controlStandard = standardizedControlParameters.ControlStandard;

                if (controlStandard == ControlStandard.DinIso21771 && !standardizedControlParameters.UseDin21773)
                {
                    options.Current |= CalculationOption.ForceAccuracyIsoAnalysis;
                }

                if (controlStandard == ControlStandard.DinIso21771 && standardizedControlParameters.UseDin21773)
                {
                    options.Current |= CalculationOption.ForceAccuracyDinAnalysis;
                }

                if (controlStandard == ControlStandard.Gost16532 || controlStandard == ControlStandard.Gost19274 || 
                    options.HasFlag(CalculationOption.ForceGostGeomAnalysis))
                {
                    options.Current |= CalculationOption.ForceGostGeomAnalysis;
                }

                if (controlStandard == ControlStandard.DinIso21771)
                {
                    options.Current |= CalculationOption.ForceDinIsoGeomAnalysis;
                }
                
                if (controlStandard == ControlStandard.NumericalComputation)
                {
                    options.Current |= CalculationOption.ForceNumericGeomAnalysis;
                }

            }

            // Strength analysis also needs plots, and under Gost213254 it needs the GOST geometric
            // data, so that analysis is forced even when ComputeGeometricalAnalysis was not
            // requested.
            if (options.HasFlag(CalculationOption.ComputeStrengthAnalysis))
            {
                options.Current |= CalculationOption.ComputePlots;
                if (_gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard == StandaridizedOperatingStandard.Gost213254)
                {
                    options.Current |= CalculationOption.ForceGostGeomAnalysis;
                }
            }

        }

        protected void DoGeometricalAnalysis(CalculationOptions options)
        {
            var dialogData = _gearPair.Parameters;
            var gearData = this.ComputedData.GearData;
            // Each Force flag fills its own result independently, so several may run in one pass.
            // A result whose flag is absent keeps its previous value on ComputedData, which is
            // null for a freshly built object.
            if (options.HasFlag(CalculationOption.ForceGostGeomAnalysis))
            {
                this.ComputedData.GostGeometricalData = StandardParametersGost.CalculateParam(dialogData, gearData);
            }

            if (options.HasFlag(CalculationOption.ForceDinIsoGeomAnalysis))
            {
                this.ComputedData.DinIsoGeometricalData = StandartParametersDinIso.CalculateParamDINISO(dialogData, gearData);
            }

            if (options.HasFlag(CalculationOption.ForceNumericGeomAnalysis))
            {
                this.ComputedData.NumericalGeometricalData = StandardParametersNumerical.CalculateParamNumerical(dialogData, gearData);
            }

        }

        protected void DoStrengthAnalysis(CalculationOptions options)
        {
            if (options.HasFlag(CalculationOption.ComputeStrengthAnalysis))
            {
                var standard = _gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Gost.OperatingStandard;
                // Gost213254 uses the GOST geometric results; every other standard value goes
                // through the ISO calculation.
                if (standard == StandaridizedOperatingStandard.Gost213254)
                {
                    this.ComputedData.GostStrengthData = StandardOperationalСharacteristics.CalculateParamGost(_gearPair.Parameters, this.ComputedData.GearData, this.ComputedData.GostGeometricalData, StandardValuesLoader.Instance);
                    // Writes the computed defaults back into the gear pair's operating parameters,
                    // so this call changes input data as well as ComputedData.
                    _gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.AssignGostDefaults(this.ComputedData.GostStrengthData);
                }
                else
                {
                    this.ComputedData.IsoStrengthData = StandardOperationalСharacteristicsIso.CalculateParamIso(_gearPair.Parameters, this.ComputedData.GearData, StandardValuesLoader.Instance);
                    // Din3990 results fill the Din defaults; any other non-GOST standard,
                    // including Iso6336, fills the Iso defaults.
                    if (standard == StandaridizedOperatingStandard.Din3990)
                    {
                        _gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Din.AssignDefaults(this.ComputedData.IsoStrengthData, this.ComputedData.GearData, standard);
                    }
                    else
                    {
                        _gearPair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Iso.AssignDefaults(this.ComputedData.IsoStrengthData, this.ComputedData.GearData, standard);
                    }
                }
            }

        }

        protected void DoGostAccuracyNorms(NominalOffsets nominalOffsets)
        {
            // The deviations come from the pair parameters, the current gear data and the nominal
            // offsets chosen by the caller.
            var parameterDeviationsCalculation = new GostControlParameterDeviationsCalculation(_gearPair.Parameters, this.ComputedData.GearData, nominalOffsets);

            this.ComputedData.GostAccuracyControlParameterDeviations = parameterDeviationsCalculation.Calculate();
        }

        public static CalculationStrategy NewInstance(GearPair gearPair, MaterialLoader loader)
        {
            // ToleranceRangeType values not listed here fall back to the nominal strategy.
            switch (gearPair.Parameters.ToleranceRangeType)
            {
                case ToleranceRangeType.Nominal:
                    return new NominalCalculationStrategy(gearPair, loader);
                case ToleranceRangeType.DinIso21771WithAppendix:
                    return new DinIso21771AppendixCalculationStrategy(gearPair, loader);
                case ToleranceRangeType.DinIso21771:
                    return new DinIso21771CalculationStrategy(gearPair, loader);
                case ToleranceRangeType.PrecisionGost164381:
                    return new PrecisionGost164381CalculationStrategy(gearPair, loader);
                case ToleranceRangeType.PrecisionDin:
                    return new PrecisionDinCalculationStrategy(gearPair, loader);
                default:
                    return new NominalCalculationStrategy(gearPair, loader);
            }
        }

        protected static void FillOffsets(GearData target, GearData source)
        {
            // Only IntermediateParameters is transferred; the target keeps the rest of its gear
            // data.
            target.IntermediateParameters = source.IntermediateParameters;
        }
    }

    class DinIso21771CalculationStrategy : CalculationStrategy
    {
        public DinIso21771CalculationStrategy(GearPair gearPair, MaterialLoader materialLoader) : base(gearPair, materialLoader)
        {
        }

        public override ToleranceRangeType GetToleranceRangeType()
        {
            return ToleranceRangeType.DinIso21771;
        }

        public override void DoCalculation(CalculationOptions options)
        {
            // First pass: nominal gear data, which the geometric and strength analyses below work
            // on.
            var nominalData = CalculationVariants.GetItems(new CalculationInput() { GearPair = _gearPair, CalculationOptions = options });

            this._computedData = new ComputedData()
            {
                GearData = nominalData,
            };
            _gearPair.Parameters.AssignIntermediateParameters(_computedData.GearData);
            // Forced here regardless of PrepareOptions, because the second pass below reads
            // DinIsoGeometricalData.MiddleToleranceRanges.
            options.Current |= CalculationOption.ForceDinIsoGeomAnalysis;
            DoGeometricalAnalysis(options);

            DoStrengthAnalysis(options);

            // The second pass recomputes the gear data with the middle tolerance ranges from the
            // DIN/ISO geometric analysis. The geometric and strength results on ComputedData stay
            // the ones computed from the first pass.
            var finalData = CalculationVariants.GetItems(new CalculationInput() { GearPair = _gearPair, CalculationOptions = options, MiddleToleranceRanges = _computedData.DinIsoGeometricalData.MiddleToleranceRanges, IsSecondCalculation = true });
            // Carries the first-pass intermediate parameters onto the final data before that data
            // replaces GearData.
            FillOffsets(finalData, nominalData);
            _computedData.GearData = finalData;
        }

        protected override void PrepareOptions(CalculationOptions options)
        {
            // Flags are widened only when the control standard is DinIso21771 and the accuracy
            // standard is Iso1328_1. In every other case the options stay unchanged, and the base
            // PrepareOptions, with its GOST deviation step, is not used.
            if (_gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard == ControlStandard.DinIso21771)
            {
                if (_gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Iso1328_1)
                {
                    options.Current |= CalculationOption.ForceDinIsoGeomAnalysis;
                    PrepareOptionsForGeometricalAnalysis(options);
                    PrepareOptionsForStrengthAnalysis(options);
                }
            }
        }
    }

    class DinIso21771AppendixCalculationStrategy : DinIso21771CalculationStrategy
    {
        public DinIso21771AppendixCalculationStrategy(GearPair gearPair, MaterialLoader materialLoader) : base(gearPair, materialLoader)
        {
        }

        public override ToleranceRangeType GetToleranceRangeType()
        {
            return ToleranceRangeType.DinIso21771WithAppendix;
        }

        /// <summary>
        /// Same preparation as the parent, but it applies for accuracy standard Din3962; the
        /// calculation itself is inherited from DinIso21771CalculationStrategy.
        /// </summary>
        protected override void PrepareOptions(CalculationOptions options)
        {
            if (_gearPair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard == ControlStandard.DinIso21771)
            {
                if (_gearPair.Parameters.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Din3962)
                {
                    options.Current |= CalculationOption.ForceDinIsoGeomAnalysis;
                    PrepareOptionsForGeometricalAnalysis(options);
                    PrepareOptionsForStrengthAnalysis(options);
                }
            }
        }
    }
}
