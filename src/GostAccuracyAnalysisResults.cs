/*
 * Shows the GOST accuracy analysis results as a modal dialog with four tabbed tables: kinematic,
 * smooth operation, contact and backlash norms. The constructor adds each table and then loads all
 * of them from the dialog data and the calculated gear data. SaveToDialogData writes every table
 * back in the same order.
 */
using System.Collections.Generic;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
	internal class GostAccuracyAnalysisResults : ModalDialog
	{
		private List<BaseResultsTable> _tables = new List<BaseResultsTable>();

		public GostAccuracyAnalysisResults(DialogData dialogData, CalculatedGearData calculatedGearData)
		{
			AddTable(new GostPrecisionAnalysisResultsKinematic(), Properties.Resources.IDS_AccuracyAnalysis_Results_Kinematic);
			AddTable(new GostPrecisionAnalysisResultsSmoothOperationsNorm(), Properties.Resources.IDS_AccuracyAnalysis_SmoothOperation);
			AddTable(new GostPrecisionAnalysisResultsContactsNorm(), Properties.Resources.IDS_AccuracyAnalysis_ContactsNorm);
			AddTable(new GostPrecisionAnalysisResultsBacklashNorm(), Properties.Resources.IDS_AccuracyAnalysis_BacklashNorm);

			foreach (var table in _tables)
			{
				table.LoadFromData(dialogData, calculatedGearData.GearData);
			}
		}

		/// <summary>
		/// Keeps the table for loading and saving, and shows its grid on a new page captioned with
		/// the tab name.
		/// </summary>
		private void AddTable(BaseResultsTable table, string tabName)
		{
			_tables.Add(table);
			var tabControl = new ControlsWindowForm { Caption = tabName };
			tabControl.Controls.Add(table.CoeffGrid);
			this.Pages.Add(new ModalDialogPage(tabControl));
		}

		internal void SaveToDialogData(DialogData dialogData)
		{
			foreach (var table in _tables)
			{
				table.SaveToDialogData(dialogData);
			}
		}
	}
}
