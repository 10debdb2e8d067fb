/*
 * Lays out a FastReport report as one long column. A single page of unlimited height holds one
 * data band. Each Add call places a text block or a table at the band's current height and then
 * grows the band, so items appear in the order they were added. Headings are numbered through one
 * shared TitleCounter. Tables read ColumnVisibility at the moment they are added, so it must be
 * set before AddTable. Widths are fixed in centimetres against a 23 cm total, and Build prepares
 * the finished report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using FastReport;
using FastReport.Utils;
using SelroLia.Gears.Plugin.Properties;
using Border = FastReport.Border;
using Padding = System.Windows.Forms.Padding;
using RectangleF = System.Drawing.RectangleF;
using Table = FastReport.Table;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Построитель объектов библиотеки FastReport
	/// </summary>
	internal class ReportTemplateBuilder
	{
		private readonly Report _report;

		private readonly Font _mainFont;
		private readonly Font _titleFont;
		private readonly Font _subtitleFont;

		/// <summary>
		/// The only band. Its Height is the layout cursor: every Add method reads it for Top and
		/// then increases it.
		/// </summary>
		private readonly DataBand _dataBand;
		private readonly Border _cellBorder;

		/// <summary>
		/// Holds the running heading numbers for every AddTitle, AddSubtitle and AddSubSubTitle
		/// call on this builder.
		/// </summary>
		private readonly TitleCounter _title;

		// Общая ширина отчета
		private readonly float _totalWidth;

		// Ширина первой колонки
		private readonly float _firstColumnWidth;

		private readonly float _symbolColumnWidth;

		// Высота строки
		private readonly float _rowHeight;

		/// <summary>
		/// Параметр-флаг - какие колонки отображать?
		/// </summary>
		public ReportColumnVisibility ColumnVisibility { get; internal set; }

		private ReportTemplateBuilder()
		{
			// Widths are in FastReport units per centimetre. With 12.5 cm for names and 2.5 cm for
			// symbols out of 23 cm, 8 cm remain for the value columns of a table.
			_firstColumnWidth = Units.Centimeters * 12.5f;
			_totalWidth = Units.Centimeters * 23f;
			_symbolColumnWidth = Units.Centimeters * 2.5f;
			_rowHeight = Units.Centimeters * 1f;

			_report = new Report();
			_titleFont = new Font("Segoe UI", 14f, FontStyle.Bold);
			_subtitleFont = new Font("Segoe UI", 12f, FontStyle.Bold);
			_mainFont = new Font("Segoe UI", 12f, FontStyle.Regular);

			// UnlimitedHeight lets the page grow with the data band instead of ending at a fixed
			// page height.
			ReportPage tempPage = new ReportPage
			{
				UnlimitedHeight = true,
				Name = "Page1"
			};
			_report.Pages.Add(tempPage);

			_dataBand = new DataBand();
			_dataBand.CreateUniqueName();
			_dataBand.CanShrink = true;
			tempPage.Bands.Add(_dataBand);

			BorderLine borderLine = new BorderLine
			{
				Color = Color.LightGray,
				Width = 1
			};
			// CreateCell assigns this border to every table cell, with lines on all four sides.
			_cellBorder = new Border
			{
				BottomLine = borderLine,
				TopLine = borderLine,
				LeftLine = borderLine,
				RightLine = borderLine,
				Width = 1,
				Color = Color.Black,
				Lines = BorderLines.All
			};

			_title = new TitleCounter();
		}

		public static ReportTemplateBuilder NewInstance() => new ReportTemplateBuilder();

		/// <summary>
		/// Each heading level gets its numbered text from the counter, so AddTitle also restarts
		/// the subtitle and sub-subtitle numbering under it.
		/// </summary>
		internal void AddTitle(string text) =>
			CreateTextObject(_title.FormatTitle(text), HorzAlign.Center, _titleFont);

		internal void AddSubtitle(string text) =>
			CreateTextObject(_title.FormatSubTitle(text), HorzAlign.Left, _subtitleFont);

		internal void AddSubSubTitle(string text) =>
			CreateTextObject(_title.FormatSubSubTitle(text), HorzAlign.Left, _subtitleFont);

		// Добавляет новую строку-заголовок в данные отчета
		private void CreateTextObject(string text, HorzAlign horizontalAlignment, Font font)
		{
			TextObject titleTextObject = new TextObject();
			titleTextObject.CreateUniqueName();
			titleTextObject.Bounds = new RectangleF(0f, 0f, _totalWidth, Units.Centimeters * 1f);
			titleTextObject.Text = text;
			titleTextObject.HorzAlign = horizontalAlignment;
			titleTextObject.Font = font;
			_dataBand.Objects.Add(titleTextObject);
			// Top is taken from the band height before the band grows. On an empty band the text
			// sits 0.3 cm down and the band becomes 1 cm tall, so the next item starts below it.
			titleTextObject.Top = _dataBand.Height + Units.Centimeters * 0.3f;
			_dataBand.Height += Units.Centimeters * 1f;
		}

		internal void AddSmallBreak()
		{
			// Adds 1 cm of empty space by moving the layout cursor without placing an object.
			_dataBand.Height += Units.Centimeters * 1f;
		}

		// Добавляет новую строку текста в данные отчета
		internal void AddSimpleText(string text, bool bold = true) =>
			CreateTextObject(text, HorzAlign.Left, bold ? _subtitleFont : _mainFont);

		// Добавляет многострочный текстовый блок в данные отчета
		internal void AddChapter(List<SimpleTextRow> values)
		{
			TextObject settingsTextObject = new TextObject();
			settingsTextObject.CreateUniqueName();
			// Height is 12 units per row plus one spare row plus 2, in raw units rather than
			// centimetres. For example, three rows give 12 * 4 + 2 = 50.
			settingsTextObject.Bounds = new RectangleF(0f, 0f, _totalWidth, 12f * (values.Count + 1) + 2);

			foreach (SimpleTextRow item in values)
			{
				// Rows are joined with CRLF and no leading break. An empty list leaves the text
				// empty and the block 14 units high.
				if (string.IsNullOrEmpty(settingsTextObject.Text))
				{
					settingsTextObject.Text = item.Text;
				}
				else
				{
					settingsTextObject.Text += "\r\n" + item.Text;
				}
			}

			settingsTextObject.HorzAlign = HorzAlign.Left;
			settingsTextObject.Font = _mainFont;
			_dataBand.Objects.Add(settingsTextObject);
			settingsTextObject.Top = Units.Centimeters * 1f;
			_dataBand.Objects.Add(settingsTextObject);
			// The last Top assignment places the block at the band's current height, and the band
			// then grows by the block's height.
			settingsTextObject.Top = _dataBand.Height;
			_dataBand.Height += settingsTextObject.Bounds.Height;
		}

		internal void AddTable(ParameterPinionGearTable table)
		{
			Table.TableObject tableObject = new FastReport.Table.TableObject();
			tableObject.CreateUniqueName();
			// The initial height is 1 cm per row. Rows are AutoSize, and the band grows by the
			// table's Height after all rows are filled.
			tableObject.Bounds = new RectangleF(0f, 0f, _totalWidth, Units.Centimeters * table.Rows.Count);
			tableObject.Top = _dataBand.Height;

			// выбираю количество колонок в зависимости от показываемых столбцов
			int totalColumnCount = ColumnVisibility == ReportColumnVisibility.Both ? 4 : 3;
			// Name and symbol get fixed widths, and the remaining 8 cm is split over the value
			// columns. That gives 4 cm each when both sides are shown and 8 cm for a single side.
			SetupTableColumns(tableObject, totalColumnCount, _firstColumnWidth, _symbolColumnWidth);
			tableObject.RowCount = table.Rows.Count;

			for (int rowIndex = 0; rowIndex < tableObject.RowCount; rowIndex++)
			{
				ParameterPinionGearTableRow tableRow = table.Rows[rowIndex];
				tableObject.Rows[rowIndex].AutoSize = true;
				int columnIndex = 0;
				tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.Name);
				tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.Symbol);

				// For Both, Pinion and Gear at most one of these checks fails. Each row therefore
				// fills exactly totalColumnCount cells: Pinion skips the gear value and Gear skips
				// the pinion value.
				if (ColumnVisibility != ReportColumnVisibility.Gear)
				{
					tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.Pinion);
				}

				if (ColumnVisibility != ReportColumnVisibility.Pinion)
				{
					tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.Gear);
				}
			}

			// Top was taken from the old band height, so growing the band here makes the next item
			// start right below the table.
			_dataBand.Height += tableObject.Height;
			_dataBand.Objects.Add(tableObject);
		}

		internal void AddTable(TwoColumnTable table)
		{
			Table.TableObject tableObject = new FastReport.Table.TableObject();
			tableObject.CreateUniqueName();
			tableObject.Bounds = new RectangleF(0f, 0f, _totalWidth, Units.Centimeters * table.Rows.Count);
			tableObject.Top = _dataBand.Height;

			tableObject.ColumnCount = 2;
			tableObject.Columns[0].Width = _firstColumnWidth;
			// The value column takes everything after the name column: 23 - 12.5 = 10.5 cm.
			tableObject.Columns[1].Width = _totalWidth - _firstColumnWidth;
			tableObject.RowCount = table.Rows.Count;

			for (int rowIndex = 0; rowIndex < tableObject.RowCount; rowIndex++)
			{
				TwoColumnTableRow tableRow = table.Rows[rowIndex];
				tableObject.Rows[rowIndex].AutoSize = true;

				tableObject[0, rowIndex] = CreateCell(tableRow.Name);
				tableObject[1, rowIndex] = CreateCell(tableRow.Value);
			}

			_dataBand.Height += tableObject.Height;
			_dataBand.Objects.Add(tableObject);
		}

		internal void AddTable(ThreeColumnTable table)
		{
			Table.TableObject tableObject = new FastReport.Table.TableObject();
			tableObject.CreateUniqueName();
			tableObject.Bounds = new RectangleF(0f, 0f, _totalWidth, Units.Centimeters * table.Rows.Count);
			tableObject.Top = _dataBand.Height;

			tableObject.ColumnCount = 3;
			tableObject.Columns[0].Width = _firstColumnWidth;
			tableObject.Columns[1].Width = _symbolColumnWidth;
			// The value column gets what is left after name and symbol: 23 - 12.5 - 2.5 = 8 cm.
			tableObject.Columns[2].Width = _totalWidth - _firstColumnWidth - _symbolColumnWidth;
			tableObject.RowCount = table.Rows.Count;

			for (int rowIndex = 0; rowIndex < tableObject.RowCount; rowIndex++)
			{
				ThreeColumnTableRow tableRow = table.Rows[rowIndex];
				tableObject.Rows[rowIndex].AutoSize = true;
				tableObject[0, rowIndex] = CreateCell(tableRow.Name);
				tableObject[1, rowIndex] = CreateCell(tableRow.Symbol);
				tableObject[2, rowIndex] = CreateCell(tableRow.Value);
			}

			_dataBand.Height += tableObject.Height;
			_dataBand.Objects.Add(tableObject);
		}

		internal void AddTable(FourColumnTable table)
		{
			Table.TableObject tableObject = new FastReport.Table.TableObject();
			tableObject.CreateUniqueName();
			tableObject.Bounds = new RectangleF(0f, 0f, _totalWidth, Units.Centimeters * table.Rows.Count);
			tableObject.Top = _dataBand.Height;

			// выбираю количество колонок в зависимости от показываемых столбцов
			int totalColumnCount = 4;

			// The columns are name, pinion, gearing and gear. Gearing is dropped when the table
			// has no gearing values. A side column is dropped only when the other side alone is
			// selected and the table has no values for the dropped side.
			if (!table.HasGearingValues)
			{
				--totalColumnCount;
			}

			if (ColumnVisibility == ReportColumnVisibility.Gear && !table.HasPinionValues)
			{
				--totalColumnCount;
			}

			if (ColumnVisibility == ReportColumnVisibility.Pinion && !table.HasGearValues)
			{
				--totalColumnCount;
			}

			// Only the name width is preset here. With all four columns, each value column gets
			// 10.5 / 3 = 3.5 cm.
			SetupTableColumns(tableObject, totalColumnCount, _firstColumnWidth);

			tableObject.RowCount = table.Rows.Count;

			for (int rowIndex = 0; rowIndex < tableObject.RowCount; rowIndex++)
			{
				FourColumnTableRow tableRow = table.Rows[rowIndex];
				tableObject.Rows[rowIndex].AutoSize = true;
				int columnIndex = 0;

				tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.Name);

				// These conditions mirror the counting above, so the number of cells filled per
				// row matches the column count.
				if (ColumnVisibility != ReportColumnVisibility.Gear || table.HasPinionValues)
				{
					tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.PinionValue);
				}

				if (table.HasGearingValues)
				{
					tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.GearingValue);
				}

				if (ColumnVisibility != ReportColumnVisibility.Pinion || table.HasGearValues)
				{
					tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.GearValue);
				}
			}

			_dataBand.Height += tableObject.Height;
			_dataBand.Objects.Add(tableObject);
		}

		// Создает ячейку таблицы FastReport
		private Table.TableCell CreateCell(string contents) =>
			CreateCell(contents, _rowHeight);

		/// <summary>
		/// Every cell gets the main font, left-aligned text with 5 units of left padding, vertical
		/// centring and the builder's border. Its own width is always the first column's; the real
		/// per-column widths are set on the table's Columns.
		/// </summary>
		private Table.TableCell CreateCell(string contents, float rowHeight)
		{
			Table.TableCell cell = new Table.TableCell();
			cell.CreateUniqueName();
			cell.Bounds = new RectangleF(0f, 0f, _firstColumnWidth, rowHeight);
			cell.Text = contents;
			cell.HorzAlign = HorzAlign.Left;

			cell.VertAlign = VertAlign.Center;
			cell.Font = _mainFont;
			cell.Padding = new Padding(5, 0, 0, 0);
			cell.Width = _firstColumnWidth;
			cell.Border = _cellBorder;
			cell.FlagUseBorder = true;
			return cell;
		}

		/// <summary>
		/// Gives the first columns the preset widths in order and splits what is left of the 23 cm
		/// evenly over the rest. The column count is never below the number of presets. Example: 4
		/// columns with presets of 12.5 and 2.5 cm leave 8 cm, so columns 2 and 3 get 4 cm each.
		/// </summary>
		internal void SetupTableColumns(Table.TableObject table, int tableColumnCount, params float[] presetWidths)
		{
			table.ColumnCount = Math.Max(tableColumnCount, presetWidths.Length);
			var curIndex = 0;
			var curWidth = 0F;
			foreach (var colWidth in presetWidths)
			{
				table.Columns[curIndex++].Width = colWidth;
				curWidth += colWidth;
			}

			var freeWidth = _totalWidth - curWidth;
			var otherColumnCount = table.ColumnCount - presetWidths.Length;
			if (otherColumnCount < 1)
			{
				return;
			}

			var otherWidths = freeWidth / otherColumnCount;
			// curIndex already points past the presets, so only the remaining columns are set.
			for (; curIndex < tableColumnCount; ++curIndex)
			{
				table.Columns[curIndex].Width = otherWidths;
			}
		}

		internal void AddTable(CoefficientsTable table)
		{
			Table.TableObject tableObject = new FastReport.Table.TableObject();
			tableObject.CreateUniqueName();
			tableObject.Bounds = new RectangleF(0f, 0f, _totalWidth, _rowHeight * table.Rows.Count);
			tableObject.Top = _dataBand.Height;

			// выбираю количество колонок в зависимости от показываемых столбцов
			int totalColumnCount = 5;
			// The columns are name, symbol, pinion, gearing and gear. Unlike the four-column
			// table, a side column is dropped when either the other side alone is selected or the
			// table has no values for it.
			if (!table.HasGearingValues)
			{
				--totalColumnCount;
			}

			if (ColumnVisibility == ReportColumnVisibility.Gear || table.HasPinionValues == false)
			{
				--totalColumnCount;
			}

			if (ColumnVisibility == ReportColumnVisibility.Pinion || table.HasGearValues == false)
			{
				--totalColumnCount;
			}

			// Five columns leave 8 cm for three value columns, about 2.67 cm each. If only gearing
			// remains, it takes all 8 cm.
			SetupTableColumns(tableObject, totalColumnCount, _firstColumnWidth, _symbolColumnWidth);

			tableObject.RowCount = table.Rows.Count;

			for (int rowIndex = 0; rowIndex < tableObject.RowCount; rowIndex++)
			{
				CoeffsColumnTableRow tableRow = table.Rows[rowIndex];
				tableObject.Rows[rowIndex].AutoSize = true;
				int columnIndex = 0;

				tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.Name, _rowHeight);
				tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.Symbol, _rowHeight);

				if (ColumnVisibility != ReportColumnVisibility.Gear && table.HasPinionValues)
				{
					tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.PinionValue, _rowHeight);
				}

				if (table.HasGearingValues)
				{
					tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.GearingValue, _rowHeight);
				}

				if (ColumnVisibility != ReportColumnVisibility.Pinion && table.HasGearValues)
				{
					tableObject[columnIndex++, rowIndex] = CreateCell(tableRow.GearValue, _rowHeight);
				}
			}

			_dataBand.Height += tableObject.Height;
			_dataBand.Objects.Add(tableObject);
		}

		/// <summary>
		/// Prepare runs report generation on the band layout, and the same Report instance is
		/// returned.
		/// </summary>
		public Report Build()
		{
			_report.Prepare();
			return _report;
		}
	}
}
