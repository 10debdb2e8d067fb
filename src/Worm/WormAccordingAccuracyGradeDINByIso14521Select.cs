/*
 * Dropdown for the DIN accuracy grade used by the ISO 14521 strength input, shown on the
 * other-parameters tab.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	class WormAccordingAccuracyGradeDINByIso14521Select : EnumSelectControl<WormAccordingAccuracyGradeDINByIso14521>
	{
		public WormAccordingAccuracyGradeDINByIso14521Select() : base(EnumNamesExtensions.GetDescription)
		{
			Label = Properties.Resources.IDS_WormGearing_Strength_AccordingAccuracyGradeDIN_Name;
		}
	}
}
