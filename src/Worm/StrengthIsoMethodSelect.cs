/*
 * Dropdown for choosing the ISO 14521 calculation method, each item shown by its description text.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
    class StrengthIsoMethodSelect : EnumSelectControl<WormIso14521Method>
    {
        public StrengthIsoMethodSelect() : base(EnumNamesExtensions.GetDescription)
        {
            Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_StrengthIso_MethodSelect_Name;
            // MethodCAndB stays in the list but is marked disabled.
            enumPairs[WormIso14521Method.MethodCAndB].IsEnabled = false;
        }
    }
}
