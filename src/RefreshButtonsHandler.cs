/*
 * Keeps the 2D build and analyse buttons in step with the calculation state. Both are disabled
 * with a warning icon while the gear data locks calculation. Otherwise they show a synced or
 * refresh icon and hint, chosen by InSync.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class RefreshButtonsHandler
    {
        private Controls _controls;
        public bool InSync { get; set; } = true;
        /// <summary>
        /// Icons are loaded once per type and shared by every handler instance.
        /// </summary>
        private static Icon _synchonized = Utils.LoadIcon("Status_ok");
        private static Icon _unsynchronized = Utils.LoadIcon("Refresh");
        private static Icon _locked = Utils.LoadIcon("Warning_disabled");

        public RefreshButtonsHandler(Controls controls) => _controls = controls;

        public void ShowIntermediateData(GearData data)
        {
            bool input_ok = !data.ResultMessage.LockCalculation;
            UpdateButton(_controls.Build2DModelControl, input_ok);
            UpdateButton(_controls.AnalyseButton, input_ok);
        }

        private void UpdateButton(ButtonControl control, bool enabled)
        {
            control.IsEnabled = enabled;
            if (enabled)
            {
                // InSync is only read here, so a change to it shows on the buttons at the next
                // ShowIntermediateData call.
                control.Icon = InSync ? _synchonized : _unsynchronized;
                control.HintText = InSync
                    ? Resources.IDS_RefreshAnimationWindow_Synced
                    : Resources.IDS_RefreshAnimationWindow;
            }
            else
            {
                control.HintText = Resources.IDS_RefreshAnimationWindow_Disabled;
                control.Icon = _locked;
            }
        }
    }
}
