/*
 * GOST tab with two pinion-and-gear rows. They are loaded from the GOST result parameters and the
 * Gost1643DiametersNorm block of the gear data, and saved back to the same parameter records.
 */
using System.Windows.Controls;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    class GostPrecisionAnalysisResultsDiametersNorm : BaseResultsTable
    {
        public NumericControlPair ParameterEda { get; private set; }

        public NumericControlPair ParameterTda { get; private set; }

        public GostPrecisionAnalysisResultsDiametersNorm()
        {
            ParameterEda = AddPair( Constants.AccuracyAnalysis.ParameterEda, false, false );

            ParameterTda = AddPair( Constants.AccuracyAnalysis.ParameterTda, false, false );
        }
        
        /// <summary>
        /// Base loading runs first. Each row then receives its stored parameter together with the
        /// calculated table value.
        /// </summary>
        internal override void LoadFromData( DialogData dialogData, GearData gearData )
        {
            base.LoadFromData( dialogData, gearData );

            GostAccuracyAnalysisResultParameters results = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;

            Gost1643DiametersNorm gostTable = gearData.AccuracyAnalysisResults.Gost.Gost1643DiametersNorm;

            Set( ParameterEda, results.ParameterEda, gostTable.ParameterEda );

            Set( ParameterTda, results.ParameterTda, gostTable.ParameterTda );
        }

        internal override void SaveToDialogData( DialogData dialogData )
        {
            // Unlike the DIN and ISO tabs here, this method calls base.SaveToDialogData before
            // writing its own two rows back.
            base.SaveToDialogData( dialogData );

            GostAccuracyAnalysisResultParameters results = dialogData.AccuracyAnalysisParameters.Gost.ResultParameters;

            UpdateParameter( ParameterEda, results.ParameterEda );

            UpdateParameter( ParameterTda, results.ParameterTda );
        }
    }
}
