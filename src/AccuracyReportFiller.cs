/*
 * Fills the accuracy chapter of a gear-pair report by appending subtitles, a chapter and tables to
 * a ReportTemplateBuilder, using the dialog input and the calculated gear data. FillReport drives
 * three steps in a fixed order: the chosen accuracy standard, the qualifiers entered for it, and
 * the resulting tolerances. The last two branch on the selected standard. The two GOST values
 * share one path, Iso1328_1 has its own, and every other value takes the DIN path. Rows guarded by
 * the full edit mode are dropped in any other mode. CanFill gates the chapter on the Accuracy
 * flag, and PrepareOptions adds one calculation flag to the options.
 */
using System.Collections.Generic;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// The class holds no fields, so every method works only from its arguments, and one instance
    /// can fill any number of reports.
    /// </summary>
    class AccuracyReportFiller : IGearPairReportFiller
    {
        #region IGearPairReportFiller
        /// <summary>
        /// Writes the standard section: a subtitle followed by a one-row chapter. Its value is the
        /// description text obtained through GetDescription for the selected standard, not the raw
        /// enum member name.
        /// </summary>
        internal void AddStandard(ReportTemplateBuilder builder, DialogData data)
        {
            // На основании какого стандарта задавались параметры передачи
            builder.AddSubtitle( Resources.IDS_AccuracyStandard );

            var rows = new List<SimpleTextRow>
            {
                new SimpleTextRow( Resources.IDS_StandardGridCtrlLbl,                   EnumNamesExtensions.GetDescription( data.AccuracyAnalysisParameters.Standard ) )
            };

            builder.AddChapter( rows );
        }

        /// <summary>
        /// Builds the qualifiers table for the selected standard. For Din3962 with the 3967 annex
        /// in full mode, it also adds a second, three-column table. Every branch adds at least one
        /// row, so the first table is never empty: the GOST path adds either the separate grades or
        /// the single common grade, and the ISO and DIN paths always add their main grade.
        /// </summary>
        internal void AddQualifiers(ReportTemplateBuilder builder, DialogData data)
        {
            // Any edit mode other than Full is treated as the reduced report, in which every row
            // guarded by this flag is left out.
            var isFullMode = data.GearEditMode == GearEditMode.Full;

            builder.AddSubtitle(Resources.IDS_Report_Subtitle_AccuracyQualifiers);
            var table = new TwoColumnTable("");

            // Both GOST standards share the grade rows. Only the pairing, error-class and
            // backlash-type rows below differ between them, and those are read from separate
            // properties for 1643 and 9178.
            if ( data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81 ||
                data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81 )
            {
                var gost = data.AccuracyAnalysisParameters.Gost;

                // With separate grades, the kinematic and smooth-operation grades are always
                // shown. Their gear-specific variants appear only when the user set them and the
                // report is full, and the contact grade appears only in full mode. Example: 9178
                // in reduced mode gives Kinematic, SmoothOperation, pairing type and backlash
                // type, four rows; full mode with both user flags set gives eight.
                if ( gost.DifferentAccuracyGrade )
                {
                    table.AddRow( Resources.IDS_AccuracyAnalysis_Kinematic,           gost.KinematicsAccuracyGrade );

                    if ( gost.KinematicsAccuracyGradeGearUser && isFullMode )
                    {
                        table.AddRow( Resources.IDS_AccuracyAnalysis_Kinematic_Gear, gost.KinematicsAccuracyGradeGear );
                    }

                    table.AddRow( Resources.IDS_AccuracyAnalysis_SmoothOperation,     gost.SmoothOperationAccuracyGrade );

                    if ( gost.SmoothOperationAccuracyGradeGearUser && isFullMode )
                    {
                        table.AddRow( Resources.IDS_AccuracyAnalysis_SmoothOperation_Gear, gost.SmoothOperationAccuracyGradeGear );
                    }

                    if ( isFullMode )
                    {
                        table.AddRow( Resources.IDS_AccuracyAnalysis_Contact,             gost.ContactAccuracyGrade );
                    }
                }
                else
                {
                    // The single common grade is read from AccuracyAnalysisParameters itself, not
                    // from the Gost object used in the branch above.
                    table.AddRow( Resources.IDS_AccuracyGrade,                          data.AccuracyAnalysisParameters.GostAccuracyGrade );
                }

                // These two checks are independent ifs, but the standard can match only one of
                // them. Exactly one set follows: three rows in full mode, two in reduced mode,
                // since the error class is full-mode only.
                if ( data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81 )
                {
                    table.AddRow( Resources.IDS_AccuracyAnalysis_PairingType,           gost.PairingsType.ToString() );

                    if ( isFullMode )
                    {
                        table.AddRow( Resources.IDS_AccuracyAnalysis_ErrorClass,          gost.CenterDistanceAccuracyClass.ToString() );
                    }

                    table.AddRow( Resources.IDS_AccuracyAnalysis_BacklashToleranceType, gost.BacklashAccuracyTypeGost1643.ToString() );
                }

                if ( data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81 )
                {
                    table.AddRow( Resources.IDS_AccuracyAnalysis_PairingType,           gost.PairingsType9178.ToString() );

                    if ( isFullMode )
                    {
                        table.AddRow( Resources.IDS_AccuracyAnalysis_ErrorClass,          gost.CenterDistanceAccuracyClass9178.ToString() );
                    }

                    table.AddRow( Resources.IDS_AccuracyAnalysis_BacklashToleranceType, gost.BacklashAccuracyTypeGost9178.ToString() );
                }
            }
            else if ( data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Iso1328_1 )
            {
                // ISO shows one grade, and adds the separate gear grade only when the user set it
                // and the report is full.
                table.AddRow( Resources.IDS_AccuracyGrade,                      data.AccuracyAnalysisParameters.IsoAccuracyGrade );

                if ( data.AccuracyAnalysisParameters.IsoAccuracyGradeGearUser && isFullMode )
                {
                    table.AddRow( Resources.IDS_AccuracyAnalysis_Iso_AccuracyGrade_Gear, data.AccuracyAnalysisParameters.IsoAccuracyGradeGear );
                }
            }
            else    // Din
            {
                // Any standard other than the two GOST values and Iso1328_1 lands here. Its labels
                // come from Constants.AccuracyAnalysis rather than the resource strings used in
                // the branches above.
                table.AddRow( Constants.AccuracyAnalysis.AccuracyGrade,         data.AccuracyAnalysisParameters.DinAccuracyGrade );

                if ( data.AccuracyAnalysisParameters.DinAccuracyGradeGearUser && isFullMode )
                {
                    table.AddRow( Constants.AccuracyAnalysis.AccuracyGradeGear, data.AccuracyAnalysisParameters.DinAccuracyGradeGear );
                }

                var din = data.AccuracyAnalysisParameters.Din;

                // The second grade is shown only in full mode, and its gear variant additionally
                // needs the user flag. Here the flag check is nested inside the mode check, which
                // has the same effect as the combined conditions used for the other gear rows.
                if ( isFullMode )
                {
                    table.AddRow( Constants.AccuracyAnalysis.SecondAccuracyGrade,       din.AccuracyGrade );

                    if ( din.AccuracyGradeGearUser )
                    {
                        table.AddRow( Constants.AccuracyAnalysis.SecondAccuracyGradeGear, din.AccuracyGradeGear );
                    }
                }

                // The two 3967 rows are printed in every mode, while the Js row below is limited
                // to full mode.
                table.AddRow( Constants.AccuracyAnalysis.Din3967Abmassreiche,       din.Din3967Abmassreiche.ToString() );
                table.AddRow( Constants.AccuracyAnalysis.Din3967Toleranzereiche,    din.Din3967Toleranzereiche );

                if ( isFullMode )
                {
                    table.AddRow( Constants.AccuracyAnalysis.Js,                    din.Js );
                }
            }

            // The qualifiers table is added before the optional annex table, so the annex appears
            // directly below it.
            builder.AddTable( table );

            // The annex table needs all three conditions and names Din3962 explicitly. A different
            // standard that falls into the else branch above therefore gets the DIN qualifier rows
            // but never this annex table.
            if ( data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Din3962 &&
                 data.AccuracyAnalysisParameters.Din.Include3967Annex && isFullMode )
            {
                // Uses three columns: a leading label, a second label that tells paired rows
                // apart, and the value. The two Lg rows share their first label and differ only in
                // the pinion or gear label, and the bearings row passes an empty second label.
                var lgGTable = new ThreeColumnTable("");

                var din = data.AccuracyAnalysisParameters.Din;

                lgGTable.AddRow( Constants.AccuracyAnalysis.DimensionLg,            Resources.IDS_AccuracyAnalysis_Din_LgPinion,    din.ParameterLg.Pinion );
                lgGTable.AddRow( Constants.AccuracyAnalysis.DimensionLg,            Resources.IDS_AccuracyAnalysis_Din_LgGear,    din.ParameterLg.Gear );

                lgGTable.AddRow( Constants.AccuracyAnalysis.BearingsBase,           "",                                             din.Din3964BearingsBase.GetDescription() );

                lgGTable.AddRow( Constants.AccuracyAnalysis.TemperatureG_hint,        Constants.AccuracyAnalysis.TemperatureG,      din.TemperatureG );
                lgGTable.AddRow( Constants.AccuracyAnalysis.TemperatureG_hint,        Constants.AccuracyAnalysis.TemperatureR,      din.TemperatureR );
                lgGTable.AddRow( Constants.AccuracyAnalysis.AlfaG_hint,               Constants.AccuracyAnalysis.AlfaG,             din.AlfaG );
                lgGTable.AddRow( Constants.AccuracyAnalysis.AlfaR_hint,               Constants.AccuracyAnalysis.AlfaR,             din.AlfaR );
                lgGTable.AddRow( Constants.AccuracyAnalysis.Wasseraufnahme_hint,      Constants.AccuracyAnalysis.Wasseraufnahme,    din.RelWasseraufnahme );
                lgGTable.AddRow( Constants.AccuracyAnalysis.DeltaJB_hint,             Constants.AccuracyAnalysis.DeltaJB,           din.DeltaJB );
                lgGTable.AddRow( Constants.AccuracyAnalysis.DeltaJE_hint,             Constants.AccuracyAnalysis.DeltaJE,           din.DeltaJE );

                builder.AddTable( lgGTable );
            }
        }

        /// <summary>
        /// Adds the tolerance tables for the selected standard. Unlike the other sections it needs
        /// calcData: the GOST backlash table and the DIN clearance rows are read from it. Most
        /// other values come from result parameters stored in data.
        /// </summary>
        internal void AddTolerances(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calcData)
        {
            var isFullMode = data.GearEditMode == GearEditMode.Full;

            builder.AddSubtitle(Resources.IDS_Report_Subtitle_AccuracyTolerances);

            // по ГОСТ
            if ( data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81 ||
                data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81 )
            {
                // Single results come from the accuracy parameters. The pinion and gear pitch
                // values and the Fk and Fbeta contact rows come from the standardized operating
                // parameters, so one table can mix both sources.
                var gostResults = data.AccuracyAnalysisParameters.Gost.ResultParameters;
                var gostParams = data.OperatingCharacteristics.StandardizedOperatingParameters.Gost;

                // Кинематика
                var kinematicTable = new CoefficientsTable( Resources.IDS_AccuracyAnalysis_Results_Kinematic, true );
                kinematicTable.AddRow( Resources.IDS_AccuracyAnalysis_Kinematic_FDashI,             Constants.AccuracyAnalysis.FDashI, gostResults.ParameterFdashi);
                kinematicTable.AddRow( Resources.IDS_AccuracyAnalysis_Kinematic_Fr,                  Constants.AccuracyAnalysis.Fr, gostResults.ParameterFr);
                kinematicTable.AddRow( Resources.IDS_AccuracyAnalysis_Kinematic_Fc,                  Constants.AccuracyAnalysis.Fc, gostResults.ParameterFc);
                // FdoubleDashi is the only kinematic row limited to full mode; the other six rows
                // always appear.
                if ( isFullMode )
                {
                    kinematicTable.AddRow( Resources.IDS_AccuracyAnalysis_Kinematic_FdoubleDashi,    Constants.AccuracyAnalysis.FdoubleDashi, gostResults.ParameterFdoubleDashi );
                }
                kinematicTable.AddRow( Resources.IDS_AccuracyAnalysis_Kinematic_FupsilonW,          Constants.AccuracyAnalysis.FupsilonW, gostResults.ParameterFupsilonW);
                kinematicTable.AddRow( Resources.IDS_AccuracyAnalysis_Kinematic_Fpk,                Constants.AccuracyAnalysis.Fpk, gostResults.ParameterFpk);
                kinematicTable.AddRow( Resources.IDS_AccuracyAnalysis_Kinematic_Fp,                 Constants.AccuracyAnalysis.Fp, gostResults.ParameterFp);
                builder.AddTable( kinematicTable );

                // Work norms
                var opNormTable = new CoefficientsTable( Resources.IDS_AccuracyAnalysis_SmoothOperation, true );
                opNormTable.AddRow( Resources.IDS_AccuracyAnalysis_OperNorm_fdashi,                 Constants.AccuracyAnalysis._fdashi, gostResults.Parameter_fdashi );
                // The fpb row takes pinion and gear values side by side, unlike the single-value
                // rows around it.
                opNormTable.AddRow( Resources.IDS_AccuracyAnalysis_OperNorm_fpb,                    Constants.AccuracyAnalysis._fpb, gostParams.Pinion.ParameterFpb, gostParams.Gear.ParameterFpb, true );
                opNormTable.AddRow( Resources.IDS_AccuracyAnalysis_OperNorm_fpt,                    Constants.AccuracyAnalysis._fpt, gostResults.Parameter_fpt, true );
                opNormTable.AddRow( Resources.IDS_AccuracyAnalysis_OperNorm_ff,                     Constants.AccuracyAnalysis._ff, gostResults.Parameter_ff );

                // In full mode, fDoubledashi is added for both GOST standards and fzz0 only for
                // 1643; fzz and fzk follow for 1643 in either mode. Example: 1643 in full mode
                // yields eight smooth-operation rows, while 9178 in reduced mode yields four.
                if ( isFullMode )
                {
                    opNormTable.AddRow( Resources.IDS_AccuracyAnalysis_OperNorm_fDoubledashi,       Constants.AccuracyAnalysis._fDoubledashi, gostResults.Parameter_fDoubledashi );

                    if ( data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81 )
                    {
                        opNormTable.AddRow( Resources.IDS_AccuracyAnalysis_OperNorm_fzz0,           Constants.AccuracyAnalysis._fzz0, gostResults.Parameter_fzz0 );
                    }
                }

                if ( data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81 )
                {
                    opNormTable.AddRow( Resources.IDS_AccuracyAnalysis_OperNorm_fzz,                Constants.AccuracyAnalysis._fzz, gostResults.Parameter_fzz );
                    opNormTable.AddRow( Resources.IDS_AccuracyAnalysis_OperNorm_fzk,                Constants.AccuracyAnalysis._fzk, gostResults.Parameter_fzk );
                }

                builder.AddTable( opNormTable );

                // Contacts norms
                if ( isFullMode )
                {
                    // The contact table and the small break before it exist only in full mode. The
                    // table has five rows for 1643 and three for 9178, because the Fpxn and Fk
                    // rows are 1643-only.
                    builder.AddSmallBreak();

                    var ñontNormTable = new CoefficientsTable( Resources.IDS_AccuracyAnalysis_ContactsNorm, true );
                    if ( data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81 )
                    {
                        ñontNormTable.AddRow( Resources.IDS_AccuracyAnalysis_ContactsNorm_Fpxn, Constants.AccuracyAnalysis.ParameterFpxn, gostResults.ParameterFpxn, true);
                        // Fk and Fbeta take labels from Constants.StrengthAnalysis and values from
                        // the operating parameters rather than from the accuracy results.
                        ñontNormTable.AddRow( Resources.IDS_AccuracyAnalysis_ContactsNorm_Fk,   Constants.StrengthAnalysis.Fk, gostParams.LineContactBearingSkew, false);
                    }
                    ñontNormTable.AddRow( Resources.IDS_AccuracyAnalysis_ContactsNorm_Fbeta,    Constants.StrengthAnalysis.Fbeta, gostParams.ToothDirectionOffset, false );
                    ñontNormTable.AddRow( Resources.IDS_AccuracyAnalysis_ContactsNorm_fx,       Constants.AccuracyAnalysis.Parameter_fx, gostResults.Parameter_fx );
                    ñontNormTable.AddRow( Resources.IDS_AccuracyAnalysis_ContactsNorm_fy,       Constants.AccuracyAnalysis.Parameter_fy, gostResults.Parameter_fy );
                    builder.AddTable( ñontNormTable );
                }

                // This break is added in every mode, so the backlash table is always separated
                // from whichever table precedes it.
                builder.AddSmallBreak();

                // Stadndart Backlash
                var backlash = calcData.ComputedData.GostAccuracyControlParameterDeviations.StandardAccuracyBacklash;
                var backlashTable = new CoefficientsTable(Resources.IDS_AccuracyAnalysis_BacklashNorm, true );
                // The minimum-backlash and fa rows are limited to full mode and use an AddRow
                // overload that takes no description resource.
                if ( isFullMode )
                {
                    backlashTable.AddRow( Constants.AccuracyAnalysis.Parameter_j_nmin,      backlash.Parameter_j_nmin, false, "" );
                    backlashTable.AddRow( Constants.AccuracyAnalysis.Parameter_fa,          backlash.Parameter_fa, true, "" );
                }
                // Each deviation is a pinion and gear pair passed through Utils.ToString with the
                // same argument 3, so both columns are formatted alike. These six rows are common
                // to both GOST standards. 1643 adds Ecs, Tc, EMs, TM and, in full mode, the two
                // Ealfa rows. Example: 9178 reduced gives six rows, and 1643 full gives fourteen.
                backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_ParameterEHsi,    Constants.AccuracyAnalysis.ParameterEHsi,   Utils.ToString(backlash.ParameterEHsi.Pinion, 3), Utils.ToString(backlash.ParameterEHsi.Gear, 3));
                backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_TH,               Constants.AccuracyAnalysis.ParameterTH,     Utils.ToString(backlash.ParameterTH.Pinion, 3),   Utils.ToString(backlash.ParameterTH.Gear, 3)  );
                backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_EWsi,             Constants.AccuracyAnalysis.ParameterEWsi,   Utils.ToString(backlash.ParameterEWsi.Pinion, 3), Utils.ToString(backlash.ParameterEWsi.Gear, 3));
                backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_EWmsi,            Constants.AccuracyAnalysis.ParameterEWmsi,  Utils.ToString(backlash.ParameterEWmsi.Pinion, 3), Utils.ToString(backlash.ParameterEWmsi.Gear, 3));
                backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_TWm,              Constants.AccuracyAnalysis.ParameterTWm,    Utils.ToString(backlash.ParameterTWm.Pinion, 3),  Utils.ToString(backlash.ParameterTWm.Gear, 3) );
                backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_TW,               Constants.AccuracyAnalysis.ParameterTW,     Utils.ToString(backlash.ParameterTW.Pinion, 3),   Utils.ToString(backlash.ParameterTW.Gear, 3)  );
                if ( data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost1643_81 )
                {
                    backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_Ecs,      Constants.AccuracyAnalysis.ParameterEcs,    Utils.ToString(backlash.ParameterEcs.Pinion, 3),          Utils.ToString(backlash.ParameterEcs.Gear, 3) );
                    backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_Tc,       Constants.AccuracyAnalysis.ParameterTc,     Utils.ToString(backlash.ParameterTc.Pinion, 3),           Utils.ToString(backlash.ParameterTc.Gear, 3) );
                    if ( isFullMode )
                    {
                        backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_s, Constants.AccuracyAnalysis.ParameterEalfaDoubledash_s, Utils.ToString(backlash.ParameterEalfaDoubledash_s.Pinion, 3), Utils.ToString(backlash.ParameterEalfaDoubledash_s.Gear, 3) );
                        backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_EalfaDoubledash_i, Constants.AccuracyAnalysis.ParameterEalfaDoubledash_i, Utils.ToString(backlash.ParameterEalfaDoubledash_i.Pinion, 3), Utils.ToString(backlash.ParameterEalfaDoubledash_i.Gear, 3) );
                    }
                    backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_EMs, Constants.AccuracyAnalysis.ParameterEMs, Utils.ToString(backlash.ParameterEMs.Pinion, 3), Utils.ToString(backlash.ParameterEMs.Gear, 3));
                    backlashTable.AddRow( Resources.IDS_AccuracyAnalysis_BacklashNorm_TM, Constants.AccuracyAnalysis.ParameterTM, Utils.ToString(backlash.ParameterTM.Pinion, 3), Utils.ToString(backlash.ParameterTM.Gear, 3));
                }
                builder.AddTable( backlashTable );
            }
            // по ISO
            else if ( data.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Iso1328_1 )
            {
                // The ISO results form one table. The fpb and fHBeta rows take pinion and gear
                // values from the operating parameters, and every other row takes a single value
                // from the ISO results. Only the two double-dash rows are limited to full mode, so
                // reduced mode gives twelve rows and full mode fourteen.
                var tableIso = new CoefficientsTable( Constants.AccuracyAnalysis.IsoResults, true );

                var isoResults = data.AccuracyAnalysisParameters.Iso.ResultParameters;
                var isoParams = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso;

                tableIso.AddRow( Constants.AccuracyAnalysis.Parameter_fpT,      isoResults.Parameter_fpT );
                tableIso.AddRow( Constants.StrengthAnalysis.fpb_hint,           Constants.StrengthAnalysis.fpb, isoParams.Pinion.ParameterFpb, isoParams.Gear.ParameterFpb );
                tableIso.AddRow( Constants.AccuracyAnalysis.ParameterFpT,       isoResults.ParameterFpT );
                tableIso.AddRow( Constants.AccuracyAnalysis.ParameterFpkT,      isoResults.ParameterFpkT );
                tableIso.AddRow( Constants.AccuracyAnalysis.Parameter_fHAlfaT,  isoResults.Parameter_fHAlfaT, true );
                tableIso.AddRow( Constants.AccuracyAnalysis.Parameter_ffAlfaT,  isoResults.Parameter_ffAlfaT, false, "" );
                tableIso.AddRow( Constants.AccuracyAnalysis.ParameterFAlfaT,    isoResults.ParameterFAlfaT );
                tableIso.AddRow( Constants.StrengthAnalysis.fHBetaT_hint,       Constants.StrengthAnalysis.fHBetaT, isoParams.Pinion.ParameterFhBeta, isoParams.Gear.ParameterFhBeta, true );
                tableIso.AddRow( Constants.AccuracyAnalysis.Parameter_ffBetaT,  isoResults.Parameter_ffBetaT );
                tableIso.AddRow( Constants.AccuracyAnalysis.ParameterFBetaT,    isoResults.ParameterFBetaT);
                tableIso.AddRow( Constants.AccuracyAnalysis.ParameterFrT,       isoResults.ParameterFrT );
                if ( isFullMode )
                {
                    tableIso.AddRow( Constants.AccuracyAnalysis.ParameterFdoubleDashi,  isoResults.ParameterFdoubleDashi );
                    tableIso.AddRow( Constants.AccuracyAnalysis.Parameter_fDoubledashi,     isoResults.Parameter_fDoubledashi );
                }
                tableIso.AddRow( Constants.AccuracyAnalysis.ParameterFr,      isoResults.ParameterFr );

                builder.AddTable( tableIso );
            }
            // по DIN
            else
            {
                // The DIN table follows the same pattern as the ISO one: single values from the
                // DIN results, plus two paired rows, fpe and fHBeta, from the operating
                // parameters.
                var tableIso = new CoefficientsTable( Constants.AccuracyAnalysis.DinResults, true );

                var dinResults = data.AccuracyAnalysisParameters.Din.ResultParameters;
                var dinParams = data.OperatingCharacteristics.StandardizedOperatingParameters.Din;

                tableIso.AddRow(Constants.AccuracyAnalysis.Parameter_ff,        dinResults.Parameter_ff, false, "");
                tableIso.AddRow(Constants.AccuracyAnalysis.Parameter_fHAlfa,    dinResults.Parameter_fHAlfa, false, "");
                tableIso.AddRow(Constants.AccuracyAnalysis.ParameterFf,         dinResults.ParameterFf, false, "");
                tableIso.AddRow(Constants.AccuracyAnalysis.Parameter_fp,        dinResults.Parameter_fp, false);
                tableIso.AddRow(Constants.StrengthAnalysis.fpe_hint,            Constants.StrengthAnalysis.fpe, dinParams.Pinion.ParameterFpb, dinParams.Gear.ParameterFpb );
                tableIso.AddRow(Constants.AccuracyAnalysis.Parameter_fu,        dinResults.Parameter_fu, false);
                tableIso.AddRow(Constants.AccuracyAnalysis.ParameterFp,         dinResults.ParameterFp, false);
                tableIso.AddRow(Constants.AccuracyAnalysis.ParameterFpz8,       dinResults.ParameterFpz8, false);
                tableIso.AddRow(Constants.AccuracyAnalysis.ParameterFr,         dinResults.ParameterFr, false);
                tableIso.AddRow(Constants.AccuracyAnalysis.ParameterRs,         dinResults.ParameterRs, false);
                tableIso.AddRow(Constants.AccuracyAnalysis.ParameterFBeta,      dinResults.ParameterFBeta, false);
                tableIso.AddRow(Constants.StrengthAnalysis.fHBeta_hint,         Constants.StrengthAnalysis.fHBeta, dinParams.Pinion.ParameterFhBeta, dinParams.Gear.ParameterFhBeta );
                tableIso.AddRow(Constants.AccuracyAnalysis.Parameter_fBetaf,    dinResults.Parameter_fBetaf, false);
                tableIso.AddRow(Constants.AccuracyAnalysis.ParameterAsneTheSameEsns,    dinResults.ParameterAsneTheSameEsns );
                tableIso.AddRow(Constants.AccuracyAnalysis.ParameterTsn,        dinResults.ParameterTsn, false);
                // The Aae and Aai rows are full-mode only, while the FSumBeta row below is printed
                // in both modes.
                if ( isFullMode )
                {
                    tableIso.AddRow(Constants.AccuracyAnalysis.ParameterAae,        dinResults.ParameterAae, false, "");
                    tableIso.AddRow(Constants.AccuracyAnalysis.ParameterAai,        dinResults.ParameterAai, false, "");
                }

                tableIso.AddRow(Constants.AccuracyAnalysis.ParameterFSumBeta,   dinResults.ParameterFSumBeta, false, "");

                if ( isFullMode )
                {
                    // Зазор будет выводится только для полного отчета
                    var din3967Data = calcData.GearData.AccuracyAnalysisResults.Din.Din3967Data;

                    // The annex flag is read here without the Din3962 check used in AddQualifiers,
                    // so any standard taking this branch can get the annex clearance rows. The
                    // four annex-only rows are interleaved around the Jae, Jai, JtMax and JtMin
                    // rows, which are always present in full mode. Example: with the annex off,
                    // those four rows are added; with it on, eight rows are added, starting with
                    // DeltaJUpsilon.
                    var withAnnex = data.AccuracyAnalysisParameters.Din.Include3967Annex;
                    if ( withAnnex )
                    {
                        tableIso.AddRow(Constants.DinAccuracyClearance.DeltaJUpsilon,  din3967Data.DeltaJUpsilon, false, "");
                    }
                    tableIso.AddRow(Constants.DinAccuracyClearance.DeltaJae,        din3967Data.DeltaJae, false, "");
                    tableIso.AddRow(Constants.DinAccuracyClearance.DeltaJai,        din3967Data.DeltaJai, false, "");
                    if ( withAnnex )
                    {
                        tableIso.AddRow(Constants.DinAccuracyClearance.DeltaJSummBeta,  din3967Data.DeltaJSummBeta, false, "");
                        tableIso.AddRow(Constants.DinAccuracyClearance.DeltaJF,         din3967Data.DeltaJF, false, "");
                        tableIso.AddRow(Constants.DinAccuracyClearance.DeltaJQ,         din3967Data.DeltaJQ, false, "");
                    }
                    tableIso.AddRow(Constants.DinAccuracyClearance.JtMax,           din3967Data.JtMax, false, "");
                    tableIso.AddRow(Constants.DinAccuracyClearance.JtMin,           din3967Data.JtMin, false, "");
                }

                builder.AddTable( tableIso );
            }
        }
        #endregion

        #region IReportFiller
        /// <summary>
        /// Returns the chapter title from the resources; it depends on no report data.
        /// </summary>
        public string GetTitle()
        {
            return Resources.IDS_Report_Title_Accuracy;
        }

        /// <summary>
        /// Calls the three section writers in this order, which sets the order of the subtitles and
        /// tables within the chapter. Only the tolerance step receives the calculated data.
        /// </summary>
        public void FillReport(ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData)
        {
            AddStandard(builder, data);
            AddQualifiers(builder, data);
            AddTolerances(builder, data, calculatedGearData);
        }

        /// <summary>
        /// Comparing with true means the chapter is filled only when Accuracy is explicitly true.
        /// </summary>
        public bool CanFill(ReportChapters chapters)
        {
            return chapters.Accuracy == true;
        }

        /// <summary>
        /// Uses |= so the accuracy-with-norms flag is added while any flags already in
        /// options.Current stay set. Calling this more than once leaves the same result.
        /// </summary>
        public void PrepareOptions(CalculationOptions options)
        {
            options.Current |= CalculationOption.ComputeAccuracyWithNorms;
        }
        #endregion
    }
}
