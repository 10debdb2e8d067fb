/*
 * Supplies the tolerance range type chosen for calculations, either fixed at Nominal or taken from
 * a select control. The control's item list and order depend on whether the plugin runs as the
 * Russian version, a selection change notifies the shared IControlsData and refreshes
 * availability, and availability of the non-nominal items follows an analysis status set from
 * outside.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    interface IToleranceRangeTypeProvider
    {
        ToleranceRangeType SelectedValue { get; }
    }

    class NominalTolerangeRangeTypeProvider : IToleranceRangeTypeProvider
    {
        public ToleranceRangeType SelectedValue => ToleranceRangeType.Nominal;
    }

	class ToleranceRangeTypeSelectControl : EnumSelectControl<ToleranceRangeType>, IToleranceRangeTypeProvider
	{
		private readonly IControlsData _controlsData;

        public ToleranceRangeType SelectedValue => SelectedEnum;
        /// <summary>
        /// Stays null until assigned; while null, UpdateAvailability changes nothing.
        /// </summary>
        public IAnalysisResultsStatus Status { get; internal set; }
        
        public ToleranceRangeTypeSelectControl(IControlsData controlsData)
			: base(val => val.GetDescription(), GetEnumItems())
		{
			_controlsData = controlsData;
			Label = Resources.IDS_GeometricParameters_ToleranceRangeType;

			SelectedItemChanged += OnSelectedItemChanged;
		}

        /// <summary>
        /// Both versions offer the same five values; the Russian version lists the GOST and DIN
        /// precision types right after Nominal, the other lists the DIN ISO 21771 types first.
        /// </summary>
        static ToleranceRangeType[] GetEnumItems()
        {
            if (TFGearsPlugin.CurrentInstance.IsRussianVersion)
                return new ToleranceRangeType[] { ToleranceRangeType.Nominal
                    ,ToleranceRangeType.PrecisionGost164381
                    ,ToleranceRangeType.PrecisionDin
                    ,ToleranceRangeType.DinIso21771
                    ,ToleranceRangeType.DinIso21771WithAppendix
                };
            else
                return new ToleranceRangeType[] { ToleranceRangeType.Nominal
                                ,ToleranceRangeType.DinIso21771
                                ,ToleranceRangeType.DinIso21771WithAppendix
                                ,ToleranceRangeType.PrecisionDin
                                ,ToleranceRangeType.PrecisionGost164381
                            };
        }

		private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			_controlsData.TriggerInputChanged(null);
			_controlsData.UpdateAvailability();
		}

        public void UpdateAvailability()
        {
            if (Status == null)
                return;
            
            // Nominal is never disabled here, so at least one item stays selectable; each other
            // item is enabled exactly when the status reports it available.
            SetEnumItemEnabled(ToleranceRangeType.DinIso21771WithAppendix, Status.HasDinIso21771WithAppendix);
            SetEnumItemEnabled(ToleranceRangeType.DinIso21771, Status.HasDinIso21771);
            SetEnumItemEnabled(ToleranceRangeType.PrecisionGost164381, Status.HasPrecisionGost164381);
            SetEnumItemEnabled(ToleranceRangeType.PrecisionDin, Status.HasPrecisionDin);
        }
    }

}
