/*
 * Holds the worm's material picker and flank roughness selection and syncs them with the Material
 * section of the strength input. When no material name is stored, it falls back to the worm
 * fragment's material name.
 */
using SelroLia.Dialogs;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin.Worm
{
	class WormStrengthIsoMaterialWormTab
	{
		internal GroupControl Parent { get; } = new GroupControl();

		public MaterialControl WormMaterialControl { get; }
		public RoughnessListGroup SurfaceRoughnessSelect { get; }

		public WormStrengthIsoMaterialWormTab(DialogEvents dialogEvents)
		{
			Parent = new GroupControl{Label = Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Worm_Title};

			WormMaterialControl = new MaterialControl{Label = Properties.Resources.IDS_WormGearing_StrengthIso_MaterialTab_Worm_Title};
			Parent.Add(WormMaterialControl.CompoundControl);
			dialogEvents.SubscribeToChanges(WormMaterialControl);

			SurfaceRoughnessSelect = Parent.Add(new RoughnessListGroup(dialogEvents, Properties.Resources.IDS_BevelStandardStrength_Iso_SurfaceRoughness));
		}
		
		public void UpdateData(WormDialogHandler dialogHandler)
		{
			var inputMaterial = dialogHandler.Input.StrengthInput.IsoAndDin.Material;
			
			if (dialogHandler.IsSaved)
			{
				// Saving creates a new WormMaterial that carries only the name from the picker.
				inputMaterial.WormMaterialObject = new WormMaterial{Name = WormMaterialControl.MaterialName};
				SurfaceRoughnessSelect.LoadDataFromControls(inputMaterial.WormFlanksRoughness_Rz1);
				inputMaterial.CustomFlanksRoughness_Rz1 = SurfaceRoughnessSelect.CustomValueSelected;
			}
			else
			{
				WormMaterialControl.SetMaterialName(GetMaterialName(dialogHandler.Gear.WormFragment.Value, inputMaterial.WormMaterialObject), true);
				SurfaceRoughnessSelect.LoadData(inputMaterial.WormFlanksRoughness_Rz1, inputMaterial.CustomFlanksRoughness_Rz1);
			}
		}

		/// <summary>
		/// Returns the stored name if it has text. Otherwise it returns the fragment's material
		/// name when the fragment is an Operation, or an empty string when it is not an Operation
		/// or has no material. For example, a null stored name with a non-Operation fragment gives
		/// an empty string.
		/// </summary>
		private string GetMaterialName(Fragment3D fragment, WormMaterial inputMaterial)
		{
			var worm = inputMaterial.Name;
			
			if (string.IsNullOrEmpty(worm))
				worm = (fragment as Operation)?.Material?.Name ?? "";
			
			return worm;
		}
	}
}
