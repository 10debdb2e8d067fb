/*
 * Holds one line of report text. The line is either given whole or built as "name: value", with a
 * numeric value passed through Utils.ToString with 3. For example, "Module" and "2" give "Module:
 * 2".
 */
using System.Windows;
using FastReport;
using FastReport.Barcode;
using FastReport.Export.Pdf;
using FastReport.Preview;
using FastReport.Utils;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Material;
using SelroLia.Model.Model2D;
using SelroLia;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
	class SimpleTextRow
	{
		public string Text { get; }
		
		public SimpleTextRow(string name, string value)
		{
			Text = name + ": " + value;
		}

		public SimpleTextRow(string name, double value) 
			: this(name, Utils.ToString(value, 3))
		{
		}

		public SimpleTextRow(string text)
		{
			Text = text;
		}
	}
}
