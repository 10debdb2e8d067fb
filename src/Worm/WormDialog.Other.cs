/*
 * Two dropdowns for the other tab, bearing type and DIN accuracy grade, each an EnumSelectControl
 * over an ISO 14521 enum. Each shows its values through EnumNamesExtensions.GetDescription and
 * takes its label from resources.
 */
using Common.Utils.Met;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using WormGearDesigner.MultiCalculationModule;
using WormBearingTypeByIso14521 = WormGearDesigner.MultiCalculationModule.IsoHelpers.WormBearingTypeByIso14521;
using WormAccordingAccuracyGradeDINByIso14521 = WormGearDesigner.MultiCalculationModule.IsoHelpers.WormAccordingAccuracyGradeDINByIso14521;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormBearingTypeByIso14521Select : EnumSelectControl<WormBearingTypeByIso14521>
    {
        public WormBearingTypeByIso14521Select() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_BearingType_Name;
        }
    }

    /// <summary>
    /// Built like the bearing type select; only the enum and its label change, so another such
    /// select needs the same short constructor.
    /// </summary>
    internal class WormAccordingAccuracyGradeDINByIso14521Select : EnumSelectControl<WormAccordingAccuracyGradeDINByIso14521>
    {
        public WormAccordingAccuracyGradeDINByIso14521Select() : base(EnumNamesExtensions.GetDescription)
        {
            Label = Resources.IDS_WormGearing_StrengthIso_OtherTab_AccuracyDin_Name;
        }
    }
}
