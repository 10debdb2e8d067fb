/*
 * A modal dialog with four pages from one ModalDialogControls. The constructor fills the parameter
 * table from the given pair, and ShowDialog writes the edited values back to that same pair only
 * when the dialog returns true.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    class GeneralDialog : ModalDialog
    {
        readonly GearPair _gearPair;
        
        public ModalDialogControls ModalDialogControls { get; set; }

        public GeneralDialog(GearPair gearPair, StandardValuesLoader standardValuesLoader) : base(Resources.IDS_Gears)
        {
            _gearPair = gearPair;
            ModalDialogControls = new ModalDialogControls(standardValuesLoader);

            Pages.Add(new ModalDialogPage(ModalDialogControls.MainGroup));
            Pages.Add(new ModalDialogPage(ModalDialogControls.StandardizedGearingAnalysisGroup));
            Pages.Add(new ModalDialogPage(ModalDialogControls.StrengthAnalysisGroup));
            Pages.Add(new ModalDialogPage(ModalDialogControls.CalculatedParametersGroup));

            ModalDialogControls.FillParametersTable(_gearPair);
        }

        internal void UpdateGearPairFromControls(GearPair gearPair)
        {
            ModalDialogControls.Controls.UpdateGearPairFromControls(gearPair);
        }

        public override bool ShowDialog()
        {
            // Locking happens before the base dialog runs, so it applies for the whole time the
            // dialog is shown.
            ModalDialogControls.Controls.BindingGridControl.LockAll();
            ModalDialogControls.Controls.LockGearTypeControls();
            var result = base.ShowDialog();
            // A false result leaves the stored pair untouched.
            if (result)
            {
                UpdateGearPairFromControls(_gearPair);
            }
            return result;
        }
    }
}
