/*
 * Tab control for chamfer settings with a pinion tab and a gear tab. Its lock state acts as the
 * chamfer on/off switch: Off means enabled. LoadData fills the tabs from the dialog data's
 * ChamferParameters, and LoadDataFromControls writes them back. The gear tab's same-as-pinion
 * control decides which tab supplies the gear values. Switching tabs raises an input-changed
 * notification.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Включить фаски и группа.
    /// </summary>
    class ChamferGroup : TabControl
    {
        ChamferToothGroup _pinionGroup;
        ChamferGearGroup _gearGroup;

        public ChamferGroup(IControlsData controlsData)
        {
            Label = Resources.IDS_ChamferGroupTitle;
            LockBehavior = ControlLockBehavior.Hides;
            LockMode = ToolVisibility.NotVisible;

            _pinionGroup = new ChamferToothGroup(controlsData);
            _pinionGroup.Label = Resources.IDS_PinionLabel;
            Tabs.Add(new Tab
            {
                Control = _pinionGroup,
            });

            _gearGroup = new ChamferGearGroup(controlsData);
            _gearGroup.Label = Resources.IDS_GearLabel;
            Tabs.Add(new Tab
            {
                Control = _gearGroup,
            });

            SelectedTabChanged += (s, e) =>
            {
                controlsData.TriggerInputChanged();
            };
        }

        public void LoadData(DialogData data)
        {
            // Enabled maps to lock Off and disabled to lock On. LoadDataFromControls applies the
            // reverse mapping, so the flag survives a load-and-save round trip.
            if (data.ChamferParameters.Enabled)
            {
                LockState = CheckState.Off;
            }
            else
            {
                LockState = CheckState.On;
            }

            _pinionGroup.LoadData(data.ChamferParameters.Pinion);
            // The gear tab receives the whole ChamferParameters object, while the pinion tab gets
            // only its Pinion part.
            _gearGroup.LoadData(data.ChamferParameters);
        }

        internal void LoadDataFromControls(DialogData data)
        {
            data.ChamferParameters.Enabled = LockState == CheckState.Off;
            _pinionGroup.LoadDataFromControls(data.ChamferParameters.Pinion);
            // The flag is stored on the data before either tab writes the gear parameters.
            bool same = _gearGroup.SameAsPinionControl.CheckState == CheckState.Off;
            data.ChamferParameters.SameAsPinionGearParameters = same;
            // Exactly one tab writes ChamferParameters.Gear. When same is true, the pinion tab's
            // values go into both Pinion and Gear.
            if (same)
            {
                _pinionGroup.LoadDataFromControls(data.ChamferParameters.Gear);
            }
            else
            {
                _gearGroup.LoadDataFromControls(data.ChamferParameters.Gear);
            }
        }

        /// <summary>
        /// Only the gear tab is refreshed from intermediate data.
        /// </summary>
        internal void LoadFromIntermediate(DialogData data)
        {
            _gearGroup.LoadFromIntermediate(data);
        }

        internal void UpdateAvailability()
        {
            _pinionGroup.UpdateAvailability();
            _gearGroup.UpdateAvailability();
        }
    }
}
