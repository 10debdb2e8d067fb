/*
 * Loads a ResourceTable of the Iso namespace from the XML resource that
 * Utils.ProvideResourceStream supplies, then looks up values by precision degree, module, symbol
 * and diameter. ReadTable builds instances and returns null when loading fails. TryGetValue
 * resolves two keys before walking the symbol data: the column whose Value equals the precision
 * degree, and the row whose module range holds moduleVal. The parameter must match both IDs inside
 * the symbol's diameter range.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using SelroLia.Gears.Plugin.Iso;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	internal class IsoResourceTableValues
	{
        public static IsoResourceTableValues ReadTable(string resourceName)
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
                            return new IsoResourceTableValues(resourceTable);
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

        private IsoResourceTableValues(ResourceTable resourceTable)
        {
            _resourceTable = resourceTable;
        }

        public bool TryGetValue(int precisionDegree, double moduleVal, string symbol, double diameterVal, out double value)
        {
            value = 0;
            // The precision degree is turned into a column ID here instead of being compared with
            // parameters directly. A degree absent from Columns therefore returns false before any
            // other lookup.
            var column = _resourceTable.Columns.FirstOrDefault(c => c.Value == precisionDegree);
            if (column == null)
            {
                return false;
            }
            // Convert.ToDecimal throws OverflowException for a NaN or infinite module or diameter,
            // and that exception reaches the caller.
            var module = Convert.ToDecimal(moduleVal);
            var row = _resourceTable.Rows.FirstOrDefault(r => r.From < module && module <= r.To);
            if (row == null)
            {
                return false;
            }
            var diameter = Convert.ToDecimal(diameterVal);
            // Diameter ranges, like module ranges, exclude From and include To, so a diameter of
            // 125 falls in (50, 125], not in (125, 280].
            var param = _resourceTable.Symbols
                    .Where(s => s.ID == symbol)
                    ?.FirstOrDefault()
                    ?.Diameters
                    ?.Where(m => m.From < diameter && diameter <= (decimal)m.To)
                    ?.FirstOrDefault()
                    ?.Parameter
                    ?.Where(p => p.Row == row.ID && p.Precision == column.ID)
                    ?.FirstOrDefault();
            if (param != null)
            {
                value = decimal.ToDouble((decimal)param.Value);
                return true;
            }
            return false;
        }
    }
}
