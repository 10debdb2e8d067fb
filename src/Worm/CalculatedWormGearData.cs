/*
 * Runs the worm gear calculation and keeps its results in one ComputedWormData instance.
 * OnBeforeCalculation replaces that instance, builds binding geometry from the document, and loads
 * it and material parameters into the gear input. Calculate then fills the same instance with
 * geometry and, depending on option flags, accuracy, strength and standard-control results.
 * Recalculate chains these steps and hands the results back to the input. Calculate reuses binding
 * info and earlier results from the stored instance, so skipping OnBeforeCalculation keeps the
 * previous binding. Exceptions inside the preparation and the main calculation are swallowed, and
 * whatever was filled before them is kept.
 */
using System;
using System.Collections.Generic;
using SelroLia.Model;
using SelroLia.Model.Data;

namespace SelroLia.Gears.Plugin.Worm
{
    /// <summary> Класс для работы с вычеслениями червяно-зубчатой передачи </summary>
    internal class CalculatedWormGearData
    {
        private readonly WormGearPair _wormGear;
        private readonly SelroLia.Model.Document _document;
        /// <summary>
        /// Calculate writes into this very instance and returns it; only OnBeforeCalculation
        /// replaces it with a fresh one.
        /// </summary>
        private ComputedWormData _computedWormData = new ComputedWormData();

        public CalculatedWormGearData(WormGearPair wormGear, SelroLia.Model.Document document)
        {
            _wormGear = wormGear;
            _document = document;
        }

        /// <summary> Нужно вызвать перед пересчетом, что бы правильно подгрузить данные по связыванию. </summary>
        internal void OnBeforeCalculation()
        {
            // A fresh instance drops every result of the previous run; if anything below throws,
            // the default BindingInfo of this new instance stays in place.
            _computedWormData = new ComputedWormData();
            try
            {
                // Binding geometry is read first because the input loads it here, and every later
                // geometry pass takes BindingInfo from this instance.
                WormBindingGeometry bind = new WormBindingGeometry(_wormGear, _document);
                _computedWormData.BindingInfo = bind.GetInfo();
                _wormGear.Input.LoadBindingInfo(_computedWormData.BindingInfo, _wormGear);
                _wormGear.Input.StrengthInput.IsoAndDin.Material.LoadMaterialParams(_document);
            }
            catch (Exception)
            {
                //ignored
            }
        }

        /// <summary> Пересчитывает червячное зубчатое колесо по заданым параметрам(options). </summary>
        /// <param name="options">Параметры пересчета</param>
        /// <returns>Данные вычислений</returns>
        internal ComputedWormData Calculate(WormCalculationOptions options = WormCalculationOptions.Intermediate)
        {
            // Any tolerance other than Nominal needs tooth-thickness deviations, which come from
            // an accuracy calculation, so the flag for the selected accuracy standard is added
            // here. This call is outside the try, so its exception for an unsupported standard
            // reaches the caller.
            bool isNominal = _wormGear.Input.GeometryInput.ToleranceCalcType == ToleranceCalcType.Nominal;
            if (!isNominal)
            {
                FillSelectedAccuracyAnalysisOption(ref options);
            }
            // Example: for a Nominal gear with Construction set, the single geometry pass builds
            // the union; for Upper or Lower the first pass never builds it, and only the final
            // pass at the end uses this flag.
            bool createUnion = options.HasFlag(WormCalculationOptions.Construction);
            
            try
            {
                if (isNominal)
                {
                    _computedWormData.WormGearData = WormModelDataCalculation.CalculationWormGearData(_wormGear, _computedWormData.BindingInfo, _document, null, _wormGear.Input.GeometryInput.ToleranceCalcType, WormAdditionalCalculation.None, createUnion);
                }
                else
                {
                    // First pass without deviations: it only supplies WormGearData for the
                    // accuracy steps and is overwritten by the final pass when deviations are
                    // found.
                    _computedWormData.WormGearData = WormModelDataCalculation.CalculationWormGearData(_wormGear, _computedWormData.BindingInfo, _document, null, _wormGear.Input.GeometryInput.ToleranceCalcType, WormAdditionalCalculation.None, false);
                }

                // Each optional step needs geometry from the pass above; if that pass produced
                // null, the step is skipped.
                if (options.HasFlag(WormCalculationOptions.AccuracyGost) && _computedWormData.WormGearData != null)
                {
                    _computedWormData.AccuracyGost = WormStandardAccuracyParameters.CalculateParam(_wormGear, _computedWormData.WormGearData);
                }

                if (options.HasFlag(WormCalculationOptions.AccuracyDin) && _computedWormData.WormGearData != null)
                {
                    _computedWormData.AccuracyDin = WormStandardAccuracyParametersDin.CalculateParam(_wormGear, _computedWormData.WormGearData);
                }

                if (options.HasFlag(WormCalculationOptions.StrengthIsoDin) && _computedWormData.WormGearData != null)
                {
                    _computedWormData.StrengthIsoDin = WormStandardOperationalСharacteristicsIso.CalculateStrength(_wormGear, _computedWormData.WormGearData);
                }

                // Standard control takes a list of geometry variants: a single one for GOST, and
                // for DIN a nominal variant plus upper and lower ones when deviations exist.
                if (options.HasFlag(WormCalculationOptions.StandardControll) && _computedWormData.WormGearData != null)
                {
                    List<WormGearData> wormGearDatas = new List<WormGearData>();

                    if (_wormGear.Input.StandardControllInput.Standard == WormStandardParametersType.Gost)
                    {
                        wormGearDatas.Clear();
                        wormGearDatas.Add(_computedWormData.WormGearData);

                        _computedWormData.StandardControll = WormStandardParameters.CalculateParam(_wormGear, wormGearDatas);
                    }

                    if (_wormGear.Input.StandardControllInput.Standard == WormStandardParametersType.Din)
                    {
                        wormGearDatas.Clear();

                        // The DIN variants are computed anew in DinStandardControll mode with
                        // union creation on, independent of the main pass.
                        WormGearData newWormGearData = WormModelDataCalculation.CalculationWormGearData(_wormGear, _computedWormData.BindingInfo, _document, null, ToleranceCalcType.Nominal, WormAdditionalCalculation.DinStandardControll, true);

                        wormGearDatas.Add(newWormGearData);

                        WormNormalToothThicknessDeviations? wormNormalToothThicknessDeviations;
                        // Deviations come from the accuracy standard selected in the input rather
                        // than from the option flags, and the accuracy result is stored as a side
                        // effect; an unsupported standard throws into the catch below, leaving
                        // StandardControll unset.
                        switch (_wormGear.Input.AccuracyInput.AccuracyStandard)
                        {
                            case AccuracyStandard.Gost367571:
                                _computedWormData.AccuracyGost = WormStandardAccuracyParameters.CalculateParam(_wormGear, _computedWormData.WormGearData);
                                wormNormalToothThicknessDeviations = _computedWormData.AccuracyGost.ToothNormalThicknessDeviations;
                                break;
                            case AccuracyStandard.Din3974And3967:
                                _computedWormData.AccuracyDin = WormStandardAccuracyParametersDin.CalculateParam(_wormGear, _computedWormData.WormGearData);
                                wormNormalToothThicknessDeviations = _computedWormData.AccuracyDin.ToothNormalThicknessDeviations;
                                break;
                            default: throw new ArgumentOutOfRangeException();
                        }

                        // Without deviations the list holds only the nominal variant; with them it
                        // holds Nominal, Upper and Lower in that order.
                        if (wormNormalToothThicknessDeviations != null)
                        {
                            WormGearData newWormGearData1 = WormModelDataCalculation.CalculationWormGearData(_wormGear, _computedWormData.BindingInfo, _document, wormNormalToothThicknessDeviations, ToleranceCalcType.Upper, WormAdditionalCalculation.DinStandardControll, true);
                            wormGearDatas.Add(newWormGearData1);
                            WormGearData newWormGearData2 = WormModelDataCalculation.CalculationWormGearData(_wormGear, _computedWormData.BindingInfo, _document, wormNormalToothThicknessDeviations, ToleranceCalcType.Lower, WormAdditionalCalculation.DinStandardControll, true);
                            wormGearDatas.Add(newWormGearData2);
                        }

                        _computedWormData.StandardControll = WormStandardParameters.CalculateParam(_wormGear, wormGearDatas);
                    }
                }

                // Final pass: recomputes geometry for the selected Upper or Lower tolerance using
                // the deviations from the accuracy step, now honouring createUnion; it must follow
                // the accuracy step because GetThicknessDeviations reads that result.
                if (!isNominal)
                {
                    WormNormalToothThicknessDeviations? normalToothThicknessDeviations = GetThicknessDeviations(options);
                    if (normalToothThicknessDeviations != null)
                    {
                        _computedWormData.WormGearData = WormModelDataCalculation.CalculationWormGearData(_wormGear, _computedWormData.BindingInfo, _document, normalToothThicknessDeviations, _wormGear.Input.GeometryInput.ToleranceCalcType, WormAdditionalCalculation.None, createUnion);
                    }
                }
            }
            catch (Exception)
            {
                //ignored
            }
            
            return _computedWormData;
        }

        /// <summary>
        /// Order matters: the input is prepared, binding data is optionally reloaded, the
        /// calculation runs, and LoadIntermediate copies the results back into the input. Passing
        /// false keeps the previous instance with its binding info and earlier results.
        /// </summary>
        internal ComputedWormData Recalculate(WormCalculationOptions options = WormCalculationOptions.Intermediate, bool isOnBeforeCalculation = true)
        {
            _wormGear.Input.OnBeforeRecalculate();

            if(isOnBeforeCalculation) OnBeforeCalculation();
            ComputedWormData computedWormData = Calculate(options);
            _wormGear.Input.LoadIntermediate(_wormGear, computedWormData);

            return computedWormData;
        }
        
        /// <summary>
        /// Adds exactly one accuracy flag matching the input's accuracy standard; any other
        /// standard throws ArgumentOutOfRangeException.
        /// </summary>
        internal void FillSelectedAccuracyAnalysisOption(ref WormCalculationOptions options)
        {
            switch (_wormGear.Input.AccuracyInput.AccuracyStandard)
            {
                case AccuracyStandard.Gost367571:
                    options = options | WormCalculationOptions.AccuracyGost;
                    break;
                case AccuracyStandard.Din3974And3967:
                    options = options | WormCalculationOptions.AccuracyDin;
                    break;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// GOST is checked before DIN, so if both flags are set the GOST deviations are used; null
        /// means neither flag is set or the accuracy result holds none.
        /// </summary>
        private WormNormalToothThicknessDeviations? GetThicknessDeviations(WormCalculationOptions options)
        {
            if (options.HasFlag(WormCalculationOptions.AccuracyGost))
            {
                return _computedWormData.AccuracyGost.ToothNormalThicknessDeviations;
            }

            if (options.HasFlag(WormCalculationOptions.AccuracyDin))
            {
                return _computedWormData.AccuracyDin.ToothNormalThicknessDeviations;
            }
            return null;
        }
    }
}
