/*
 * Strength standard dropdown, and the only select here that hands the base an explicit item list,
 * taken from EnumItemUtils.GetWormStrengthStandards.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
    class StrengthStandardSelect : EnumSelectControl<WormStrengthStandard>
    {
        public StrengthStandardSelect() : 
            base(EnumNamesExtensions.GetDescription, EnumItemUtils.GetWormStrengthStandards())
        {
            Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Strength_StandardSelect_Name;
        }
    }
}
