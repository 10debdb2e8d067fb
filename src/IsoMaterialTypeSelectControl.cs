/*
 * Drop-down of ISO material types. Each value is shown by its description, the label sits on the
 * left, and it starts on VCarbonSteels.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    class IsoMaterialTypeSelectControl : EnumSelectControl<IsoMaterialsAbbreviation>
    {
        public IsoMaterialTypeSelectControl()
            : base(val => val.GetDescription())
        {
            Label = Resources.IDS_MaterialType;
            LabelPosition = Dialogs.LabelPosition.Left;
            SelectedEnum = IsoMaterialsAbbreviation.VCarbonSteels;
        }
    }
}
