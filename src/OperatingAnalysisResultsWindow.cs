/*
 * A two-page modal dialog for operating analysis results. The first page holds the contact stress
 * grid and the second holds the bending stress grid, each followed by its own group of report
 * buttons. The type parameter ties both grids to one results type, so LoadFromData can pass the
 * same object to each.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    class OperatingAnalysisResultsWindow<TResults> : ModalDialog
    {
        public BaseOperationResultsGrid<TResults> ContactStressGrid { get; private set; }
        public BaseOperationResultsGrid<TResults> BendingStressGrid { get; private set; }
        public SaveReportControls ContactStressReportControls { get; private set; }
        public SaveReportControls BendingStressReportControls { get; private set; }

        /// <summary>
        /// The grids come from the caller, while the two report button groups are created here.
        /// </summary>
        public OperatingAnalysisResultsWindow(BaseOperationResultsGrid<TResults> contactStressGrid, BaseOperationResultsGrid<TResults> bendingStressGrid)
        {
            ContactStressGrid = contactStressGrid;
            BendingStressGrid = bendingStressGrid;

            ControlsWindowForm contactParamsForm = new ControlsWindowForm()
            {
                Caption = Resources.IDS_ContactCoefficientsTitle
            };

            contactParamsForm.Controls.Add(ContactStressGrid);

            ContactStressReportControls = new SaveReportControls();
            contactParamsForm.Controls.Add(ContactStressReportControls);
            
            Pages.Add(new ModalDialogPage(contactParamsForm));

            ControlsWindowForm bendingParamsForm = new ControlsWindowForm()
            {
                Caption = Resources.IDS_BendingCoefficientsTitle
            };

            bendingParamsForm.Controls.Add(BendingStressGrid);

            BendingStressReportControls = new SaveReportControls();
            bendingParamsForm.Controls.Add(BendingStressReportControls);
       
            Pages.Add(new ModalDialogPage(bendingParamsForm));
        }

        /// <summary>
        /// Both grids receive the same object and each reads what it needs from it.
        /// </summary>
        internal void LoadFromData(TResults defaults)
        {
            ContactStressGrid.LoadFromData(defaults);
            BendingStressGrid.LoadFromData(defaults);
        }
    }
}
