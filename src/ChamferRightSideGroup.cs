/*
 * Right-side chamfer inputs: the left-side group with a Symmetrical toggle added. When the toggle
 * is checked, the saving code in SimpleChamferGroup takes the right-side values from the left
 * controls. Toggling it reports changed input.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class ChamferRightSideGroup : ChamferLeftSideGroup
    {
        public ToggleControl Symmetrical { get; }

        public ChamferRightSideGroup(IControlsData controlsData) : base(controlsData)
        {
            Label = Resources.IDS_Chamfer_Right;
            Symmetrical = this.Add(new ToggleControl() { Text = Resources.IDS_Chamfer_Symmetrical });
            Symmetrical.CheckedChanged += (sender, args) => controlsData.TriggerInputChanged(null);
        }

        public void LoadData(ChamferToothSideParameters parameters)
        {
            // The base overload loads the chamfer inputs; the toggle is then set with its events
            // suppressed, so loading raises no input-changed.
            LoadData(parameters.Parameters);
            using (Symmetrical.SuppressEvents())
            {
                Symmetrical.IsChecked = parameters.IsSymmetrical;
            }
        }
    }
}
