/*
 * The common base for the worm strength result tabs, built on AnalysisGridControl. It sets the
 * pinion column header to the worm caption and requires each tab to supply UpdateData and GetName,
 * which the result dialog calls.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal abstract class WormStrengthResultTabBase : AnalysisGridControl
    {
        public WormStrengthResultTabBase()
        {
            // Derived constructors run after this line, so a tab can replace this caption, as the
            // deflection, pitting and wear tabs do.
            HeaderStaticTexts.PinionStatic.Text = Resources.IDS_WormGearing_StrengthIso_ResultLoadTab_Worm_Name;
        }

        public abstract void UpdateData(WormDialogHandler handler);

        public abstract string GetName();
    }
}
