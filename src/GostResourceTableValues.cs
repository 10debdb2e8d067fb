/*
 * Loads a ResourceTable of the Gost namespace from the XML resource that
 * Utils.ProvideResourceStream supplies, then looks up values by precision degree, symbol and two
 * numeric parameters. ReadTable builds instances and returns null when loading fails. TryGetValue
 * first finds the column whose range holds colParamValue. It then walks precision, symbol and the
 * row range holding rowParamValue down to the parameter whose Col equals that column's ID.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using SelroLia.Gears.Plugin.Gost;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	internal class GostResourceTableValues
	{
		public static GostResourceTableValues ReadTable(string resourceName)
		{
			try
			{
				using (var resource = Utils.ProvideResourceStream(resourceName, "xml"))
				{
					if (resource != null)
					{
						var serializer = new XmlSerializer(typeof(ResourceTable));
						if (serializer.Deserialize(resource) is ResourceTable resourceTable)
						{
							return new GostResourceTableValues(resourceTable);
						}
					}
					else
					{
						AlertUtils.ShowError(SelroLia.Gears.Plugin.Properties.Resources.IDS_ResourcesLoadingError);
					}
				}
			}
			catch (Exception)
			{
				AlertUtils.ShowError(SelroLia.Gears.Plugin.Properties.Resources.IDS_ResourcesLoadingError);
			}
			return null;
		}
		private readonly ResourceTable _resourceTable;

		private GostResourceTableValues(ResourceTable resourceTable)
		{
			_resourceTable = resourceTable;
		}

		public bool TryGetValue(int precisionDegree, string symbol, double rowParamValue, double colParamValue, out double value)
		{
			value = 0;
			// Точность некорректна
			if (precisionDegree >= 255)
			{
				return false;
			}
			// Значение не определено (NaN, бесконечность)
			if (double.IsNaN(colParamValue) || double.IsInfinity(colParamValue) || double.IsNaN(rowParamValue) || double.IsInfinity(rowParamValue))
			{
				return false;
			}
			// The guard above matters because Convert.ToDecimal throws OverflowException on NaN or
			// infinity. Finite magnitudes beyond the decimal range still throw here.
			var colValue = Convert.ToDecimal(colParamValue);
			// Column ranges exclude From and include To, so a colParamValue of 20 picks a (0, 20]
			// column, not a (20, 50] one.
			var column = _resourceTable.Columns.FirstOrDefault(col => col.From < colValue && colValue <= col.To);
			if (column == null)
			{
				return false;
			}
			var rowValue = Convert.ToDecimal(rowParamValue);
			var row = _resourceTable.Precisions
					.Where(p => p.Value == precisionDegree)
					?.FirstOrDefault()
					?.Symbols
					?.Where(s => s.ID == symbol)
					?.FirstOrDefault()
					?.Rows
					?.Where(r => r.From < rowValue && rowValue <= r.To)
					?.FirstOrDefault()
					?.Parameters
					?.Where(p => column.ID == p.Col)
					?.FirstOrDefault();
			if (row != null)
			{
				value = decimal.ToDouble(row.Value);
				return true;
			}
			return false;
		}
	}
}
