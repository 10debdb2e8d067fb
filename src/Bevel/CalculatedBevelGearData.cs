/*
 * Caches one bevel gear calculation result for a BevelGearPair and rebuilds it on request.
 * Recalculate reloads materials and the shaft angle, fixes the input, computes the base gear data
 * and loads it back into the pair. It then adds each standard analysis whose flag is set and
 * assigns defaults. When the tolerance type is not Nominal, it runs the selected accuracy analysis
 * and repeats the gear calculation with that analysis's tooth thickness deviations. The Fill
 * methods turn the standard stored in the pair into a flag and throw ArgumentOutOfRangeException
 * for standards they do not map.
 */
using System;


namespace SelroLia.Gears.Plugin.Bevel
{
    class CalculatedBevelGearData
    {
        private ComputedBevelData _computedBevelData;
        private readonly BevelGearPair _bevelGear;
        private readonly Model.Document _document;
        private readonly MaterialLoader _materialLoader;

        /// <summary>
        /// Lazy: the value is null before the first calculation and after Invalidate, and reading
        /// it then runs Recalculate with no flags.
        /// </summary>
        public ComputedBevelData ComputedBevelData
        {
            get
            {
                if (_computedBevelData == null)
                {
                    Recalculate();
                }
                return _computedBevelData;
            }
        }

        public CalculatedBevelGearData(BevelGearPair bevelGearPair, Model.Document document)
        {
            _bevelGear = bevelGearPair;
            _document = document;
            _materialLoader = new MaterialLoader(document);
        }

        public void Recalculate(BevelCalcOptions options = BevelCalcOptions.None, bool skipBeforeCalculation = false)
        {
            if(!skipBeforeCalculation)
                OnBeforeCalculation();

            // Invalidating before the calculation means that if any later step throws, the cache
            // stays null and the next read of ComputedBevelData calculates again.
            Invalidate();
            _bevelGear.Parameters.FixIncorrectInput();
            // The null argument is the case without tooth thickness deviations; the second call
            // below passes real ones.
            var bevelGearData = BevelModelDataCalculation.CalculationBevelGearData(_bevelGear, _document, null);
            // A new holder is made on every call, so analyses from an earlier call are never
            // carried into this result.
            _computedBevelData = new ComputedBevelData() { BevelGearData = bevelGearData };

            _bevelGear.LoadIntermediate(bevelGearData);

            // Outside Nominal the selected accuracy flag is always added, since the deviations
            // used below come from that analysis.
            bool isNominal = _bevelGear.Parameters.GeometryCalcInput.ToleranceCalcType == ToleranceCalcType.Nominal;
            if (!isNominal)
                FillSelectedAccuracyAnalysisOption(ref options);


            if (options.HasFlag(BevelCalcOptions.ForceGostGeometricalAnalysis))
            {
                _computedBevelData.BevelStandardParameters = BevelStandardParameters.CalculateParam(_bevelGear, bevelGearData);
            }
            if (options.HasFlag(BevelCalcOptions.ForceIsoGeometricalAnalysis))
            {
                _computedBevelData.BevelStandardParametersIso = BevelStandardParametersIso.CalculateParam(_bevelGear, bevelGearData);
            }
            if (options.HasFlag(BevelCalcOptions.ForceDinGeometricalAnalysis))
            {
                _computedBevelData.BevelStandardParametersDin = BevelStandardParametersDin.CalculateParam(_bevelGear, bevelGearData);
            }
            if (options.HasFlag(BevelCalcOptions.ForceIsoStrengthAnalysis))
            {
                _computedBevelData.StrengthAnalysisIso = BevelStandardOperationalСharacteristicsIso.CalculateStrength(_bevelGear, bevelGearData, StandardValuesLoader.Instance);
            }
            if (options.HasFlag(BevelCalcOptions.ForceGostAccuracyAnalysis))
            {
                _computedBevelData.AccuracyAnalysisGost = BevelStandardAccuracyParameters.CalculateParam(_bevelGear, bevelGearData);
            }
            if (options.HasFlag(BevelCalcOptions.ForceIsoAccuracyAnalysis))
            {
                _computedBevelData.AccuracyAnalysisIso = BevelStandardAccuracyParametersIso.CalculateParam(_bevelGear, bevelGearData);
            }
            if (options.HasFlag(BevelCalcOptions.ForceDinAccuracyAnalysis))
            {
                _computedBevelData.AccuracyAnalysisDin = BevelStandardAccuracyParametersDin.CalculateParam(_bevelGear, bevelGearData);
            }

            // Called after the analyses, so the data it receives already holds every analysis
            // requested above.
            _bevelGear.Parameters.AssignDefaults(_computedBevelData);

            if (isNominal)
                return;

            // The second pass replaces only BevelGearData; the analyses above stay as computed
            // from the data without deviations.
            var thicknessDeviations = GetThicknessDeviations(options);
            if (thicknessDeviations != null)
            {
                BevelGearData bevelGearDataWtDeviations = BevelModelDataCalculation.CalculationBevelGearData(_bevelGear, _document, thicknessDeviations);
                _computedBevelData.BevelGearData = bevelGearDataWtDeviations;

                _bevelGear.LoadIntermediate(bevelGearDataWtDeviations);
                _bevelGear.Parameters.AssignDefaults(_computedBevelData);
            }
        }

        /// <summary>
        /// Checks GOST, then DIN, then ISO, so with several flags the first match wins. For
        /// example, options holding ForceIsoAccuracyAnalysis with Gost1758 selected carry both
        /// flags after Recalculate adds its own, and the GOST deviations are returned. Returns null
        /// when no accuracy flag is set.
        /// </summary>
        private BevelMeanNormalCircularToothThicknessDeviations GetThicknessDeviations( 
            BevelCalcOptions options)
        {
            if (options.HasFlag(BevelCalcOptions.ForceGostAccuracyAnalysis))
            {
                return _computedBevelData.AccuracyAnalysisGost.MeanNormalCircularToothThicknessDeviations;
            }
            if (options.HasFlag(BevelCalcOptions.ForceDinAccuracyAnalysis))
            {
                return _computedBevelData.AccuracyAnalysisDin.MeanNormalCircularToothThicknessDeviations;
            }
            if (options.HasFlag(BevelCalcOptions.ForceIsoAccuracyAnalysis))
            {
                return _computedBevelData.AccuracyAnalysisIso.MeanNormalCircularToothThicknessDeviations;
            }

            return null;
        }


        /// <summary>
        /// Recalculate runs this first unless skipBeforeCalculation is true.
        /// </summary>
        public void OnBeforeCalculation()
        {
            _materialLoader.ReloadMaterialParameters(_bevelGear);
            var anglesCalculation = new BevelBindingAngleCalculation(_bevelGear, _document);
            anglesCalculation.RecalculateShaftAngle();
        }

        public void Invalidate()
        {
            _computedBevelData = null;
        }

        /// <summary>
        /// The Fill methods OR a flag into the caller's options, so flags already set are kept and
        /// calls can be chained.
        /// </summary>
        internal void FillSelectedGeomAnalysisOption(ref BevelCalcOptions options)
        {
            switch (_bevelGear.Parameters.GeometryAnalysis.Standard)
            {
                case CalcStandard.ISO23509:
                    options |= BevelCalcOptions.ForceIsoGeometricalAnalysis;
                    break;
                case CalcStandard.Gost19624_74_19326_73:
                    options |= BevelCalcOptions.ForceGostGeometricalAnalysis;
                    break;
                case CalcStandard.Din3971:
                    options |= BevelCalcOptions.ForceDinGeometricalAnalysis;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only ISO23509 is mapped; any other strength standard throws.
        /// </summary>
        internal void FillSelectedStrengthAnalysisOption(ref BevelCalcOptions options)
        {
            switch (_bevelGear.Parameters.StrengthInput.StrengthStandard)
            {
                case CalcStandard.ISO23509:
                    options |= BevelCalcOptions.ForceIsoStrengthAnalysis;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        internal void FillSelectedAccuracyAnalysisOption(ref BevelCalcOptions options)
        {
            switch (_bevelGear.Parameters.AccuracyInput.AccuracyStandard)
            {
                case BevelAccuracyStandard.Iso17485:
                    options |= BevelCalcOptions.ForceIsoAccuracyAnalysis;
                    break;
                case BevelAccuracyStandard.Din3965:
                    options |= BevelCalcOptions.ForceDinAccuracyAnalysis;
                    break;
                case BevelAccuracyStandard.Gost1758:
                    options |= BevelCalcOptions.ForceGostAccuracyAnalysis;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
