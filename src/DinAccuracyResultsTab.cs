/*
 * Tab that shows DIN accuracy results, with rows grouped by separators. Its constructor builds the
 * controls. LoadFromData fills each control from a dialog-side parameter record and a calculated
 * value, drawn from the DIN 3962 part 1 and part 2, DIN 3967 and DIN 3964 blocks of the gear data.
 * SaveToDialogData writes the controls back to the same records. The Parameter_fpe and
 * Parameter_fHBeta pairs are backed by the DIN operating parameters rather than the accuracy
 * result parameters, and they carry a micrometre unit.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    class DinAccuracyResultsTab : BaseResultsTable
    {
        public NumericInputControl Parameter_ff { get; private set; }

        public NumericInputControl Parameter_fHAlfa { get; private set; }

        public NumericInputControl ParameterFf { get; private set; }

        public NumericControlPair Parameter_fp { get; private set; }

        public NumericControlPair Parameter_fpe { get; private set; }

        public NumericControlPair Parameter_fu { get; private set; }

        public NumericControlPair ParameterFp { get; private set; }

        public NumericControlPair ParameterFpz8 { get; private set; }

        public NumericControlPair ParameterFr { get; private set; }

        public NumericControlPair ParameterRs { get; private set; }

        public NumericControlPair ParameterFBeta { get; private set; }

        public NumericControlPair Parameter_fHBeta { get; private set; }

        public NumericControlPair Parameter_fBetaf { get; private set; }

        public NumericControlPair ParameterAsneTheSameEsns { get; private set; }

        public NumericControlPair ParameterTsn { get; private set; }

        public NumericWithStaticText ParameterAae { get; private set; }

        public NumericWithStaticText ParameterAai { get; private set; }

        public NumericInputControl ParameterFSumBeta { get; private set; }

        public NumericControlPair ParameterAdae { get; private set; }

        public NumericControlPair ParameterAdai { get; private set; }

        /// <summary>
        /// Rows appear in the order of these calls. AddSeparator starts a new group, and single
        /// parameters given ColumnPosition.BothColumns span the pinion and gear columns.
        /// </summary>
        public DinAccuracyResultsTab()
        {
            Parameter_ff = AddSingleParameter(
                Constants.AccuracyAnalysis.Parameter_ff, false, false, "", ColumnPosition.BothColumns );

            Parameter_fHAlfa = AddSingleParameter(
                Constants.AccuracyAnalysis.Parameter_fHAlfa, false, false, "", ColumnPosition.BothColumns );

            ParameterFf = AddSingleParameter(
                Constants.AccuracyAnalysis.ParameterFf, false, false, "", ColumnPosition.BothColumns );

            Parameter_fp = AddPair( Constants.AccuracyAnalysis.Parameter_fp, false, false );
            
            // Unlike the pairs around it, this one is built from a strength-analysis hint, a name
            // and an explicit micrometre unit. LoadFromData passes the same unit to Set.
            Parameter_fpe = AddPair(
                Constants.StrengthAnalysis.fpe_hint, Constants.StrengthAnalysis.fpe,
                SelroLia.Model.Units.StandardUnits.Length.Micrometer );
            
            Parameter_fu = AddPair( Constants.AccuracyAnalysis.Parameter_fu, false, false );

            ParameterFp = AddPair( Constants.AccuracyAnalysis.ParameterFp, false, false );

            ParameterFpz8 = AddPair( Constants.AccuracyAnalysis.ParameterFpz8, false, false );

            ParameterFr = AddPair( Constants.AccuracyAnalysis.ParameterFr, false, false );

            ParameterRs = AddPair( Constants.AccuracyAnalysis.ParameterRs, false, false );

            AddSeparator();

            ParameterFBeta = AddPair( Constants.AccuracyAnalysis.ParameterFBeta, false, false );

            // Built the same way as Parameter_fpe: strength-analysis hint and name, micrometre
            // unit, and backed by operating parameters instead of accuracy results.
            Parameter_fHBeta = AddPair(
                Constants.StrengthAnalysis.fHBeta_hint, Constants.StrengthAnalysis.fHBeta,
                SelroLia.Model.Units.StandardUnits.Length.Micrometer);
            
            Parameter_fBetaf = AddPair( Constants.AccuracyAnalysis.Parameter_fBetaf, false, false );

            AddSeparator();

            ParameterAsneTheSameEsns = AddPair( Constants.AccuracyAnalysis.ParameterAsneTheSameEsns, false, false );

            ParameterTsn = AddPair( Constants.AccuracyAnalysis.ParameterTsn, false, false );

            AddSeparator();

            // These two rows are numeric-with-text controls. Loading and saving reach their
            // numbers through NumericControl, while UpdateAvailability switches the visibility of
            // the whole row.
            ParameterAae = AddNumericWithStaticText(
                Constants.AccuracyAnalysis.ParameterAae, false, false, ColumnPosition.BothColumns );

            ParameterAai = AddNumericWithStaticText(
                Constants.AccuracyAnalysis.ParameterAai, false, false, ColumnPosition.BothColumns );

            ParameterFSumBeta = AddSingleParameter(
                Constants.AccuracyAnalysis.ParameterFSumBeta, false, false, "", ColumnPosition.BothColumns );

            ParameterAdae = AddPair( Constants.AccuracyAnalysis.ParameterAdae, false, false );

            ParameterAdai = AddPair( Constants.AccuracyAnalysis.ParameterAdai, false, false );
        }

        /// <summary>
        /// Calls base first, then gives each control its stored dialog parameter together with the
        /// calculated value from the matching DIN result block.
        /// </summary>
        internal override void LoadFromData( DialogData dialogData, GearData gearData )
        {
            base.LoadFromData( dialogData, gearData );

            // The second argument of each Set call comes from this record, and the third comes
            // from the calculated gear data.
            DinAccuracyAnalysisResultParameters results = dialogData.AccuracyAnalysisParameters.Din.ResultParameters;

            Din3962DataTeil1 Din3962DataTeil1 = gearData.AccuracyAnalysisResults.Din.Din3962DataTeil1;

            Set( Parameter_ff, results.Parameter_ff, Din3962DataTeil1.Parameter_ff.Value );
            
            Set( Parameter_fHAlfa, results.Parameter_fHAlfa, Din3962DataTeil1.Parameter_fHAlfa.Value );

            Set( ParameterFf, results.ParameterFf, Din3962DataTeil1.ParameterFf.Value );

            Set( ParameterFf, results.ParameterFf, Din3962DataTeil1.ParameterFf.Value );

            // Pair controls receive the calculated pinion-and-gear object itself, while the single
            // controls above receive its Value.
            Set( Parameter_fp, results.Parameter_fp, Din3962DataTeil1.Parameter_fp );

            // The DIN operating parameters back the Parameter_fpe and Parameter_fHBeta rows, so
            // loading and saving those rows touch the operating characteristics rather than the
            // accuracy results.
            IsoOperatingParameters operatingResults =
                dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Din;

            // Each half of the pair is set on its own, with the value cast to double and given in
            // micrometres. For example, the pinion control takes
            // operatingResults.Pinion.ParameterFpb and the Pinion member of Parameter_fpe.
            Set( Parameter_fpe.Pinion, operatingResults.Pinion.ParameterFpb,
                (double)Din3962DataTeil1.Parameter_fpe.Pinion, SelroLia.Model.Units.StandardUnits.Length.Micrometer );

            Set( Parameter_fpe.Gear, operatingResults.Gear.ParameterFpb,
                (double)Din3962DataTeil1.Parameter_fpe.Gear, SelroLia.Model.Units.StandardUnits.Length.Micrometer );

            Set( Parameter_fu, results.Parameter_fu, Din3962DataTeil1.Parameter_fu );

            Set( ParameterFp, results.ParameterFp, Din3962DataTeil1.ParameterFp );

            Set( ParameterFpz8, results.ParameterFpz8, Din3962DataTeil1.ParameterFpz8 );

            Set( ParameterFr, results.ParameterFr, Din3962DataTeil1.ParameterFr );

            Set( ParameterRs, results.ParameterRs, Din3962DataTeil1.ParameterRs );

            // The DIN 3962 part 2 block feeds the three rows of the second group.
            Din3962DataTeil2 Din3962DataTeil2 = gearData.AccuracyAnalysisResults.Din.Din3962DataTeil2;

            Set( ParameterFBeta, results.ParameterFBeta, Din3962DataTeil2.ParameterFBeta );

            Set( Parameter_fHBeta.Pinion, operatingResults.Pinion.ParameterFhBeta,
                (double)Din3962DataTeil2.Parameter_fHBeta.Pinion, SelroLia.Model.Units.StandardUnits.Length.Micrometer );

            Set( Parameter_fHBeta.Gear, operatingResults.Gear.ParameterFhBeta,
                (double)Din3962DataTeil2.Parameter_fHBeta.Gear, SelroLia.Model.Units.StandardUnits.Length.Micrometer );

            Set( Parameter_fBetaf, results.Parameter_fBetaf, Din3962DataTeil2.Parameter_fBetaf );

            // Din3967Data feeds ParameterAsneTheSameEsns and ParameterTsn here, and ParameterAdae
            // and ParameterAdai at the end of the method.
            Din3967Data Din3967Data = gearData.AccuracyAnalysisResults.Din.Din3967Data;

            Set( ParameterAsneTheSameEsns, results.ParameterAsneTheSameEsns, Din3967Data.ParameterAsneTheSameEsns );

            Set( ParameterTsn, results.ParameterTsn, Din3967Data.ParameterTsn );

            // Din3964Data feeds the two numeric-with-text rows and ParameterFSumBeta, whose source
            // member is named Parameter_fSummBeta.
            Din3964Data Din3964Data = gearData.AccuracyAnalysisResults.Din.Din3964Data;

            Set( ParameterAae.NumericControl, results.ParameterAae, Din3964Data.ParameterAae );

            Set( ParameterAai.NumericControl, results.ParameterAai, Din3964Data.ParameterAai );

            Set( ParameterFSumBeta, results.ParameterFSumBeta, Din3964Data.Parameter_fSummBeta );

            Set( ParameterAdae, results.ParameterAdae, Din3967Data.ParameterAdae );

            Set( ParameterAdai, results.ParameterAdai, Din3967Data.ParameterAdai );
        }

        /// <summary>
        /// Calls base first, then shows ParameterAae and ParameterAai only when _mode equals
        /// GearEditMode.Full. Any other mode hides them, but LoadFromData and SaveToDialogData
        /// still read and write them.
        /// </summary>
        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();

            bool enable = _mode == GearEditMode.Full;

            ParameterAae.IsVisible = enable;

            ParameterAai.IsVisible = enable;
        }
        
        /// <summary>
        /// Follows LoadFromData row by row and writes each control into the same record it was
        /// loaded from.
        /// </summary>
        internal override void SaveToDialogData( DialogData dialogData )
        {
            DinAccuracyAnalysisResultParameters results = dialogData.AccuracyAnalysisParameters.Din.ResultParameters;

            UpdateParameter( Parameter_ff, results.Parameter_ff );

            UpdateParameter( Parameter_fHAlfa, results.Parameter_fHAlfa );

            UpdateParameter( ParameterFf, results.ParameterFf );

            UpdateParameter( ParameterFf, results.ParameterFf );

            UpdateParameter( Parameter_fp, results.Parameter_fp );

            IsoOperatingParameters operatingResults =
                dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Din;

            // The pinion and gear halves go to separate operating-parameter records, matching the
            // split used when loading.
            UpdateParameter( Parameter_fpe.Pinion, operatingResults.Pinion.ParameterFpb );

            UpdateParameter( Parameter_fpe.Gear, operatingResults.Gear.ParameterFpb );

            UpdateParameter( Parameter_fu, results.Parameter_fu );

            UpdateParameter( ParameterFp, results.ParameterFp );

            UpdateParameter( ParameterFpz8, results.ParameterFpz8 );

            UpdateParameter( ParameterFr, results.ParameterFr );

            UpdateParameter( ParameterRs, results.ParameterRs );

            UpdateParameter( ParameterFBeta, results.ParameterFBeta );

            UpdateParameter( Parameter_fHBeta.Pinion, operatingResults.Pinion.ParameterFhBeta );

            UpdateParameter( Parameter_fHBeta.Gear, operatingResults.Gear.ParameterFhBeta );

            UpdateParameter( Parameter_fBetaf, results.Parameter_fBetaf );

            UpdateParameter( ParameterAsneTheSameEsns, results.ParameterAsneTheSameEsns );

            UpdateParameter( ParameterTsn, results.ParameterTsn );

            // The numeric-with-text rows save through their inner NumericControl, as they were
            // loaded.
            UpdateParameter( ParameterAae.NumericControl, results.ParameterAae );

            UpdateParameter( ParameterAai.NumericControl, results.ParameterAai );

            UpdateParameter( ParameterFSumBeta, results.ParameterFSumBeta );

            UpdateParameter( ParameterAdae, results.ParameterAdae );

            UpdateParameter( ParameterAdai, results.ParameterAdai );
        }
    }
}
