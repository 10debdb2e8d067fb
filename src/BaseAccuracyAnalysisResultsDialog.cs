/*
 * Modal dialog that puts each results table on its own page and passes loading, saving and
 * availability updates on to every table it holds. Subclasses call AddTable in their constructors.
 * Later calls to LoadFromData, SaveToDialogData and UpdateAvailability visit the tables in the
 * order they were added.
 */
using SelroLia.Command;
using SelroLia.Dialogs;
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
	class BaseAccuracyAnalysisResultsDialog : ModalDialog
	{
		/// <summary>
		/// The list keeps insertion order, so each forwarded call reaches the tables in the same
		/// order as their pages.
		/// </summary>
		readonly List<BaseResultsTable> _tables = new List<BaseResultsTable>();

		public SaveReportControls SaveReportControls { get; set; } = new SaveReportControls();

		public BaseAccuracyAnalysisResultsDialog()
			: base( Properties.Resources.IDS_AccuracyAnalysis_ResultsDialogTitle )
		{
		}

		protected void AddTable( BaseResultsTable table, string tabName, bool addReportButtons = false )
		{
			_tables.Add( table );

			ControlsWindowForm window = new ControlsWindowForm()
			{
				Caption = tabName
			};

			window.Controls.Add( table.CoeffGrid );

			// There is one SaveReportControls instance per dialog, and it is added only to pages
			// whose caller passes true.
			if( addReportButtons )
			{
				window.Controls.Add( SaveReportControls );
			}

			Pages.Add( new ModalDialogPage( window ) );
		}

		internal void LoadFromData( DialogData dialogData, GearData gearData )
		{
			foreach( BaseResultsTable table in _tables )
			{
				table.LoadFromData( dialogData, gearData );
			}
		}

		internal void SaveToDialogData( DialogData dialogData )
		{
			foreach( BaseResultsTable table in _tables )
			{
				table.SaveToDialogData( dialogData );
			}
		}

		internal void UpdateAvailability()
		{
			foreach( BaseResultsTable table in _tables )
			{
				table.UpdateAvailability();
			}
		}
	}
}
