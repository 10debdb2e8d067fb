/*
 * Icon-only selector, labelled on the left, that chooses whether the calculation is driven by
 * center distance or by tooth count; center distance is selected at start. Each selection change
 * asks the shared controls data to recompute availability.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Control for selection calculation model. "ModelRadioBtnsLbl"
    /// </summary>
    class ModelSelectControl : EnumSelectControl<Model>
    {
        private IControlsData _controlsData;
        public ModelSelectControl(IControlsData controlsData)
        {
            _controlsData = controlsData;
            Label = Resources.IDS_ModelRadioBtnsLbl;
            LabelPosition = Dialogs.LabelPosition.Left;
            SetupIconOnlyMode();

            AddIconItem(Model.CenterDistance, "ModelCenterDistanace", Resources.IDS_CenterDistanceItem);
            AddIconItem(Model.NumberGearTeeth, "ModelTeethNumber", Resources.IDS_TeethNumberItem);

            SelectedEnum = Model.CenterDistance;
            SelectedItemChanged += OnSelectedItemChanged;
        }

        /// <summary>
        /// Subscribed only after the initial SelectedEnum is set in the constructor.
        /// </summary>
        private void OnSelectedItemChanged(object sender, Dialogs.SelectControlItemChangedEventArgs e)
        {
            _controlsData.UpdateAvailability();
        }
    }
}
