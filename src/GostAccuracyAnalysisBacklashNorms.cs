/*
 * Dialog holding a single GOST backlash-norm table built from the calculated gear data and the
 * dialog data. The page has no report buttons.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    class GostAccuracyAnalysisBacklashNorms : BaseAccuracyAnalysisResultsDialog
    {
        public GostAccuracyAnalysisBacklashNorms( CalculatedGearData calculatedGearData, DialogData dialogData )
        {
            AddTable( new GostPrecisionAnalysisResultsBacklashNorm( calculatedGearData, dialogData ),
                Resources.IDS_AccuracyAnalysis_BacklashNorm, false );
        }
    }
}
