/*
 * Dialog with one ISO results tab. It is the only dialog here that adds the shared save-report
 * buttons to its page.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    class IsoAccuracyAnalysisResults : BaseAccuracyAnalysisResultsDialog
    {
        public IsoAccuracyAnalysisResults()
        {
            AddTable( new IsoAccuracyResultsTab(), Constants.AccuracyAnalysis.IsoResults,
                true );
        }
    }
}
