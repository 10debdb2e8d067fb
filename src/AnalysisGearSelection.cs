/*
 * An icon-only picker between the pinion and gear analysis types, which starts with the pinion
 * selected.
 */
namespace SelroLia.Gears.Plugin
{
	using SelroLia;
	using SelroLia.Dialogs;

	using Resources = SelroLia.Gears.Plugin.Properties.Resources;

	class AnalysisGearSelection : EnumSelectControl<AnalysisType>
	{
		public AnalysisGearSelection()
		{
			SetupIconOnlyMode();
			AddIconItem(AnalysisType.Pinion, "Pinion", Resources.IDS_PinionLabel);
			AddIconItem(AnalysisType.Gear, "Gear", Resources.IDS_GearLabel);
			SelectedEnum = AnalysisType.Pinion;
		}
	}
}
