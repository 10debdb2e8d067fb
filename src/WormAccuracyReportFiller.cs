/*
 * Builds the accuracy chapter of a worm gear report for the selected accuracy standard, either the
 * GOST variant or the DIN variant. PrepareOptions turns the chosen standard into a calculation
 * flag. FillReport then writes three sections in a fixed order: the standard name, the input
 * qualifiers, and the computed tolerances. The qualifier and tolerance sections switch on the same
 * AccuracyStandard value, so the input sub-object and the computed block they read always belong
 * to one standard. For any standard other than the two handled, those two sections emit only their
 * subtitles, with no table under them.
 */
using SelroLia.Gears.Plugin.Worm;
using System.Collections.Generic;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Report filler for the accuracy chapter. It holds no fields, so every call works only from
    /// the builder, input and computed data passed in.
    /// </summary>
    class WormAccuracyReportFiller : IWormGearReportFiller
    {
        public string GetTitle()
        {
            return Resources.IDS_Report_Title_Accuracy;
        }

        /// <summary>
        /// The flag is compared with true explicitly, so any value other than true leaves the
        /// chapter out of the report.
        /// </summary>
        public bool CanFill(ReportChapters chapters)
        {
            return chapters.Accuracy == true;
        }

        /// <summary>
        /// Each helper adds its own subtitle before its table, so the sections appear in this call
        /// order: standard, qualifiers, tolerances.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            AddStandard(builder, wormInput);
            AddQualifiers(builder, wormInput);
            AddTolerances(builder, wormInput, calculatedData);
        }

        /// <summary>
        /// Adds at most one accuracy flag to the caller's options with a bitwise OR, so flags
        /// already set by other fillers stay intact. GOST adds AccuracyGost and DIN adds
        /// AccuracyDin. The flag follows the same standard switch that AddTolerances uses to read
        /// calculatedData.AccuracyGost or calculatedData.AccuracyDin.
        /// </summary>
        public void PrepareOptions(ref WormCalculationOptions options, WormGearPair wormGearPair)
        {
            switch (wormGearPair.Input.AccuracyInput.AccuracyStandard)
            {
                case AccuracyStandard.Gost367571:
                    options |= WormCalculationOptions.AccuracyGost;
                    break;

                case AccuracyStandard.Din3974And3967:
                    options |= WormCalculationOptions.AccuracyDin;
                    break;

                // Any other standard adds no flag. This matches the empty default branches in
                // AddQualifiers and AddTolerances.
                default:
                    break;
            }
        }

        /// <summary>
        /// Emits a subtitle and a one-row chapter that pairs the standard label with the enum's
        /// GetDescription text.
        /// </summary>
        private void AddStandard(ReportTemplateBuilder builder, WormGearInput wormInput)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Accuracy_Standard_Title);

            var standardRows = new List<SimpleTextRow>()
            {
                new SimpleTextRow(Resources.IDS_WormGearing_Report_Accuracy_Standard, wormInput.AccuracyInput.AccuracyStandard.GetDescription())
            };

            builder.AddChapter(standardRows);
        }

        private void AddQualifiers(ReportTemplateBuilder builder, WormGearInput wormInput)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Accuracy_Qualifiers);

            // Only the input block of the selected standard is read. The other block, Gost or Din,
            // is never touched here.
            switch (wormInput.AccuracyInput.AccuracyStandard)
            {
                case AccuracyStandard.Gost367571:
                    FillGostQualifiers(builder, wormInput.AccuracyInput.Gost);
                    break;
                case AccuracyStandard.Din3974And3967:
                    FillDinQualifiers(builder, wormInput.AccuracyInput.Din);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Lists the GOST grades as two-column rows. The table has six rows when per-norm grades
        /// are used and three when one common grade covers all norms.
        /// </summary>
        private void FillGostQualifiers(ReportTemplateBuilder builder, AccuracyInputGost input)
        {
            var source = new TwoColumnTable("");

            // With DifferentAccuracyGrade set, the kinematic, worm smoothness, wheel smoothness
            // and contact grades are shown separately and CommonAccuracyGrade is omitted.
            // Otherwise only the common grade is shown.
            if (input.DifferentAccuracyGrade)
            {
                source.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_KinematicGrade, input.KinematicNormGrade);
                source.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWorm, input.SmoothNormWormGrade);
                source.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_SmoothnessGradeWheel, input.SmoothNormWheelGrade);
                source.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_ContactGrade, input.ContactNormGrade);
            }
            else
            {
                source.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_CommonGrade, input.CommonAccuracyGrade);
            }

            // Coupling and backlash accuracy appear in both branches. They are converted to text
            // with ToString, while the grade values are passed as they are.
            source.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_CouplingAccuracy, input.CouplingAccuracy.ToString());
            source.AddRow(Resources.IDS_WormGearing_Accuracy_Gost_BacklashAccuracy, input.BacklashAccuracy.ToString());

            builder.AddTable(source);
        }

        /// <summary>
        /// Adds two grade rows, worm first and wheel second, followed by the two DIN 3967 settings.
        /// Only Din3967Abmassreiche is converted with ToString before it is added.
        /// </summary>
        private void FillDinQualifiers(ReportTemplateBuilder builder, AccuracyInputDin input)
        {
            var sourceTable = new TwoColumnTable("");

            sourceTable.AddRow(Resources.IDS_BevelAccuracy_Din_GradePinion, input.AccuracyGradeWorm);
            sourceTable.AddRow(Resources.IDS_BevelAccuracy_Din_GradeWheel, input.AccuracyGradeWheel);
            sourceTable.AddRow(Constants.AccuracyAnalysis.Din3967Abmassreiche, input.Din3967Abmassreiche.ToString());
            sourceTable.AddRow(Constants.AccuracyAnalysis.Din3967Toleranzereiche, input.Din3967Toleranzereiche);

            builder.AddTable(sourceTable);
        }

        private void AddTolerances(ReportTemplateBuilder builder, WormGearInput wormInput, ComputedWormData calculatedData)
        {
            builder.AddSubtitle(Resources.IDS_WormGearing_Report_Accuracy_Tolerances);
            // GOST tolerances come entirely from the computed data. DIN needs both the input's Din
            // block and the computed AccuracyDin block, because FillDinTolerances takes some
            // thickness rows from the input.
            switch (wormInput.AccuracyInput.AccuracyStandard)
            {
                case AccuracyStandard.Gost367571:
                    FillGostTolerances(builder, calculatedData.AccuracyGost);
                    break;
                case AccuracyStandard.Din3974And3967:
                    FillDinTolerances(builder, wormInput.AccuracyInput.Din, calculatedData.AccuracyDin);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds four tables, each under its own sub-subtitle, in this order: kinematic,
        /// smoothness, contact and backlash. Every value is read through .Value from the computed
        /// parameter groups and labelled with a name from Constants.WormAccuracyParametersGost.
        /// </summary>
        private void FillGostTolerances(ReportTemplateBuilder builder, WormStandardAccuracyParameters calculatedData)
        {
            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Kinematic);

            // A fresh CoefficientsTable is created for each group, so each group's rows stay in
            // the table under its own sub-subtitle.
            var coefficients = new CoefficientsTable("");

            coefficients.AddRow(Constants.WormAccuracyParametersGost.ParameterFr, calculatedData.Kinematics.ParameterFr.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersGost.ParameterFc, calculatedData.Kinematics.ParameterFc.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersGost.ParameterFdoubleDashi, calculatedData.Kinematics.ParameterFdoubleDashi.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersGost.ParameterFdashi, calculatedData.Kinematics.ParameterFdashi.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersGost.ParameterFdashio, calculatedData.Kinematics.ParameterFdashio.Value);
            // KParameterWheel is cast to double so it is added through the same numeric row form
            // as the other entries.
            coefficients.AddRow(Constants.WormAccuracyParametersGost.KParameterWheel, (double)calculatedData.Kinematics.KParameterWheel);
            coefficients.AddRow(Constants.WormAccuracyParametersGost.ParameterFpk, calculatedData.Kinematics.ParameterFpk.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersGost.ParameterFp, calculatedData.Kinematics.ParameterFp.Value);

            builder.AddTable(coefficients);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Smoothness);

            var smoothRows = new CoefficientsTable("");
            // A row with an empty label and value that carries only the worm label works as a
            // heading. The rows below it, up to the wheel heading, describe the worm.
            smoothRows.AddRow("", "", Resources.IDS_WormGearing_Report_WormLable);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fhs, calculatedData.Smooth.Parameter_fhs.Value);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fh, calculatedData.Smooth.Parameter_fh.Value);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fhk, calculatedData.Smooth.Parameter_fhk.Value);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fPx, calculatedData.Smooth.Parameter_fPx.Value, true);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fPxk, calculatedData.Smooth.Parameter_fPxk.Value, true);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_ff1, calculatedData.Smooth.Parameter_ff1.Value);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fr, calculatedData.Smooth.Parameter_fr.Value);

            // This second heading row starts the wheel rows inside the same smoothness table.
            smoothRows.AddRow("", "", Resources.IDS_WormGearing_Report_WheelLable);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fPt, calculatedData.Smooth.Parameter_fPt.Value, true);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_ff2, calculatedData.Smooth.Parameter_ff2.Value);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fdoubledashi, calculatedData.Smooth.Parameter_fdoubledashi.Value);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fzzo, calculatedData.Smooth.Parameter_fzzo.Value);
            smoothRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fzk, calculatedData.Smooth.Parameter_fzk.Value);

            builder.AddTable(smoothRows);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Contact);

            var contactRows = new CoefficientsTable("");
            contactRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fa, calculatedData.Contact.Parameter_fa.Value, true);
            contactRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fx, calculatedData.Contact.Parameter_fx.Value, true);
            contactRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_fsumm, calculatedData.Contact.Parameter_fsumm.Value, true);

            builder.AddTable(contactRows);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_Gost_Backlash);

            var backlashRows = new CoefficientsTable("");
            // The backlash table starts with a worm header row. After it, jnmin is a single value,
            // while Ess, Ts and Esi are each a WormDoublePair that puts the worm and wheel values
            // in one row.
            backlashRows.AddWormHeaderRow();
            backlashRows.AddRow(Constants.WormAccuracyParametersGost.Parameter_jnmin, calculatedData.Backlash.Parameter_jnmin.Value);
            // ParameterEss fills the Worm side and ParameterEss2 the Wheel side. Ts and Esi below
            // follow the same worm-first, wheel-second pattern.
            var ess = new WormDoublePair()
            {
                Worm = calculatedData.Backlash.ParameterEss.Value,
                Wheel = calculatedData.Backlash.ParameterEss2.Value
            };
            backlashRows.AddRow(Constants.WormAccuracyParametersGost.ParameterEss, ess);
            var ts = new WormDoublePair()
            {
                Worm = calculatedData.Backlash.ParameterTs.Value,
                Wheel = calculatedData.Backlash.ParameterTs2.Value
            };
            backlashRows.AddRow(Constants.WormAccuracyParametersGost.ParameterTs, ts);

            var esi = new WormDoublePair()
            {
                Worm = calculatedData.Backlash.ParameterEsi.Value,
                Wheel = calculatedData.Backlash.ParameterEsi2.Value
            };
            backlashRows.AddRow(Constants.WormAccuracyParametersGost.ParameterEsi, esi);

            builder.AddTable(backlashRows);
        }

        /// <summary>
        /// Writes two tables: the DIN 3974 table of deviations, worm block then wheel block, and
        /// the DIN 3967 table of thickness and backlash values. The wormInput parameter here is the
        /// Din accuracy input, not the whole gear input.
        /// </summary>
        private void FillDinTolerances(ReportTemplateBuilder builder, SelroLia.Gears.Plugin.Worm.AccuracyInputDin wormInput, WormStandardAccuracyParametersDin calculatedData)
        {
            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_DinResults_3974Tab);
            var coefficients = new CoefficientsTable("");

            //worm
            coefficients.AddRow("", "", Resources.IDS_WormGearing_Report_WormLable);
            // The worm block and the wheel block list the same kinds of deviation in the same
            // order. The suffix 1 or x marks worm values and 2 marks wheel values.
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_fpx, calculatedData.Parameter_fpx.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_fux, calculatedData.Parameter_fux.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fpz, calculatedData.Parameter_Fpz.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_Falfa1, calculatedData.Parameter_Falfa1.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fr1, calculatedData.Parameter_Fr1.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fdashi1, calculatedData.Parameter_Fdashi1.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_fdashi1, calculatedData.Parameter_fdashi1.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_fHalfa1, calculatedData.Parameter_fHalfa1.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_ffalfa1, calculatedData.Parameter_ffalfa1.Value);

            //wheel
            coefficients.AddRow("", "", Resources.IDS_WormGearing_Report_WheelLable);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_fp2, calculatedData.Parameter_fp2.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_fu2, calculatedData.Parameter_fu2.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fp2, calculatedData.Parameter_Fp2.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_Falfa2, calculatedData.Parameter_Falfa2.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fr2, calculatedData.Parameter_Fr2.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_Fdashi2, calculatedData.Parameter_Fdashi2.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_fdashi2, calculatedData.Parameter_fdashi2.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_fHalfa2, calculatedData.Parameter_fHalfa2.Value);
            coefficients.AddRow(Constants.WormAccuracyParametersDin.Parameter_ffalfa2, calculatedData.Parameter_ffalfa2.Value);

            builder.AddTable(coefficients);

            builder.AddSubSubTitle(Resources.IDS_WormGearing_Accuracy_DinResults_3967Tab);
            var thicknessRows = new CoefficientsTable("");
            thicknessRows.AddWormHeaderRow();
            // Asne, Asni and Tsn are taken from the input's Din3967Results, not from
            // calculatedData. They appear next to the computed thickness and backlash values
            // below.
            thicknessRows.AddRow(Constants.WormAccuracyParametersDin.Asne, wormInput.Din3967Results.Asne);
            thicknessRows.AddRow(Constants.WormAccuracyParametersDin.Asni, wormInput.Din3967Results.Asni);
            thicknessRows.AddRow(Constants.WormAccuracyParametersDin.Tsn, wormInput.Din3967Results.Tsn);

            // Each thickness limit is copied field by field into a new WormDoublePair so that it
            // fits the paired worm-and-wheel row under the header row.
            var toNormalMax = new WormDoublePair()
            {
                Worm = calculatedData.ThicknessByTolerance.NormalToothThicknessMax.Worm,
                Wheel = calculatedData.ThicknessByTolerance.NormalToothThicknessMax.Wheel,
            };
            thicknessRows.AddRow(Constants.WormAccuracyParametersDin.NormalToothThicknessMax, toNormalMax);

            var toNormalMin = new WormDoublePair()
            {
                Worm = calculatedData.ThicknessByTolerance.NormalToothThicknessMin.Worm,
                Wheel = calculatedData.ThicknessByTolerance.NormalToothThicknessMin.Wheel,
            };
            thicknessRows.AddRow(Constants.WormAccuracyParametersDin.NormalToothThicknessMin, toNormalMin);

            var toAxialMax = new WormDoublePair()
            {
                Worm = calculatedData.ThicknessByTolerance.AxialToothThicknessMax.Worm,
                Wheel = calculatedData.ThicknessByTolerance.AxialToothThicknessMax.Wheel,
            };
            thicknessRows.AddRow(Constants.WormAccuracyParametersDin.AxialToothThicknessMax, toAxialMax);

            var toAxialMin = new WormDoublePair()
            {
                Worm = calculatedData.ThicknessByTolerance.AxialToothThicknessMin.Worm,
                Wheel = calculatedData.ThicknessByTolerance.AxialToothThicknessMin.Wheel,
            };
            thicknessRows.AddRow(Constants.WormAccuracyParametersDin.AxialToothThicknessMin, toAxialMin);
            // The four backlash limits are single values each. They use the single-value row form
            // after the paired thickness rows.
            thicknessRows.AddRow(Constants.WormAccuracyParametersDin.NormalBacklashMax, calculatedData.ThicknessByTolerance.NormalBacklashMax);
            thicknessRows.AddRow(Constants.WormAccuracyParametersDin.NormalBacklashMin, calculatedData.ThicknessByTolerance.NormalBacklashMin);
            thicknessRows.AddRow(Constants.WormAccuracyParametersDin.AxialBacklashMax, calculatedData.ThicknessByTolerance.AxialBacklashMax);
            thicknessRows.AddRow(Constants.WormAccuracyParametersDin.AxialBacklashMin, calculatedData.ThicknessByTolerance.AxialBacklashMin);

            builder.AddTable(thicknessRows);
        }
    }
}
