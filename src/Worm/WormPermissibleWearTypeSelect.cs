/*
 * A drop-down over the values of WormPermissibleWearTypeByIso14521 that shows each value's
 * GetDescription text and carries a localized label.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormPermissibleWearTypeSelect : EnumSelectControl<WormPermissibleWearTypeByIso14521>
    {
        public WormPermissibleWearTypeSelect() : base(x => x.GetDescription())
        {
            Label = Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_PermissibleWearType_Name;
        }
    }
}
