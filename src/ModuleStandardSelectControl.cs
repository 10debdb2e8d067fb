/*
 * A combo for choosing the module standard (GOST, ISO or DIN), with GOST preselected. It
 * implements ModuleGroup.SelectedParameterProvider by returning SelectedEnum from GetCurrent and
 * by relaying each SelectedItemChanged as a plain SelectedChanged event.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	internal class ModuleStandardSelectControl : EnumSelectControl<ModuleStandard>, ModuleGroup.SelectedParameterProvider
	{
		public event System.EventHandler SelectedChanged;

		public ModuleStandardSelectControl()
		{
			Label = Resources.IDS_ModuleStandardLabel;
			LabelPosition = LabelPosition.Left;
			Mode = SelectControlMode.ComboBox;
			AllowRadioButtonMode = false;
			AllowToolBarMode = false;

			AddItem(ModuleStandard.Gost9563_60, Resources.IDS_ContourModuleStandardName);
			AddItem(ModuleStandard.ISO54_96, Resources.IDS_IsoModuleStandardName);
			AddItem(ModuleStandard.DIN780, Resources.IDS_DinModuleStandardName);
			SelectedEnum = ModuleStandard.Gost9563_60;
			// The handler ignores the original sender and args and raises SelectedChanged with
			// this control and EventArgs.Empty.
			SelectedItemChanged += (o, e) => SelectedChanged?.Invoke(this, System.EventArgs.Empty);
		}

		public ModuleStandard GetCurrent()
		{
			return SelectedEnum;
		}
	}
}
