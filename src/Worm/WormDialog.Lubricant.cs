/*
 * Two dropdowns for the lubricant tab, each an EnumSelectControl over one ISO 14521 lubrication
 * enum. Each takes its label from resources and passes EnumNamesExtensions.GetDescription to the
 * base to turn each enum value into its displayed text.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using WormLubricationTypeByIso14521 = WormGearDesigner.MultiCalculationModule.IsoHelpers.WormLubricationTypeByIso14521;
using WormLubricationAdditiveTypeByIso14521 = WormGearDesigner.MultiCalculationModule.IsoHelpers.WormLubricationAdditiveTypeByIso14521;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormLubricationTypeByIso14521Select : EnumSelectControl<WormLubricationTypeByIso14521>
    {
        public WormLubricationTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationType_Name;
        }
    }

    /// <summary>
    /// Built the same way as the lubrication type select; only the enum type and the resource label
    /// differ.
    /// </summary>
    internal class WormLubricationAdditiveTypeByIso14521Select : EnumSelectControl<WormLubricationAdditiveTypeByIso14521>
    {
        public WormLubricationAdditiveTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_LubricantTab_LubricationAdditiveType_Name;
        }
    }
}
