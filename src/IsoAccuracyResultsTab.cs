/*
 * ISO tab that pairs each row with a stored ISO result parameter and a calculated value from the
 * ISO 1328 pitch, profile, helix and radial deviation blocks. The constructor sets the row order
 * and groups, LoadFromData fills the rows block by block, and SaveToDialogData writes them back.
 * Parameter_fpb and Parameter_fHBetaT are backed by the ISO operating parameters with a micrometre
 * unit. The two double-dash rows are visible only in full edit mode.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using static SelroLia.Gears.Plugin.Constants;

namespace SelroLia.Gears.Plugin
{
    class IsoAccuracyResultsTab : BaseResultsTable
    {
        public NumericControlPair Parameter_fpT { get; set; }

        public NumericControlPair Parameter_fpb { get; set; }

        public NumericControlPair ParameterFpT { get; set; }

        public NumericControlPair ParameterFpkT { get; set; }

        public NumericControlPair Parameter_fHAlfaT { get; set; }

        /// <summary>
        /// The constructor replaces this initial control with the one AddSingleParameter returns,
        /// so the tab works with the added control.
        /// </summary>
        public NumericInputControl Parameter_ffAlfaT { get; set; } = new NumericInputControl();

        public NumericControlPair ParameterFAlfaT { get; set; }

        public NumericControlPair Parameter_fHBetaT { get; set; }

        public NumericControlPair Parameter_ffBetaT { get; set; }

        public NumericControlPair ParameterFBetaT { get; set; }

        public NumericControlPair ParameterFrT { get; set; }

        public NumericControlPair ParameterFdoubleDashi { get; set; }

        public NumericControlPair Parameter_fDoubledashi { get; set; }

        public NumericControlPair ParameterFr { get; set; }

        /// <summary>
        /// Row order follows these calls, not the property declarations, so ParameterFr appears on
        /// the tab before ParameterFrT.
        /// </summary>
        public IsoAccuracyResultsTab()
        {
            Parameter_fpT = AddPair( AccuracyAnalysis.Parameter_fpT, false, false );

            Parameter_fpb = AddPair(
                StrengthAnalysis.fpb_hint, StrengthAnalysis.fpb,
                SelroLia.Model.Units.StandardUnits.Length.Micrometer );

            ParameterFpT = AddPair( AccuracyAnalysis.ParameterFpT, false, false );

            ParameterFpkT = AddPair( AccuracyAnalysis.ParameterFpkT, false, false );

            AddSeparator();

            // AddPlusMinus wraps the pair that AddPair returns. Parameter_fHAlfaT and
            // Parameter_fHBetaT are the two rows built this way.
            Parameter_fHAlfaT = AddPlusMinus( AddPair(
                AccuracyAnalysis.Parameter_fHAlfaT, false, false ) );

            Parameter_ffAlfaT = AddSingleParameter(
                AccuracyAnalysis.Parameter_ffAlfaT, false, false, "", ColumnPosition.BothColumns );

            ParameterFAlfaT = AddPair( AccuracyAnalysis.ParameterFAlfaT, false, false );

            AddSeparator();

            // Built like Parameter_fpb, with a strength-analysis hint and name and a micrometre
            // unit, then wrapped by AddPlusMinus.
            Parameter_fHBetaT = AddPlusMinus( AddPair(
                StrengthAnalysis.fHBetaT_hint, StrengthAnalysis.fHBetaT,
                SelroLia.Model.Units.StandardUnits.Length.Micrometer ) );

            Parameter_ffBetaT = AddPair( AccuracyAnalysis.Parameter_ffBetaT, false, false );

            ParameterFBetaT = AddPair( AccuracyAnalysis.ParameterFBetaT, false, false );

            AddSeparator();

            ParameterFdoubleDashi = AddPair( AccuracyAnalysis.ParameterFdoubleDashi, false, false );

            Parameter_fDoubledashi = AddPair( AccuracyAnalysis.Parameter_fDoubledashi, false, false );

            // This row takes its name from the ParameterFrIso constant.
            ParameterFr = AddPair( AccuracyAnalysis.ParameterFrIso, false, false );

            ParameterFrT = AddPair( AccuracyAnalysis.ParameterFrT, false, false );
        }
        
        /// <summary>
        /// Base loading runs first. Each Set call then takes the control, its dialog-side parameter
        /// and the calculated value from the matching ISO 1328 block.
        /// </summary>
        internal override void LoadFromData( DialogData dialogData, GearData gearData )
        {
            base.LoadFromData( dialogData, gearData );

            IsoAccuracyAnalysisResultParameters results = dialogData.AccuracyAnalysisParameters.Iso.ResultParameters;

            ISO1328PitchDeviations pitchDeviations = gearData.AccuracyAnalysisResults.Iso.ISO1328PitchDeviations;

            // The ISO operating parameters back the two micrometre rows. Each half is set
            // separately, with its calculated value cast to double.
            IsoOperatingParameters operatingResults =
                dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Iso;

            Set( Parameter_fpT, results.Parameter_fpT, pitchDeviations.Parameter_fpT );

            Set( Parameter_fpb.Pinion, operatingResults.Pinion.ParameterFpb,
                (double)pitchDeviations.Parameter_fpb.Pinion, SelroLia.Model.Units.StandardUnits.Length.Micrometer );

            Set( Parameter_fpb.Gear, operatingResults.Gear.ParameterFpb,
                (double)pitchDeviations.Parameter_fpb.Gear, SelroLia.Model.Units.StandardUnits.Length.Micrometer );

            Set( ParameterFpT, results.ParameterFpT, pitchDeviations.ParameterFpT );
            
            Set( ParameterFpkT, results.ParameterFpkT, pitchDeviations.ParameterFpkT );

            ISO1328ProfileDeviations profileResults = gearData.AccuracyAnalysisResults.Iso.ISO1328ProfileDeviations;

            Set( Parameter_fHAlfaT, results.Parameter_fHAlfaT, profileResults.Parameter_fHAlfaT );
            
            // Parameter_ffAlfaT is a single control, so it takes the Value of the calculated
            // result instead of the pinion-and-gear object.
            Set( Parameter_ffAlfaT, results.Parameter_ffAlfaT, profileResults.Parameter_ffAlfaT.Value );

            Set( ParameterFAlfaT, results.ParameterFAlfaT, profileResults.ParameterFAlfaT );
            
            ISO1328HelixDeviations helixResults = gearData.AccuracyAnalysisResults.Iso.ISO1328HelixDeviations;

            Set( Parameter_fHBetaT.Pinion, operatingResults.Pinion.ParameterFhBeta,
                (double)helixResults.Parameter_fHBetaT.Pinion, SelroLia.Model.Units.StandardUnits.Length.Micrometer );

            Set( Parameter_fHBetaT.Gear, operatingResults.Gear.ParameterFhBeta,
                (double)helixResults.Parameter_fHBetaT.Gear, SelroLia.Model.Units.StandardUnits.Length.Micrometer );

            Set( Parameter_ffBetaT, results.Parameter_ffBetaT, helixResults.Parameter_ffBetaT );

            Set( ParameterFBetaT, results.ParameterFBetaT, helixResults.ParameterFBetaT );

            // The radial block feeds four rows. They are loaded in a different order from their
            // order on the tab, and each Set call addresses its control by name.
            ISO1328RadialDeviations radialResults = gearData.AccuracyAnalysisResults.Iso.ISO1328RadialDeviations;

            Set( ParameterFrT, results.ParameterFrT, radialResults.ParameterFrT );
            
            Set( ParameterFdoubleDashi, results.ParameterFdoubleDashi, radialResults.ParameterFdoubleDashi );

            Set( Parameter_fDoubledashi, results.Parameter_fDoubledashi, radialResults.Parameter_fDoubledashi );

            Set( ParameterFr, results.ParameterFr, radialResults.ParameterFr );
        }

        /// <summary>
        /// Calls base first, then shows ParameterFdoubleDashi and Parameter_fDoubledashi only when
        /// _mode equals GearEditMode.Full. Hidden rows are still loaded and saved.
        /// </summary>
        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();

            bool enable = _mode == GearEditMode.Full;

            ParameterFdoubleDashi.IsVisible = enable;
            Parameter_fDoubledashi.IsVisible = enable;
        }
        
        /// <summary>
        /// Writes every row back to the record it was loaded from. The Parameter_fpb and
        /// Parameter_fHBetaT halves go to the pinion and gear ISO operating parameters.
        /// </summary>
        internal override void SaveToDialogData( DialogData dialogData )
        {
            IsoAccuracyAnalysisResultParameters results = dialogData.AccuracyAnalysisParameters.Iso.ResultParameters;

            IsoOperatingParameters operatingResults =
                dialogData.OperatingCharacteristics.StandardizedOperatingParameters.Iso;

            UpdateParameter( Parameter_fpT, results.Parameter_fpT );

            UpdateParameter( Parameter_fpb.Pinion, operatingResults.Pinion.ParameterFpb );

            UpdateParameter( Parameter_fpb.Gear, operatingResults.Gear.ParameterFpb );

            UpdateParameter( ParameterFpT, results.ParameterFpT );

            UpdateParameter( ParameterFpkT, results.ParameterFpkT );

            UpdateParameter( Parameter_fHAlfaT, results.Parameter_fHAlfaT );

            UpdateParameter( Parameter_ffAlfaT, results.Parameter_ffAlfaT );

            UpdateParameter( ParameterFAlfaT, results.ParameterFAlfaT );

            UpdateParameter( Parameter_fHBetaT.Pinion, operatingResults.Pinion.ParameterFhBeta );

            UpdateParameter( Parameter_fHBetaT.Gear, operatingResults.Gear.ParameterFhBeta );

            UpdateParameter( Parameter_ffBetaT, results.Parameter_ffBetaT );

            UpdateParameter( ParameterFBetaT, results.ParameterFBetaT );
            
            UpdateParameter( ParameterFrT, results.ParameterFrT );

            UpdateParameter( ParameterFdoubleDashi, results.ParameterFdoubleDashi );

            UpdateParameter( Parameter_fDoubledashi, results.Parameter_fDoubledashi );

            UpdateParameter( ParameterFr, results.ParameterFr );
        }
    }
}
