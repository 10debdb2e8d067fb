/*
 * Drop-down of ISO material quality grades. Each value is shown by its description, and MQ is
 * selected first.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    class IsoStrengthTypeQualitySelectControl : EnumSelectControl<IsoStrengthTypeQuality>
    {
        public IsoStrengthTypeQualitySelectControl()
: base(val => val.GetDescription())
        {
            Label = Resources.IDS_MaterialQualityGrade;
            SelectedEnum = IsoStrengthTypeQuality.MQ;
        }
    }
}
