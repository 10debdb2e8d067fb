/*
 * Provides the gear-side GOST operating panel. It reuses every pinion-side control and adds a
 * "same as pinion" toggle. When the toggle is checked, all other children are enabled; when it is
 * unchecked, they are disabled. The stored flag is the inverse of the toggle: unchecked means
 * SameAsPinionGearParameters is true.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class GearOperationalGostAnalysisGroup : PinionOperationalGostAnalysisGroup
    {
        public ToggleControl SameAsPinionControl { get; private set; }

        public GearOperationalGostAnalysisGroup(StandardValuesLoader loader)
            : base(loader, ToothType.Gear)
        {
            // Replaces the pinion label that the base constructor sets.
            Label = Resources.IDS_GearLabel;

            SameAsPinionControl = new ToggleControl { Label = Resources.IDS_SameAsPinion, CheckState = CheckState.Unchecked };
            SameAsPinionControl.CheckedChanged += OnCheckedChanged;
            Children.Add(SameAsPinionControl);
        }

        private void OnCheckedChanged(object sender, CheckedChangedEventArgs e) => UpdateLock();

        /// <summary>
        /// Every child except the toggle follows its state, so checked enables the inputs and
        /// unchecked disables them.
        /// </summary>
        private void UpdateLock()
        {
            bool isEnabled = (SameAsPinionControl.CheckState == CheckState.Checked);

            foreach (BaseControl control in Children)
            {
                if (control != SameAsPinionControl)
                {
                    control.IsEnabled = isEnabled;
                }
            }
        }

        internal void LoadData(GostOperatingParameters parameters)
        {
            // When the flag is true, the pinion values are shown in the gear controls and the
            // toggle is left unchecked, which keeps them disabled.
            if (parameters.SameAsPinionGearParameters)
            {
                LoadData(parameters.Pinion);
                SameAsPinionControl.CheckState = CheckState.Unchecked;
            }
            else
            {
                LoadData(parameters.Gear);
                SameAsPinionControl.CheckState = CheckState.Checked;
            }
        }

        internal void LoadDataFromControls(GostOperatingParameters parameters)
        {
            // Values are always written to parameters.Gear, even when the flag ends up true.
            LoadDataFromControls(parameters.Gear);
            parameters.SameAsPinionGearParameters = SameAsPinionControl.CheckState == CheckState.Unchecked;
        }
    }
}
