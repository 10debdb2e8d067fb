/*
 * Select control for the middle calculation variant that, on each selection change, notifies the
 * shared IControlsData of new input and then refreshes availability.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{ 
	class MiddleCalculationVariantControl : EnumSelectControl<MiddleCalculstionVariant>
	{
		IControlsData _controlsData;
		public MiddleCalculationVariantControl(IControlsData controlsData) : base(val => val.GetDescription())
		{
			_controlsData = controlsData;
			Label = Resources.IDS_GeometricParameters_MiddleCalcVariant;

			SelectedItemChanged += OnSelectedItemChanged;
		}

		private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			_controlsData.TriggerInputChanged(null);
			_controlsData.UpdateAvailability();
		}

		/// <summary>
		/// Under GOST 9178 only MiddleGeneralNormal stays selectable; otherwise all three variants
		/// are enabled.
		/// </summary>
		public void UpdateAvailability(bool isGost9178)
		{						
			SetEnumItemEnabled(MiddleCalculstionVariant.MiddleGeneralNormal, true);
			SetEnumItemEnabled(MiddleCalculstionVariant.MiddleOffset, !isGost9178);
			SetEnumItemEnabled(MiddleCalculstionVariant.MiddleToothThickness, !isGost9178);
		}
	}
}
