/*
 * Read-only DIN tab that shows values from the Din3967Data block of the calculated gear data. It
 * does not override SaveToDialogData, and it reads no dialog-side parameter records.
 */
using SelroLia.Dialogs;
using static SelroLia.Gears.Plugin.Constants;
using Resources = SelroLia.Gears.Plugin.Properties.Resources;

namespace SelroLia.Gears.Plugin
{
    class DinAccuracyResultsTabClearance : BaseResultsTable
    {
        public NumericInputControl DeltaJUpsilon { get; private set; }

        public NumericInputControl DeltaJae { get; private set; }

        public NumericInputControl DeltaJai { get; private set; }

        public NumericInputControl DeltaJSummBeta { get; private set; }

        public NumericControlPair DeltaJF { get; private set; }

        public NumericInputControl DeltaJQ { get; private set; }

        public NumericInputControl JtMax { get; private set; }

        public NumericInputControl JtMin { get; private set; }

        public NumericInputControl JbnMax { get; private set; }

        public NumericInputControl JbnMin { get; private set; }

        public DinAccuracyResultsTabClearance()
        {
            DeltaJUpsilon = AddSingleReadonlyParameter( DinAccuracyClearance.DeltaJUpsilon );

            DeltaJae = AddSingleReadonlyParameter( DinAccuracyClearance.DeltaJae );

            DeltaJai = AddSingleReadonlyParameter( DinAccuracyClearance.DeltaJai );

            DeltaJSummBeta = AddSingleReadonlyParameter( DinAccuracyClearance.DeltaJSummBeta );

            // DeltaJF is the only pair on this tab. It is built with the same true, false flags,
            // but not through the single-row helper.
            DeltaJF = AddPair( DinAccuracyClearance.DeltaJF, true, false );

            DeltaJQ = AddSingleReadonlyParameter( DinAccuracyClearance.DeltaJQ );

            JtMax = AddSingleReadonlyParameter( DinAccuracyClearance.JtMax );

            JtMin = AddSingleReadonlyParameter( DinAccuracyClearance.JtMin );

            JbnMax = AddSingleReadonlyParameter( DinAccuracyClearance.JbnMax );

            JbnMin = AddSingleReadonlyParameter( DinAccuracyClearance.JbnMin );
        }

        /// <summary>
        /// Calls AddSingleParameter with the read-only flag set and both columns spanned, then
        /// passes the control through AddPositiveRange. Every single row in the constructor is
        /// built through this helper.
        /// </summary>
        private NumericInputControl AddSingleReadonlyParameter(ParameterNameInfo info)
        {
            return AddPositiveRange( AddSingleParameter(
                info, true, false, "", ColumnPosition.BothColumns ) );
        }
        
        internal override void LoadFromData( DialogData dialogData, GearData gearData )
        {
            base.LoadFromData( dialogData, gearData );

            Din3967Data results = gearData.AccuracyAnalysisResults.Din.Din3967Data;

            // The first four rows and both DeltaJF halves get their values directly through
            // SetValue. The four limit rows at the end go through the base Set helper with one
            // value each.
            DeltaJUpsilon.SetValue( results.DeltaJUpsilon );

            DeltaJae.SetValue( results.DeltaJae );

            DeltaJai.SetValue( results.DeltaJai );

            DeltaJSummBeta.SetValue( results.DeltaJSummBeta );

            // The pinion and gear members are cast to double before SetValue, once for each half
            // of the pair.
            DeltaJF.Pinion.SetValue( (double)results.DeltaJF.Pinion );

            DeltaJF.Gear.SetValue( (double)results.DeltaJF.Gear );

            DeltaJQ.SetValue( results.DeltaJQ );

            Set( JtMax, results.JtMax );

            Set( JtMin, results.JtMin );

            Set( JbnMax, results.JbnMax );

            Set( JbnMin, results.JbnMin );
        }
    }
}
