/*
 * Icon-only selector for the Left and Right values of AngleType. It starts on the first item and
 * passes every selection change to the shared IControlsData as input-changed, with the control as
 * sender.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class AngleTiltSelectControl : EnumSelectControl<AngleType>
    {
        public AngleTiltSelectControl(IControlsData controlsData): base()
        {
            Mode = Dialogs.SelectControlMode.IconOnly;
            AddIconItem(AngleType.Left, "TiltLeft", Resources.IDS_LeftLeaningAngleLabel);
            AddIconItem(AngleType.Right, "TiltRight", Resources.IDS_RightLeaningAngleLabel);
            // Runs after both icon items are added, so the icon-only layout covers both of them.
            SetupIconOnlyMode();
            SelectedIndex = 0;
            SelectedItemChanged += (sender, e) =>
            {
                controlsData.TriggerInputChanged(sender);
            };
        }
    }
}
