/*
 * Loads a ResourceTable of the Din namespace from the XML resource that
 * Utils.ProvideResourceStream supplies, then looks up single values in it. ReadTable is the
 * factory because the constructor is private. TryGetValue narrows the table in a fixed order:
 * first the diameter row, then the symbol's module range, then the parameter with that row's ID
 * and the precision.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using SelroLia.Gears.Plugin.Din;

namespace SelroLia.Gears.Plugin
{
	internal class DinResourceTableValues
	{
		public static DinResourceTableValues ReadTable(string resourceName)
		{
			try
			{
				using (var resource = Utils.ProvideResourceStream(resourceName, "xml"))
				{
					if (resource != null)
					{
						var serializer = new XmlSerializer(typeof(ResourceTable));
						// A result of another type falls through to return null with no error
						// shown, unlike a missing stream or a thrown exception.
						if (serializer.Deserialize(resource) is ResourceTable resourceTable)
						{
							return new DinResourceTableValues(resourceTable);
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

		private DinResourceTableValues(ResourceTable resourceTable)
		{
			_resourceTable = resourceTable;
		}

		public bool TryGetValue(int precisionDegree, double moduleVal, string symbol, double diameterVal, out double value)
		{
			value = 0;
			var diameter = Convert.ToDecimal(diameterVal);
			// Таблица колес унифицированной серии от ... до ...
			var row = _resourceTable.Rows.FirstOrDefault(r => (decimal)r.From < diameter && diameter <= (decimal)r.To);
			// Ranges exclude From and include To. A diameter of 50 matches From 20, To 50 but not
			// From 50, To 125, and no match gives false.
			if (row == null)
			{
				return false;
			}
			var module = Convert.ToDecimal(moduleVal);
			var param = _resourceTable.Symbols
					.Where(s => s.ID == symbol)
					?.FirstOrDefault()
					?.Module
					?.Where(m => m.From < module && module <= m.To)
					?.FirstOrDefault()
					?.Parameters
					?.Parameter
					?.Where(p => p.Row == row.ID && p.Precision == (byte)precisionDegree)
					?.FirstOrDefault();
			if (param != null)
			{
				value = decimal.ToDouble(param.Value);
				return true;
			}
			return false;
		}
	}
}
