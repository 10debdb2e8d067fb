// Stand-in for FastReport (not the real library): a report built in code or loaded from an .frx template, filled
// with registered data and parameter values, prepared (printed into PreparedPages) and exported (HTML, PDF).
//
// The .frx template is XML. The stand-in reads these elements and attributes and skips every other one:
//   <Report>                                 the root.
//     <Dictionary>
//       <Parameter Name="..." Value="..."/>  a parameter and its default value (SetParameterValue overrides it).
//     </Dictionary>
//     <ReportPage Name="..." UnlimitedHeight="true|false">   a page; its bands are printed in file order.
//       band elements, any name ending in "Band" (ReportTitleBand, PageHeaderBand, DataBand, ChildBand,
//       ReportSummaryBand, PageFooterBand, ...), with Name, Left, Top, Width, Height, Visible, VisibleExpression;
//       a <DataBand> also has DataSource="..." (a name given to Report.RegisterData): it is printed once per row
//       of that data, not at all when it has no rows; without DataSource it is printed once. Bands written inside
//       a band are printed after its objects (inside a DataBand: DataHeaderBand before the first row,
//       DataFooterBand after the last, other bands with each row).
//         <TextObject .../>, <BarcodeObject .../>   Name, Left, Top, Width, Height, Visible, VisibleExpression,
//             Text, HorzAlign (Left|Center|Right|Justify), VertAlign (Top|Center|Bottom),
//             Font ("Arial, 10pt" or "Arial, 12pt, style=Bold, Italic"), Border.Lines (e.g. "All", "Left, Top").
//         <PictureObject .../>                     Name and the common attributes; the plug-in sets its Image.
//         <TableObject ...>                        the common attributes and Border.Lines (default of its cells),
//           <TableColumn Name="..." Width="..."/>
//           <TableRow Name="..." Height="..." AutoSize="true|false">
//             <TableCell .../>                     as TextObject.
//           </TableRow>
//         </TableObject>
// Sizes are pixels (96 per inch). Objects of a band are printed by Top, then Left; objects of a band with the
// same Top stand side by side on one line. Text, also of table cells: "[Name]" is replaced by the value of
// parameter Name, "[Source.Column]" by the property Column of the current row of data Source; unknown names
// stay as written. VisibleExpression is "[Name]" or "![Name]" (true when the value is true, or not).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using FastReport.Export;
using FastReport.Preview;
using FastReport.Table;

namespace FastReport
{
    /// <summary>
    /// A report.
    /// </summary>
    public class Report : Base
    {
        private static readonly Regex Expression = new Regex(@"\[([^\[\]]+)\]");

        private readonly Dictionary<string, IEnumerable> _data = new Dictionary<string, IEnumerable>();
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

        public Report()
        {
            Pages = new ObjectCollection<ReportPage>(this);
        }

        public ObjectCollection<ReportPage> Pages { get; private set; }

        /// <summary>The result of the last <see cref="Prepare"/>.</summary>
        public PreparedPages PreparedPages { get; private set; }

        /// <summary>
        /// Registers data under a name for the data bands and the "[Name.Column]" texts.
        /// </summary>
        public void RegisterData(IEnumerable data, string name)
        {
            _data[name] = data;
        }

        /// <summary>
        /// Sets the value of a parameter (creating it if the template has none of that name).
        /// </summary>
        public void SetParameterValue(string name, object value)
        {
            _parameters[name] = value;
        }

        /// <summary>
        /// Replaces the pages by those of an .frx template (registered data and set parameters are kept).
        /// </summary>
        public void Load(Stream stream)
        {
            XElement root = XDocument.Load(stream).Root;
            if (root == null || root.Name.LocalName != "Report")
            {
                throw new FormatException("Not a report template: the root element is not <Report>.");
            }

            foreach (XElement parameter in root.Elements("Dictionary").Elements("Parameter"))
            {
                string name = (string)parameter.Attribute("Name");
                if (!string.IsNullOrEmpty(name) && !_parameters.ContainsKey(name))
                {
                    _parameters[name] = (string)parameter.Attribute("Value");
                }
            }

            Pages = new ObjectCollection<ReportPage>(this);
            foreach (XElement pageElement in root.Elements("ReportPage"))
            {
                var page = new ReportPage
                {
                    Name = (string)pageElement.Attribute("Name") ?? "",
                    UnlimitedHeight = (bool?)pageElement.Attribute("UnlimitedHeight") ?? false
                };
                foreach (XElement bandElement in pageElement.Elements().Where(IsBand))
                {
                    page.Bands.Add(ReadBand(bandElement));
                }

                Pages.Add(page);
            }

            PreparedPages = null;
        }

        /// <summary>
        /// Finds an object of the report by name; null if there is none.
        /// </summary>
        public Base FindObject(string name)
        {
            return Descendants(this).Skip(1).FirstOrDefault(o => o.Name == name);
        }

        /// <summary>
        /// Prints the report into <see cref="PreparedPages"/>.
        /// </summary>
        public void Prepare()
        {
            var prepared = new PreparedPages();
            foreach (ReportPage page in Pages)
            {
                var preparedPage = new PreparedPage();
                var rows = new Dictionary<string, object>();
                foreach (BandBase band in page.Bands)
                {
                    PrintBand(band, preparedPage, rows);
                }

                prepared.Pages.Add(preparedPage);
            }

            PreparedPages = prepared;
        }

        /// <summary>
        /// Writes the report with an export (preparing it first if it is not prepared).
        /// </summary>
        public void Export(ExportBase export, Stream stream)
        {
            if (PreparedPages == null)
            {
                Prepare();
            }

            export.Export(this, stream);
        }

        internal override IEnumerable<Base> ChildObjects => Pages;

        private static IEnumerable<Base> Descendants(Base obj)
        {
            yield return obj;
            foreach (Base child in obj.ChildObjects.SelectMany(Descendants))
            {
                yield return child;
            }
        }

        private void PrintBand(BandBase band, PreparedPage page, Dictionary<string, object> rows)
        {
            if (!IsVisible(band, rows))
            {
                return;
            }

            var dataBand = band as DataBand;
            if (dataBand == null || string.IsNullOrEmpty(dataBand.DataSourceName))
            {
                PrintObjects(band, page, rows);
                foreach (BandBase child in band.ChildBands)
                {
                    PrintBand(child, page, rows);
                }

                return;
            }

            _data.TryGetValue(dataBand.DataSourceName, out IEnumerable data);
            List<object> dataRows = data?.Cast<object>().ToList() ?? new List<object>();
            if (dataRows.Count == 0)
            {
                return;
            }

            foreach (BandBase header in band.ChildBands.Where(b => b.Kind == "DataHeaderBand"))
            {
                PrintBand(header, page, rows);
            }

            foreach (object row in dataRows)
            {
                var rowContext = new Dictionary<string, object>(rows) { [dataBand.DataSourceName] = row };
                PrintObjects(band, page, rowContext);
                foreach (BandBase child in band.ChildBands.Where(b => b.Kind != "DataHeaderBand" && b.Kind != "DataFooterBand"))
                {
                    PrintBand(child, page, rowContext);
                }
            }

            foreach (BandBase footer in band.ChildBands.Where(b => b.Kind == "DataFooterBand"))
            {
                PrintBand(footer, page, rows);
            }
        }

        private void PrintObjects(BandBase band, PreparedPage page, Dictionary<string, object> rows)
        {
            var objects = band.Objects.Where(o => IsVisible(o, rows))
                .Select((o, index) => new { o, index })
                .OrderBy(x => x.o.Top).ThenBy(x => x.o.Left).ThenBy(x => x.index)
                .Select(x => x.o).ToList();

            // Texts with the same Top make one line.
            PreparedItem line = null;
            foreach (ReportComponentBase obj in objects)
            {
                if (obj is TextObject text)
                {
                    if (line == null || Math.Abs(line.Source.Top - obj.Top) > 0.5f)
                    {
                        line = new PreparedItem { Source = obj };
                        line.Rows.Add(new List<PreparedCell>());
                        page.Items.Add(line);
                    }

                    line.ColumnWidths.Add(obj.Width);
                    line.Rows[0].Add(new PreparedCell(Expand(text.Text, rows), text));
                    continue;
                }

                line = null;
                if (obj is PictureObject picture)
                {
                    page.Items.Add(new PreparedItem { Source = obj, Picture = picture.Image });
                }
                else if (obj is TableObject table)
                {
                    PrintTable(table, page, rows);
                }
            }
        }

        private void PrintTable(TableObject table, PreparedPage page, Dictionary<string, object> rows)
        {
            // The rows of a table printed again for each data row join the table printed before.
            PreparedItem item = page.Items.LastOrDefault();
            if (item == null || !ReferenceEquals(item.Source, table))
            {
                item = new PreparedItem { Source = table, IsTable = true };
                item.ColumnWidths.AddRange(table.Columns.Select(c => c.Width));
                page.Items.Add(item);
            }

            foreach (TableRow row in table.Rows.Where(r => IsVisible(r, rows)))
            {
                item.Rows.Add(row.Cells.Select(c => new PreparedCell(Expand(c.Text, rows), c)).ToList());
            }
        }

        private bool IsVisible(ComponentBase obj, Dictionary<string, object> rows)
        {
            if (!obj.Visible)
            {
                return false;
            }

            string expression = obj.VisibleExpression?.Trim();
            if (string.IsNullOrEmpty(expression))
            {
                return true;
            }

            bool negate = expression.StartsWith("!", StringComparison.Ordinal);
            string name = expression.TrimStart('!', ' ').Trim('[', ']');
            bool value = TryGetValue(name, rows, out object v) && IsTrue(v);
            return value != negate;
        }

        private static bool IsTrue(object value)
        {
            switch (value)
            {
                case null:
                    return false;
                case bool b:
                    return b;
                case string s:
                    return bool.TryParse(s, out bool parsed) && parsed;
                case IConvertible number:
                    return Convert.ToDouble(number, CultureInfo.InvariantCulture) != 0;
                default:
                    return true;
            }
        }

        private string Expand(string text, Dictionary<string, object> rows)
        {
            return Expression.Replace(text ?? "", m => TryGetValue(m.Groups[1].Value.Trim(), rows, out object value)
                ? Convert.ToString(value, CultureInfo.CurrentCulture)
                : m.Value);
        }

        private bool TryGetValue(string name, Dictionary<string, object> rows, out object value)
        {
            int dot = name.IndexOf('.');
            if (dot > 0 && rows.TryGetValue(name.Substring(0, dot), out object row) && row != null)
            {
                string member = name.Substring(dot + 1);
                var property = row.GetType().GetProperty(member);
                var field = row.GetType().GetField(member);
                if (property != null || field != null)
                {
                    value = property != null ? property.GetValue(row) : field.GetValue(row);
                    return true;
                }
            }

            return _parameters.TryGetValue(name, out value);
        }

        private static bool IsBand(XElement element) => element.Name.LocalName.EndsWith("Band", StringComparison.Ordinal);

        private static BandBase ReadBand(XElement element)
        {
            string kind = element.Name.LocalName;
            BandBase band = kind == "DataBand"
                ? new DataBand { DataSourceName = (string)element.Attribute("DataSource") }
                : (BandBase)new TemplateBand(kind);
            ReadCommon(band, element);
            foreach (XElement child in element.Elements())
            {
                if (IsBand(child))
                {
                    band.ChildBands.Add(ReadBand(child));
                    continue;
                }

                switch (child.Name.LocalName)
                {
                    case "TextObject":
                        band.Objects.Add(ReadText(new TextObject(), child, null));
                        break;
                    case "BarcodeObject":
                        band.Objects.Add(ReadText(new Barcode.BarcodeObject(), child, null));
                        break;
                    case "PictureObject":
                        var picture = new PictureObject();
                        ReadCommon(picture, child);
                        band.Objects.Add(picture);
                        break;
                    case "TableObject":
                        band.Objects.Add(ReadTable(child));
                        break;
                }
            }

            return band;
        }

        private static TableObject ReadTable(XElement element)
        {
            var table = new TableObject();
            ReadCommon(table, element);
            foreach (XElement columnElement in element.Elements("TableColumn"))
            {
                var column = new TableColumn();
                ReadCommon(column, columnElement);
                table.Columns.Add(column);
            }

            foreach (XElement rowElement in element.Elements("TableRow"))
            {
                var row = new TableRow { Parent = table, AutoSize = (bool?)rowElement.Attribute("AutoSize") ?? false };
                ReadCommon(row, rowElement);
                foreach (XElement cellElement in rowElement.Elements("TableCell"))
                {
                    row.Cells.Add(ReadText(new TableCell { Parent = row }, cellElement, table.Border.Lines));
                }

                table.Rows.Add(row);
            }

            // Columns a template leaves out and cells a row leaves out are added empty.
            int columns = Math.Max(table.Columns.Count, table.Rows.Select(r => r.Cells.Count).DefaultIfEmpty(0).Max());
            table.ColumnCount = columns;
            return table;
        }

        private static T ReadText<T>(T text, XElement element, BorderLines? defaultLines) where T : TextObject
        {
            ReadCommon(text, element);
            text.Text = (string)element.Attribute("Text") ?? "";
            text.HorzAlign = ReadEnum(element, "HorzAlign", HorzAlign.Left);
            text.VertAlign = ReadEnum(element, "VertAlign", VertAlign.Top);
            text.Border.Lines = ReadEnum(element, "Border.Lines", defaultLines ?? BorderLines.None);
            string font = (string)element.Attribute("Font");
            if (!string.IsNullOrEmpty(font))
            {
                text.Font = ParseFont(font);
            }

            return text;
        }

        private static void ReadCommon(ComponentBase obj, XElement element)
        {
            obj.Name = (string)element.Attribute("Name") ?? "";
            obj.Left = ReadFloat(element, "Left", obj.Left);
            obj.Top = ReadFloat(element, "Top", obj.Top);
            obj.Width = ReadFloat(element, "Width", obj.Width);
            obj.Height = ReadFloat(element, "Height", obj.Height);
            obj.Visible = (bool?)element.Attribute("Visible") ?? true;
            obj.VisibleExpression = (string)element.Attribute("VisibleExpression");
            if (obj is ReportComponentBase component && !(obj is TextObject))
            {
                component.Border.Lines = ReadEnum(element, "Border.Lines", BorderLines.None);
            }
        }

        private static float ReadFloat(XElement element, string name, float defaultValue)
        {
            string value = (string)element.Attribute(name);
            return value != null && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float result)
                ? result
                : defaultValue;
        }

        private static T ReadEnum<T>(XElement element, string name, T defaultValue) where T : struct
        {
            string value = (string)element.Attribute(name);
            return value != null && Enum.TryParse(value, true, out T result) ? result : defaultValue;
        }

        // "Arial, 12pt, style=Bold, Italic"
        private static Font ParseFont(string text)
        {
            string[] parts = text.Split(',').Select(p => p.Trim()).ToArray();
            float size = 10f;
            if (parts.Length > 1)
            {
                float.TryParse(parts[1].Replace("pt", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out size);
            }

            FontStyle style = FontStyle.Regular;
            foreach (string part in parts.Skip(2))
            {
                string name = part.StartsWith("style=", StringComparison.OrdinalIgnoreCase) ? part.Substring(6) : part;
                if (Enum.TryParse(name, true, out FontStyle s))
                {
                    style |= s;
                }
            }

            return new Font(parts[0], size > 0 ? size : 10f, style);
        }
    }
}
