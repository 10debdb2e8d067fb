/*
 * Lays out a five-column analysis grid. Row 0 holds the column headers: pinion value, pinion
 * limit, gear value and gear limit. Each later row is added by one of the protected Add methods,
 * which creates a row object, places its controls at the current rowCount, advances rowCount and
 * records the object in _reportRows. WriteToTable walks _reportRows in the same order, so the
 * report lists rows in the order a subclass added them. Title labels take up grid rows but are
 * never reported.
 */
namespace SelroLia.Gears.Plugin
{
	using System.Collections.Generic;
	using SelroLia.Dialogs;
	using SelroLia.Model.Units;

	abstract class AnalysisGridControl : GridControl, IAnalysisReportable
	{
		public StaticTextControl GearLabel { get; private set; }

		/// <summary>
		/// Rows that report themselves, in the order they were added; AddTitleLabel is the only
		/// method that places controls without adding to this list.
		/// </summary>
		protected List<IAnalysisReportable> _reportRows;

		public AnalysisGridControl()
		{
			_reportRows = new List<IAnalysisReportable>();

			ColumnCount = 5;
			SetAutoWidth(0);
			SetAutoWidth(1);
			SetAutoWidth(2);
			SetAutoWidth(3);
			SetAutoWidth(4);
			RowCount = 36;

			SetControl(0, 1, new StaticTextControl() { Text = Properties.Resources.IDS_PinionLabel });
			SetControl(0, 2, new StaticTextControl() { Text = Properties.Resources.IDS_Limit, HorizontalAlignment = HorizontalAlignment.Center });
			SetControl(0, 3, new StaticTextControl() { Text = Properties.Resources.IDS_GearLabel });
			// Unlike the other header cells, the gear-side limit header stays reachable through
			// GearLabel.
			GearLabel = new StaticTextControl() { Text = Properties.Resources.IDS_Limit, HorizontalAlignment = HorizontalAlignment.Center };
			SetControl(0, 4, GearLabel);

			// Row 0 is the header, so the first Add call fills row 1; rowCount starts at 0 because
			// it is an unset field.
			rowCount++;
		}

		/// <summary>
		/// Next free grid row; each Add method and AddTitleLabel writes here and then increments
		/// it.
		/// </summary>
		protected int rowCount;

		public void WriteToTable(ReportStandardizedAnalysisTable table)
		{
			// While the whole grid is hidden none of its rows are reported, whatever the
			// visibility of their own controls.
			if (IsVisible)
			{
				foreach (var i in _reportRows)
				{
					i.WriteToTable(table);
				}
			}
		}

		protected virtual SingleParameter AddParameter(string label, string hint)
		{
			var parameter = new SingleParameter(label, hint);
			SetControl(rowCount, 0, parameter.Label);
			SetControl(rowCount, 1, parameter.Parameter);
			rowCount++;
			_reportRows.Add(parameter);
			return parameter;
		}

		protected virtual ParameterPair AddInfoParameters(string label, string hint)
		{
			var parameter = new ParameterPair(label, hint);
			SetControl(rowCount, 0, parameter.Label);
			SetControl(rowCount, 1, parameter.Pinion);
			SetControl(rowCount, 3, parameter.Gear);
			rowCount++;
			_reportRows.Add(parameter);
			return parameter;
		}

		protected virtual DefaultParameterPair AddDefaultInfoParameters(string label, string hint)
		{
			var parameter = new DefaultParameterPair(label, hint);
			SetControl(rowCount, 0, parameter.Label);
			SetControl(rowCount, 1, parameter.Pinion);
			SetControl(rowCount, 3, parameter.Gear);
			rowCount++;
			_reportRows.Add(parameter);
			return parameter;
		}

		protected virtual ParameterLimitControls AddSingleControlsRow(string label, string hint)
		{
			var parameter = new ParameterLimitControls(label, hint);
			SetControl(rowCount, 0, parameter.Label);
			SetControl(rowCount, 1, parameter.Value);
			SetControl(rowCount, 2, parameter.Limit);
			rowCount++;
			_reportRows.Add(parameter);
			return parameter;
		}

		protected virtual AnalysisGridRow AddRow(string label, string hint)
		{
			var row = new AnalysisGridRow(label, hint);
			// Post-increment: the row goes to the current rowCount, e.g. 7, and rowCount becomes
			// 8.
			SetRow(rowCount++, row);
			_reportRows.Add(row);
			return row;
		}

		protected virtual AnalysisGridRow AddRow(string label, string hint, Unit units)
		{
			var row = new AnalysisGridRow(label, hint, units);
			SetRow(rowCount++, row);
			_reportRows.Add(row);
			return row;
		}

		protected virtual ListGridRow AddListParameterRow(string label, string hint)
		{
			var row = new ListGridRow(label, hint);
			SetControl(rowCount, 0, row.Label);
			// The select control, not the Value control, fills the pinion and gear value columns.
			SetControl(rowCount, 1, row.Pinion.ParameterSelectControl);
			SetControl(rowCount, 2, row.Pinion.Limit);
			SetControl(rowCount, 3, row.Gear.ParameterSelectControl);
			SetControl(rowCount, 4, row.Gear.Limit);
			rowCount++;
			_reportRows.Add(row);
			return row;
		}

		/// <summary>
		/// Only places controls; callers must advance rowCount and add the item to _reportRows
		/// themselves.
		/// </summary>
		protected void SetRow(int row, AnalysisGridRow item)
		{
			SetControl(row, 0, item.Label);
			SetControl(row, 1, item.PinionControls.Value);
			SetControl(row, 2, item.PinionControls.Limit);
			SetControl(row, 3, item.GearControls.Value);
			SetControl(row, 4, item.GearControls.Limit);
		}

		protected void AddTitleLabel(string text)
		{
			var label = new StaticTextControl() { Text = text };
			SetControl(rowCount, 1, label);
			// Passes a span of four starting at column 1, so the title covers columns 1 through 4.
			SetColumnSpan(rowCount, 1, 4);
			rowCount++;
		}

		/// <summary>
		/// The base version does nothing.
		/// </summary>
		internal virtual void LoadDataFromControls(StandardizedControlParameters parameters)
		{ }
	}
}
