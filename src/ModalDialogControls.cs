/*
 * Builds the controls behind the four-page modal dialog, all drawing on one shared Controls
 * instance. The pages are a 7-by-3 geometry grid, a standardized analysis page, a tabbed strength
 * page and a two-column list of calculated parameters. FillParametersTable fills that list from a
 * gear pair's geometric report; until it is called the list has no rows.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    class ModalDialogControls
    {
        /// <summary>
        /// Rows are only appended, never cleared, so each call to FillParametersTable adds another
        /// full set.
        /// </summary>
        SimpleListControl ParametersList;

        public GridControl MainGrid { get; private set; }
        public GridControl OperatingCharacteristicsGrid { get; private set; }

        #region Form controls

        public ControlsWindowForm MainGroup { get; private set; }
        public ControlsWindowForm StandardizedGearingAnalysisGroup { get; private set; }
        public ControlsWindowForm StrengthAnalysisGroup { get; private set; }
        public ControlsWindowForm CalculatedParametersGroup { get; private set; }

        public Controls Controls { get; private set; }

        #endregion

        public ModalDialogControls(StandardValuesLoader standardValuesLoader)
        {
            Controls = new Controls(standardValuesLoader);

            #region First panel

            MainGrid = new GridControl()
            {
                RowCount = 7,
                ColumnCount = 3
            };

            MainGrid.SetAutoWidth(0);
            MainGrid.SetAutoWidth(1);
            MainGrid.SetAutoWidth(2);

            Controls.BindingGridControl.Label = Resources.IDS_BindingLabel;
            Controls.GeometricParametersGroup.Label = Resources.IDS_CalcGridLbl;
            // SetControl takes row then column: the calls below reach row 6 but only column 2 of
            // this 7-row, 3-column grid. The geometric group spans rows 0 and 1.
            MainGrid.SetControl(0, 0, Controls.GeometricParametersGroup);
            MainGrid.SetRowSpan(0, 0, 2);

            Controls.MainParametersGroup.Label = Resources.IDS_MainParamsGridLbl;
            MainGrid.SetControl(0, 1, Controls.MainParametersGroup);
            Controls.MessageControl.Label = Resources.IDS_Diagnostics;
            Controls.MessageControl.LabelPosition = LabelPosition.LeftTop;
            MainGrid.SetControl(1, 1, Controls.MessageControl);

            MainGrid.SetControl(0, 2, Controls.CorrectionParametersGroup);
            Controls.CorrectionParametersGroup.Label = Resources.IDS_ParameterCorrection;
            MainGrid.SetRowSpan(0, 2, 2);

            // Column 0 stacks down from here: contour input at row 2, binding at 3, tool at 4,
            // standard-parameter choice at 5 and user-parameter choice at 6.
            MainGrid.SetControl(2, 0, Controls.ContourInputGroupControl);
            MainGrid.SetControl(3, 0, Controls.BindingGridControl);
            // Gearing analysis covers rows 2 to 4 of column 1, leaving row 5 for the accuracy
            // control beside the standard-parameter choice.
            MainGrid.SetControl(2, 1, Controls.GearingAnalysisGroup);
            MainGrid.SetRowSpan(2, 1, 3);

            // Precision parameters take rows 2 to 4 of column 2, so that column holds nothing in
            // rows 5 and 6.
            MainGrid.SetControl(2, 2, Controls.PrecisionParametersGroupControl);
            MainGrid.SetRowSpan(2, 2, 3);

            MainGrid.SetControl(4, 0, Controls.ToolGroup);

            Controls.AccuracyAnalysisControl.Label = Resources.IDS_PrecisionParameters;
            MainGrid.SetControl(5, 0, Controls.ChooseStandardParametersGroup);
            MainGrid.SetControl(5, 1, Controls.AccuracyAnalysisControl);
            MainGrid.SetControl(6, 0, Controls.ChooseUserParametersGroup);

            MainGroup = new ControlsWindowForm()
            {
                Caption = Resources.IDS_GeomParamsDlg
            };
            MainGroup.Controls.Add(MainGrid);
            #endregion

            StandardizedGearingAnalysisGroup = new ControlsWindowForm()
            {
                Caption = Resources.IDS_StandardizedGearingAnalysis
            };
            Controls.StandardizedAnalysisGrid.Label = Resources.IDS_GearingAnalysis;
            StandardizedGearingAnalysisGroup.Controls.Add(Controls.StandardizedAnalysisGrid);

            #region Third panel
            StrengthAnalysisGroup = new ControlsWindowForm()
            {
                Caption = Resources.IDS_StrengthAnalysis
            };
            // The strength page is one tab control with three tabs: operating characteristics, the
            // plot group and the standardized operating group.
            var tabControl = new TabControl();
            StrengthAnalysisGroup.Controls.Add(tabControl);

            // One row, two columns: drive parameters in column 0 and gear material in column 1.
            OperatingCharacteristicsGrid = new GridControl
            {
                RowCount = 1,
                ColumnCount = 2,
                Label = Resources.IDS_OperatingCharacteristics
            };
            OperatingCharacteristicsGrid.SetControl(0, 0, Controls.DriveParametersControl);
            OperatingCharacteristicsGrid.SetControl(0, 1, Controls.GearMaterialGroup);

            tabControl.Tabs.Add(new Tab { Control = OperatingCharacteristicsGrid });

            // These four plots are disabled and both selectors set to dropdown mode on Controls
            // before its plot group is added as a tab.
            Controls.BendingStressPlot.Enabled = false;
            Controls.ContactLinePlot.Enabled = false;
            Controls.ContactStressPlot.Enabled = false;
            Controls.SlipSpeedPlot.Enabled = false;
            Controls.PlotPrecisionControl.Mode = SelectControlMode.Dropdown;
            Controls.SlipSpeedSelectControl.Mode = SelectControlMode.Dropdown;
            tabControl.Tabs.Add(new Tab { Control = Controls.PlotGroupControl });

            tabControl.Tabs.Add(new Tab { Control = Controls.StandardizedOperatingGroup });
            #endregion

            #region Fourth panel
            // Starts with no rows, and the two columns split the width evenly at 0.5 each.
            ParametersList = new SimpleListControl()
            {
                ColumnCount = 2,
                RowCount = 0,
                MinWidth = 200
            };
            ParametersList.SetHeaders(Resources.IDS_ParameterColumnTitle, Resources.IDS_ValueColumnTitle);
            ParametersList.SetWidthCoefficients(0.5, 0.5);

            CalculatedParametersGroup = new ControlsWindowForm()
            {
                Caption = Resources.IDS_CalculatedGearPairParameters
            };
            CalculatedParametersGroup.Controls.Add(ParametersList);
            #endregion
        }

        internal void FillParametersTable(GearPair gearPair)
        {
            // The pair's parameters write themselves into a fresh report. The list then copies its
            // main, per-gear, standard and load tables in that order.
            var report = new GeometricalAnalysisReport();
            gearPair.Parameters.WriteToReport(report);

            WriteToTable(report.MainParametersTable);

            // Each per-gear row becomes two list rows, with the pinion or gear label in
            // parentheses. A row named Module yields "Module (pinion label)" then "Module (gear
            // label)".
            foreach (ThreeColumnTableRow r in report.GearParametersTable.Rows)
            {
                ParametersList.AddRow(string.Format("{0} ({1})", r.Name, Resources.IDS_PinionLabel), r.PinionValue);
                ParametersList.AddRow(string.Format("{0} ({1})", r.Name, Resources.IDS_GearLabel), r.GearValue);
            }

            WriteToTable(report.StandardParametersTable);
            WriteToTable(report.LoadParametersTable);
        }

        /// <summary>
        /// One list row per table row, with the name in the first column and the value in the
        /// second.
        /// </summary>
        void WriteToTable(TwoColumnTable table)
        {
            foreach (TwoColumnTableRow r in table.Rows)
            {
                ParametersList.AddRow(r.Name, r.Value);
            }
        }
    }
}
