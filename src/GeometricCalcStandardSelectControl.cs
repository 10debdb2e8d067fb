/*
 * A left-labelled combo choosing the geometric calculation standard, GOST or DIN/ISO, with GOST
 * preselected. Each selection change asks the shared IControlsData to recompute availability.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	class GeometricCalcStandardSelectControl : EnumSelectControl<GeometricCalculationStandard>

	{
		public GeometricCalcStandardSelectControl(IControlsData controlsData)
		{
			Label = Resources.IDS_CalcStandard;
			LabelPosition = LabelPosition.Left;
			Mode = SelectControlMode.ComboBox;
			AllowRadioButtonMode = false;
			AllowToolBarMode = false;
			AddItem(GeometricCalculationStandard.Gost, Resources.IDS_Gost16532);
			AddItem(GeometricCalculationStandard.DinIso, Resources.IDS_DinIso21771);
			SelectedEnum = GeometricCalculationStandard.Gost;
			SelectedItemChanged += (s, e) => controlsData.UpdateAvailability();
		}
	}
}
