/*
 * Holds the wheel material choice as two selects, one per standard, and shows only the one that
 * matches the selected strength standard. UpdateData also enables or disables the aluminium bronze
 * items based on the stored lubricant additive, mirroring the lubricant tab's Polyglycol rule.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	class WormStrengthIsoMaterialWheelTab
	{
		internal GroupControl Parent { get; } = new GroupControl();

		internal MaterialTypeByIso14521Select MaterialTypeIso { get; }
		internal MaterialTypeByDIN3996Select MaterialTypeDin { get; }

		public WormStrengthIsoMaterialWheelTab(DialogEvents dialogEvents)
		{
			Parent = new GroupControl
			{
				Label = Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Wheel_Title
			};

			MaterialTypeIso = Parent.Add(new MaterialTypeByIso14521Select());
			dialogEvents.SubscribeToChanges(MaterialTypeIso);

			MaterialTypeDin = Parent.Add(new MaterialTypeByDIN3996Select());
			dialogEvents.SubscribeToChanges(MaterialTypeDin);
		}

		public void UpdateData(WormDialogHandler dialogHandler)
		{
			// The additive is read from the model, not from the lubricant tab's control, so it
			// reflects what was last stored there.
			if (dialogHandler.Input.StrengthInput.IsoAndDin.Lubrication.LubricationAdditiveType == WormLubricationAdditiveTypeByIso14521.Polyglycol)
			{
				MaterialTypeIso.SetEnumItemEnabled(WormWheelMaterialTypeByIso14521.AluminiumBronze, false);
				MaterialTypeDin.SetEnumItemEnabled(WormWheelMaterialTypeByDIN3996.AluminiumBronze, false);
			}
			else
			{
				MaterialTypeIso.SetEnumItemEnabled(WormWheelMaterialTypeByIso14521.AluminiumBronze, true);
				MaterialTypeDin.SetEnumItemEnabled(WormWheelMaterialTypeByDIN3996.AluminiumBronze, true);
			}

			// For any standard other than these two, the visibility is left as it was.
			if (dialogHandler.Input.StrengthInput.Standard == WormStrengthStandard.Iso14521)
			{
				MaterialTypeIso.IsVisible = true;
				MaterialTypeDin.IsVisible = false;
			}

			if (dialogHandler.Input.StrengthInput.Standard == WormStrengthStandard.Din3996)
			{
				MaterialTypeIso.IsVisible = false;
				MaterialTypeDin.IsVisible = true;
			}


			// Both selects are saved or loaded every time, so the value for the hidden standard is
			// kept in the model.
			if (dialogHandler.IsSaved)
				dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialType = MaterialTypeIso.SelectedEnum;
			else
				MaterialTypeIso.Load(dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialType);

			if (dialogHandler.IsSaved)
				dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialTypeDin = MaterialTypeDin.SelectedEnum;
			else
				MaterialTypeDin.Load(dialogHandler.Input.StrengthInput.IsoAndDin.Material.WormWheelMaterialTypeDin);
		}
	}
}
