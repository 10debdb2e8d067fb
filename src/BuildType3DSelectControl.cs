/*
 * A combo for choosing which 3D model to build: pinion and gear together, or only one of them. The
 * constructor's mode argument decides which entries exist and which one starts selected, and the
 * pinion entry can later be greyed out or restored without touching the selection.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	class BuildType3DSelectControl : EnumSelectControl<BuildType3D>
	{
		public BuildType3DSelectControl(BuildMode mode)
		{
			Label = Resources.IDS_Build3dModel;
			LabelPosition = LabelPosition.Left;
			AllowRadioButtonMode = false;
			AllowToolBarMode = false;
			// Both offers three entries with PinionAndGear preselected, and Single offers two with
			// Pinion preselected; any other mode value adds nothing.
			if (mode == BuildMode.Both)
			{
				AddItem(BuildType3D.PinionAndGear, Resources.IDS_BuildPinionAndGear);
				AddItem(BuildType3D.Pinion, Resources.IDS_PinionLabel);
				AddItem(BuildType3D.Gear, Resources.IDS_GearLabel);
				SelectedEnum = BuildType3D.PinionAndGear;
			}
			else if (mode == BuildMode.Single)
			{
				AddItem(BuildType3D.Pinion, Resources.IDS_PinionLabel);
				AddItem(BuildType3D.Gear, Resources.IDS_GearLabel);
				SelectedEnum = BuildType3D.Pinion;
			}
		}

		/// <summary>
		/// Only greys out the entry, unlike SetEnumItemEnabled, so a selected pinion stays
		/// selected. Both modes add Pinion, so the lookup succeeds.
		/// </summary>
		internal void LockPinionItem()
		{
			enumPairs[BuildType3D.Pinion].IsEnabled = false;
		}

		internal void UnlockPinionItem()
		{
			enumPairs[BuildType3D.Pinion].IsEnabled = true;
		}

		internal enum BuildMode
		{
			Single,
			Both,
		}
	}
}
