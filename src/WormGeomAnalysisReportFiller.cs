/*
 * Builds the geometric control chapter of a worm gear report: which control standard was chosen,
 * the measurement inputs entered for it, and the computed control dimensions. PrepareOptions adds
 * the StandardControll flag for both GOST and DIN. FillReport then writes its three sections in
 * order. The input and dimension sections switch on the same Standard value to pick the GOST or
 * DIN input block and the matching calculatedData.StandardControll block. Any other standard
 * yields those two subtitles with no table.
 */
using System.Collections.Generic;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Report filler for the geometric analysis chapter. It keeps no fields, so every call works
    /// only from its arguments.
    /// </summary>
    class WormGeomAnalysisReportFiller : IWormGearReportFiller
    {
        public string GetTitle()
        {
            return Resources.IDS_BevelReport_GeomAnalysis;
        }
        public bool CanFill(ReportChapters chapters)
        {
            // Included only when GeometricalAnalysis equals true.
            return chapters.GeometricalAnalysis == true;
        }

        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            AddStandard(builder, wormInput);
            AddSourceData(builder, wormInput);
            AddControlDimension(builder, wormInput, calculatedData);
        }

        /// <summary>
        /// Both handled standards add the same StandardControll flag by bitwise OR. The choice
        /// between GOST and DIN output is made later in FillReport from the input, not from this
        /// flag.
        /// </summary>
        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            switch (wormGearPair.Input.StandardControllInput.Standard)
            {
                case WormStandardParametersType.Gost:
                    options |= WormCalculationOptions.StandardControll;
                    break;

                case WormStandardParametersType.Din:
                    options |= WormCalculationOptions.StandardControll;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Adds a one-row chapter that names the selected control standard by its GetDescription
        /// text.
        /// </summary>
        private static void AddStandard(ReportTemplateBuilder builder, WormGearInput wormInput)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Control_Standard_Title);

            var standardRows = new List<SimpleTextRow>()
            {
                new SimpleTextRow(Resources.IDS_WormGearing_Report_Control_Standard, wormInput.StandardControllInput.Standard.GetDescription())
            };

            builder.AddChapter(standardRows);
        }

        private static void AddSourceData(ReportTemplateBuilder builder, WormGearInput wormInput)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Control_Input);

            // Only the input block of the chosen standard is read, and any other standard leaves
            // the section empty.
            switch (wormInput.StandardControllInput.Standard)
            {
                case WormStandardParametersType.Gost:
                    FillGostSourceData(builder, wormInput.StandardControllInput.Gost);
                    break;
                case WormStandardParametersType.Din:
                    FillDinSourceData(builder, wormInput.StandardControllInput.Din);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// GOST takes a single input, the roll diameter. It is cast to DoubleUnitParameter so the
        /// row is added in that form.
        /// </summary>
        private static void FillGostSourceData(ReportTemplateBuilder builder, StandardControllInputGost wormInput)
        {
            var source = new TwoColumnTable("");
            source.AddRow(Resources.IDS_WormGearing_StandardControll_Gost_RollDiameter_D, (DoubleUnitParameter)wormInput.RollDiameter_D);

            builder.AddTable(source);
        }

        /// <summary>
        /// DIN lists the worm and wheel chord heights and the worm and wheel roll diameters as
        /// DoubleUnitParameter rows. The wheel measuring teeth count is then cast to int and added
        /// as a whole number.
        /// </summary>
        private static void FillDinSourceData(ReportTemplateBuilder builder, StandardControllInputDin wormInput)
        {
            var sourceTable = new TwoColumnTable("");
            sourceTable.AddRow(Resources.IDS_WormGearing_StandardControll_Din_HeightChord_h, (DoubleUnitParameter)wormInput.HeightChord_h);
            sourceTable.AddRow(Resources.IDS_WormGearing_StandardControll_Din_HeightChordWheel_h, (DoubleUnitParameter)wormInput.HeightChordWheel_h);
            sourceTable.AddRow(Resources.IDS_WormGearing_StandardControll_Din_RollDiameter_D, (DoubleUnitParameter)wormInput.RollDiameter_D);
            sourceTable.AddRow(Resources.IDS_WormGearing_StandardControll_Din_RollDiameterWheel_D, (DoubleUnitParameter)wormInput.RollDiameterWheel_D);

            sourceTable.AddRow(Resources.IDS_WormGearing_StandardControll_Din_WheelMeasureTeethNumber_k, (int)wormInput.WheelMeasureTeethNumber_k);

            builder.AddTable(sourceTable);
        }

        private void AddControlDimension(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Control_ControlDimension);

            // Reads the GOST or DIN part of calculatedData.StandardControll, matching the input
            // block chosen in AddSourceData.
            switch (wormInput.StandardControllInput.Standard)
            {
                case WormStandardParametersType.Gost:
                    FillGostControlDimension(builder, calculatedData.StandardControll.Gost);
                    break;
                case WormStandardParametersType.Din:
                    FillDinControlDimension(builder, calculatedData.StandardControll.Din);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// GOST control dimensions cover the worm only: chord height, chord and dimension over
        /// rolls.
        /// </summary>
        private void FillGostControlDimension(ReportTemplateBuilder builder, WormStandardParameters.GostParameters calculatedData)
        {
            var controlDimensionTable = new CoefficientsTable("");
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersGost.HeightChordWorm, calculatedData.HeightChordWorm);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersGost.ChordWorm, calculatedData.ChordWorm);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersGost.DimensionByRollWorm, calculatedData.DimensionByRollWorm);

            builder.AddTable(controlDimensionTable);
        }

        /// <summary>
        /// DIN worm and wheel values are split into two headed sections of one table, not paired
        /// columns. Each section reads the Worm or the Wheel side of the same pair objects, so a
        /// value and its max and min always come from one side.
        /// </summary>
        private void FillDinControlDimension(ReportTemplateBuilder builder, WormStandardParameters.DinParameters calculatedData)
        {
            var controlDimensionTable = new CoefficientsTable("");

            // This heading row marks the following seven rows as worm values.
            controlDimensionTable.AddRow("", "", Resources.IDS_WormGearing_Report_WormLable);

            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.ChordWorm, calculatedData.Chord.Worm);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.ChordWormMax, calculatedData.ChordMax.Worm);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.ChordWormMin, calculatedData.ChordMin.Worm);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.MeasureDiameterByRoll, calculatedData.MeasureDiameterByRoll.Worm);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWorm, calculatedData.DimensionByRoll.Worm);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWormMax, calculatedData.DimensionByRollMax.Worm);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWormMin, calculatedData.DimensionByRollMin.Worm);

            //wheel
            controlDimensionTable.AddRow("", "", Resources.IDS_WormGearing_Report_WheelLable);

            // The wheel rows repeat the worm sequence (chord with limits, measuring diameter,
            // dimension over rolls with limits) using each pair's Wheel side.
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.ChordWheel, calculatedData.Chord.Wheel);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.ChordWheelMax, calculatedData.ChordMax.Wheel);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.ChordWheelMin, calculatedData.ChordMin.Wheel);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.MeasureDiameterByRollWheel, calculatedData.MeasureDiameterByRoll.Wheel);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWheel, calculatedData.DimensionByRoll.Wheel);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWheelMax, calculatedData.DimensionByRollMax.Wheel);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.DimensionByRollWheelMin, calculatedData.DimensionByRollMin.Wheel);
            // The last four rows, the measuring diameter and the general normal with its max and
            // min, exist only for the wheel. They are single values rather than pair sides.
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.MeasureDiameterGeneralNormalWheel, calculatedData.MeasureDiameterGeneralNormalWheel);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.GeneralNormalWheel, calculatedData.GeneralNormalWheel);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.GeneralNormalWheelMax, calculatedData.GeneralNormalWheelMax);
            controlDimensionTable.AddRow(Constants.WormStandardControllParametersDin.GeneralNormalWheelMin, calculatedData.GeneralNormalWheelMin);

            builder.AddTable(controlDimensionTable);
            
        }
    }
}
