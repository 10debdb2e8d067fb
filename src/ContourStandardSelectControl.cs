/*
 * A left-labelled combo for choosing the tooth-contour standard (GOST, ISO, DIN or user-defined),
 * with GOST preselected. Each selection change asks the shared IControlsData to recompute control
 * availability.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	internal class ContourStandardSelectControl : EnumSelectControl<ContourStandard>
	{
		public ContourStandardSelectControl(IControlsData controlsData)
		{
			Label = Resources.IDS_SourceContourComboBoxLbl;
			LabelPosition = LabelPosition.Left;
			Mode = SelectControlMode.ComboBox;
			AllowRadioButtonMode = false;
			AllowToolBarMode = false;
			AddItem(ContourStandard.Gost13755, Resources.IDS_GostContourStandardName);
			AddItem(ContourStandard.ISO, Resources.IDS_IsoContourStandardName);
			AddItem(ContourStandard.DIN, Resources.IDS_DinContourStandardName);
			AddItem(ContourStandard.User, Resources.IDS_StandardUser);
			SelectedEnum = ContourStandard.Gost13755;
			SelectedItemChanged += (s, e) => controlsData.UpdateAvailability();
		}
	}
}
