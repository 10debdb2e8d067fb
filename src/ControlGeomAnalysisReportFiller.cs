/*
 * Writes the geometric-control chapter of a gear-pair report. It reads the control standard chosen
 * in the dialog data and adds three subtitled sections in a fixed order: the chosen standard, the
 * measurement source data, and the computed control parameters. Each section reads
 * StandardizedControlParameters again and branches on ControlStandard, and the DIN/ISO 21771
 * branches split further on UseDin21773, so both values decide which rows appear. Inputs come from
 * DialogData and GearData, while computed control values come from
 * calculatedGearData.ComputedData. CanFill enables the chapter from the GeometricalAnalysis report
 * flag, and PrepareOptions adds the geometric analysis option to the calculation options.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class ControlGeomAnalysisReportFiller : IGearPairReportFiller
    {
        /// <summary>
        /// A null GeometricalAnalysis flag is read as false, so the chapter is left out unless the
        /// flag is explicitly true.
        /// </summary>
        public bool CanFill(ReportChapters chapters)
        {
            return chapters.GeometricalAnalysis ?? false;
        }

        /// <summary>
        /// The three sections are appended in this order, each starting with its own subtitle. The
        /// source-data section takes only the GearData part of the calculated data, while the
        /// parameters section needs the whole object for ComputedData.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
        {
            AddStandard(builder, data);
            AddControlSourceData(builder, data, calculatedGearData.GearData);
            AddControlParameters(builder, data, calculatedGearData);
        }

        /// <summary>
        /// Writes the standard section as a two-column table whose first row is the description of
        /// the chosen control standard.
        /// </summary>
        private void AddStandard(ReportTemplateBuilder builder, DialogData data)
        {
            builder.AddSubtitle(Resources.IDS_Report_Subtitle_GeomControlStandard);
            StandardizedControlParameters control = data.OperatingCharacteristics.StandardizedControlParameters;

            TwoColumnTable table = new TwoColumnTable("");

            table.AddRow(Resources.IDS_AnalysisStandardChoice, control.ControlStandard.GetDescription());
            // The DIN 21773 choice is shown only under DIN/ISO 21771 and is omitted for every
            // other standard.
            if (control.ControlStandard == ControlStandard.DinIso21771)
            {
                table.AddRow(Resources.IDS_UseDin21773, control.UseDin21773);
            }

            builder.AddTable(table);
        }

        /// <summary>
        /// Writes the measurement inputs used by the chosen standard. The two GOST standards and
        /// numerical computation share one table of pinion and gear measuring roller diameters.
        /// DIN/ISO 21771 builds a coefficients table from DinIsoToleranceParameters and GearData. A
        /// standard not named in the switch gets the subtitle but no table.
        /// </summary>
        private void AddControlSourceData(ReportTemplateBuilder builder, DialogData data, GearData gearData)
        {
            builder.AddSubtitle(Resources.IDS_Report_Subtitle_GeomControlSource);
            StandardizedControlParameters control = data.OperatingCharacteristics.StandardizedControlParameters;
            switch (control.ControlStandard)
            {
                case ControlStandard.GostISO1328_1997:
                case ControlStandard.Gost19274:
                case ControlStandard.NumericalComputation:
                    {
                        TwoColumnTable builderForGostControlSource = new TwoColumnTable("");
                        builderForGostControlSource.AddRow(Resources.IDS_PinionMeasuringRollerDiameter, control.PinionMeasuringRollerDiameter);
                        builderForGostControlSource.AddRow(Resources.IDS_GearMeasuringRollerDiameter, control.GearMeasuringRollerDiameter);
                        builder.AddTable(builderForGostControlSource);
                    }

                    break;

                case ControlStandard.DinIso21771:
                    DinIsoToleranceParameters dinIsoToleranceParameters = data.DinIsoToleranceParameters;
                    CoefficientsTable dinControlBuilder = new CoefficientsTable("", true);

                    // Without DIN 21773 the report lists the full tolerance input set: tooth
                    // thickness limits, central distance limits, measured diameter Dy, chord
                    // limits and tip diameter limits. With DIN 21773 only Dy is shown.
                    if (!control.UseDin21773)
                    {
                        dinControlBuilder.AddRow(Constants.GeometricalAnalysis.SbnMax, dinIsoToleranceParameters.ToothThicknessSbnMax, false);
                        dinControlBuilder.AddRow(Constants.GeometricalAnalysis.SbnMin, dinIsoToleranceParameters.ToothThicknessSbnMin, false);
                        // The central distance limits are converted to DoubleUnitParameter and
                        // then to double before being added, so these two rows go through the
                        // double overload of AddRow with an empty trailing argument, unlike the
                        // three-argument rows around them.
                        dinControlBuilder.AddRow(Constants.GeometricalAnalysis.CentralDistanceMax, (double)(DoubleUnitParameter)dinIsoToleranceParameters.CentralDistanceMax, false, "");
                        dinControlBuilder.AddRow(Constants.GeometricalAnalysis.CentralDistanceMin, (double)(DoubleUnitParameter)dinIsoToleranceParameters.CentralDistanceMin, false, "");
                        dinControlBuilder.AddRow(Constants.GeometricalAnalysis.DiameterDy, dinIsoToleranceParameters.MeasuredDiameterDy, false);

                        // The measured chord limits come from the calculated GearData, not from
                        // the dialog's tolerance inputs like the other rows.
                        IsoSizeDeviationsControl isoSizeDeviationsData = gearData.IsoSizeDeviationsControl;
                        dinControlBuilder.AddRow(Constants.GeometricalAnalysis.MeasuredChordSyMax, isoSizeDeviationsData.ToothThicknessSynMax, false, "");
                        dinControlBuilder.AddRow(Constants.GeometricalAnalysis.MeasuredChordSyMin, isoSizeDeviationsData.ToothThicknessSynMin, false, "");
                        dinControlBuilder.AddRow(Constants.GeometricalAnalysis.DiameterDaMax, dinIsoToleranceParameters.DiameterDaMax, false);
                        dinControlBuilder.AddRow(Constants.GeometricalAnalysis.DiameterDaMin, dinIsoToleranceParameters.DiameterDaMin, false);
                    }
                    else
                    {
                        dinControlBuilder.AddRow(Constants.GeometricalAnalysis.DiameterDy, dinIsoToleranceParameters.MeasuredDiameterDy, false);
                    }

                    builder.AddTable(dinControlBuilder);
                    break;
            }
        }

        /// <summary>
        /// Writes the computed control results for the chosen standard as pinion/gear tables.
        /// Unlike the source-data section, numerical computation has its own branch here and reads
        /// NumericalGeometricalData. The GOST standards read GostGeometricalData and DIN/ISO 21771
        /// reads DinIsoGeometricalData. As before, a standard not named in the switch leaves the
        /// subtitle without a table.
        /// </summary>
        private void AddControlParameters(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
        {
            builder.AddSubtitle(Resources.IDS_Report_Subtitle_GeomControlParameters);
            StandardizedControlParameters control = data.OperatingCharacteristics.StandardizedControlParameters;
            switch (control.ControlStandard)
            {
                case ControlStandard.GostISO1328_1997:
                case ControlStandard.Gost19274:
                    {
                        ParameterPinionGearTable builderForGostControlParams = new ParameterPinionGearTable();
                        // Both GOST standards read the same GostGeometricalData, so their rows and
                        // row order are identical.
                        GostStanardizedAnalysisData gostGeometricalData = calculatedGearData.ComputedData.GostGeometricalData;

                        builderForGostControlParams.AddRow(Constants.GeometricalAnalysis.LengthChord, gostGeometricalData.LengthChord);
                        builderForGostControlParams.AddRow(Constants.GeometricalAnalysis.HeightChord, gostGeometricalData.HeightChord);
                        builderForGostControlParams.AddRow(Constants.GeometricalAnalysis.NumberTeethInGeneralNormal, gostGeometricalData.NumberTeethInGeneralNormal);
                        builderForGostControlParams.AddRow(Constants.GeometricalAnalysis.LimitGeneralNormalLength, gostGeometricalData.GeneralNormalLength);
                        builderForGostControlParams.AddRow(Constants.GeometricalAnalysis.SizeD, gostGeometricalData.SizeD);
                        builderForGostControlParams.AddRow(Constants.GeometricalAnalysis.DimensionM, gostGeometricalData.DimensionM);

                        builder.AddTable(builderForGostControlParams);
                    }

                    break;

                case ControlStandard.DinIso21771:
                    {
                        ParameterPinionGearTable paramPinionGearTable = new ParameterPinionGearTable();
                        DinIso21771StandardizedData dinIsoGeometricalData = calculatedGearData.ComputedData.DinIsoGeometricalData;
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.LengthChordDin, dinIsoGeometricalData.LengthChord);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.HeightChordDin, dinIsoGeometricalData.HeightChord);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.YLengthChordScy, dinIsoGeometricalData.YLengthChordScy);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.YHeightChordHcy, dinIsoGeometricalData.YHeightChordHcy);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.LimitNumberTeethInGeneralNormal, dinIsoGeometricalData.NumberTeethInGeneralNormalForLowerLimit);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.DimensionMDinIso, dinIsoGeometricalData.DimensionM);
                        // Size D is the one row in this table taken from the dialog's
                        // DinIsoParameters (its SizeDUnits) rather than from the computed DIN/ISO
                        // data.
                        DinIsoStandardizedControlParameters dinIsoStandardizedControlParameters = control.DinIsoParameters;
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.SizeDDinIso, dinIsoStandardizedControlParameters.SizeDUnits);

                        builder.AddTable(paramPinionGearTable);

                        // After the common pinion/gear table a second coefficients table is added.
                        // With DIN 21773 it lists Din21773Deviations; otherwise it lists the ISO
                        // 21771 backlash values. Either way, exactly two tables follow the
                        // subtitle for this standard.
                        if (control.UseDin21773)
                        {
                            CoefficientsTable coefficientsTable = new CoefficientsTable("", true);
                            // Rows start with the deviation values held directly in
                            // Din21773Deviations, then continue with the backlash limits from its
                            // nested Din21773Flankenspiel object.
                            Din21773Deviations din21773Deviations = calculatedGearData.ComputedData.DinIsoGeometricalData.Din21773Deviations;
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.OffsetXEms, din21773Deviations.OffsetXEms, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.OffsetXEm, din21773Deviations.OffsetXEm, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.OffsetXEmi, din21773Deviations.OffsetXEmi, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.LengthChordScns, din21773Deviations.LengthChordScns, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.LengthChordScni, din21773Deviations.LengthChordScni, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.YLengthChordScnys, din21773Deviations.YLengthChordScnys, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.YLengthChordScnyi, din21773Deviations.YLengthChordScnyi, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.GeneralNormalLengthWks, din21773Deviations.GeneralNormalLengthWks, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.GeneralNormalLengthWki, din21773Deviations.GeneralNormalLengthWki, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.DimensionMdKs, din21773Deviations.DimensionMdKs, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.DimensionMdKi, din21773Deviations.DimensionMdKi, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.DimensionDaMs, din21773Deviations.DimensionDaMs, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.DimensionDaMi, din21773Deviations.DimensionDaMi, false, "");

                            // For each backlash quantity the maximum row is added before the
                            // minimum row, so every limit pair sits on adjacent rows.
                            Din21773Flankenspiel din21773Flankenspiel = din21773Deviations.Din21773Flankenspiel;
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.JbnMax, din21773Flankenspiel.JbnMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.JbnMin, din21773Flankenspiel.JbnMin, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.JwtMax, din21773Flankenspiel.JwtMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.JwtMin, din21773Flankenspiel.JwtMin, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.JrMax, din21773Flankenspiel.JrMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.JrMin, din21773Flankenspiel.JrMin, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.JtMax, din21773Flankenspiel.JtMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsDin21773.JtMin, din21773Flankenspiel.JtMin, false, "");
                            builder.AddTable(coefficientsTable);
                        }
                        else
                        {
                            CoefficientsTable coefficientsTable = new CoefficientsTable("", true);
                            // This branch reads Iso21771BacklashValue from the same
                            // DinIsoGeometricalData object. It lists tooth thickness limits,
                            // backlash limits, general normal length limits, chord values, MdKa
                            // limits and offset limits, with the max row before the min row in
                            // each pair.
                            Iso21771BacklashValue iso21771BacklashValue = calculatedGearData.ComputedData.DinIsoGeometricalData.Iso21771BacklashValue;
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.ToothThicknessSbnAMax, iso21771BacklashValue.ToothThicknessSbnAMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.ToothThicknessSbnAMin, iso21771BacklashValue.ToothThicknessSbnAMin, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.JbnMax, iso21771BacklashValue.BacklashJbnMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.JbnMin, iso21771BacklashValue.BacklashJbnMin, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.JwtMax, iso21771BacklashValue.BacklashJwtMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.JwtMin, iso21771BacklashValue.BacklashJwtMin, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.JrMax, iso21771BacklashValue.BacklashJrMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.JrMin, iso21771BacklashValue.BacklashJrMin, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.WkaMax, iso21771BacklashValue.GeneralNormalLengthWkaMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.WkaMin, iso21771BacklashValue.GeneralNormalLengthWkaMin, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.YNormalChordMax, iso21771BacklashValue.YNormalChordMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.YNormalChordMin, iso21771BacklashValue.YNormalChordMin, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.YHeightChordHccy, iso21771BacklashValue.YHeightChordHccy, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.DimensionMdkaMax, iso21771BacklashValue.DimensionMdkaMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.DimensionMdkaMin, iso21771BacklashValue.DimensionMdkaMin, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.OffsetXEsMax, iso21771BacklashValue.OffsetXEsMax, false, "");
                            coefficientsTable.AddRow(Constants.GeomResultsIso21771Backlash.OffsetXEiMin, iso21771BacklashValue.OffsetXEiMin, false, "");
                            builder.AddTable(coefficientsTable);
                        }
                    }

                    break;

                case ControlStandard.NumericalComputation:
                    {
                        ParameterPinionGearTable paramPinionGearTable = new ParameterPinionGearTable();
                        // For the general-normal tooth count and size D, numerical computation
                        // uses the properties named for the lower limit.
                        NumericalComputationData numericalData = calculatedGearData.ComputedData.NumericalGeometricalData;
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.LimitGeneralNormalLength, numericalData.GeneralNormalLength);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.NumberTeethInGeneralNormal, numericalData.NumberTeethInGeneralNormalForLowerLimit);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.DepthNumerical, numericalData.Depth);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.DimensionM, numericalData.DimensionM);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.SizeD, numericalData.SizeDForLowerLimit);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.LengthChord, numericalData.LengthChord);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.HeightChord, numericalData.HeightChord);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.LengthNormalChord, numericalData.LengthNormalChord);
                        paramPinionGearTable.AddRow(Constants.GeometricalAnalysis.HeightNormalChord, numericalData.HeightNormalChord);
                        builder.AddTable(paramPinionGearTable);
                    }

                    break;
            }
        }

        /// <summary>
        /// Returns the control-parameters chapter title from the resources.
        /// </summary>
        public string GetTitle()
        {
            return Resources.IDS_Report_Title_ControlParams;
        }

        /// <summary>
        /// ORs the geometric analysis flag into the current option set, so flags that are already
        /// set stay set. The results this filler prints are read from
        /// calculatedGearData.ComputedData.
        /// </summary>
        public void PrepareOptions(CalculationOptions options)
        {
            options.Current |= CalculationOption.ComputeGeometricalAnalysis;
        }
    }
}
