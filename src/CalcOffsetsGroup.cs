/*
 * Horizontal group, labelled on the left, that pairs the offset-method combo box with a
 * grid-calculation button. Changing the selected method asks the shared controls data to recompute
 * availability.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Контрол для группы "CalcOffsetsComboBoxLbl".
    /// </summary>
    class CalcOffsetsGroup : GroupControl
    {
        /// <summary>
        /// Автоматический, Заданный, На контактную прочность, На изгибную прочность.
        /// </summary>
        public CalcOffsetSelectControl SelectControl { get; private set; }

        /// <summary>
        /// Рассчитать сетку смещений.
        /// </summary>
        public ButtonControl CalcOffsetsButton { get; private set; }

        public CalcOffsetsGroup(IControlsData controlsData)
        {
            Orientation = GroupControlOrientation.Horizontal;
            Label = Resources.IDS_CalcOffsetsComboBoxLbl;
            LabelPosition = LabelPosition.Left;

            SelectControl = new CalcOffsetSelectControl();
            Children.Add(SelectControl);

            // The button is created hidden, and nothing in this class makes it visible.
            CalcOffsetsButton = new ButtonControl
            {
                Text = Resources.IDS_CalcGridLbl,
                IsVisible = false,
            };
            Children.Add(CalcOffsetsButton);

            // Only a method change is wired here; no click handler is attached to the button in
            // this class.
            SelectControl.SelectedItemChanged += (s, e) =>
            {
                controlsData.UpdateAvailability();
            };
        }
    }
}
