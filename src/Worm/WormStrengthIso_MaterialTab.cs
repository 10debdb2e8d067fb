/*
 * Groups the worm and wheel material panels as two tabs of one tab control and forwards UpdateData
 * to both, worm first.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	class WormStrengthIsoMaterialTab
	{
		internal TabControl Parent { get; } = new TabControl();

		internal WormStrengthIsoMaterialWormTab WormTab { get; }
		internal WormStrengthIsoMaterialWheelTab WheelTab { get; }

		public WormStrengthIsoMaterialTab(DialogEvents dialogEvents)
		{
			Parent = new TabControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Title
			};

			WormTab = new WormStrengthIsoMaterialWormTab(dialogEvents);
			// Each sub-panel's group becomes the content of its own tab, in the order worm then
			// wheel.
			Parent.Tabs.Add(new Tab{Control = WormTab.Parent});
			
			WheelTab = new WormStrengthIsoMaterialWheelTab(dialogEvents);
			Parent.Tabs.Add(new Tab{Control = WheelTab.Parent});
		}

		public void UpdateData(WormDialogHandler dialogHandler)
		{
			WormTab.UpdateData(dialogHandler);
			WheelTab.UpdateData(dialogHandler);
		}
	}
}
