/*
 * Controls for one chamfer side: a chamfer type selector plus first offset, second offset and
 * angle inputs. LoadData fills the controls from ChamferToothParameters without raising events,
 * and LoadDataFromControls writes all four values back. UpdateAvailability switches between the
 * angular layout (length plus angle) and the two-length layout. Each edit is reported to the
 * shared IControlsData; a type change first asks it to update availability.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class ChamferLeftSideGroup : GroupControl
    {
        private readonly IControlsData _controlsData;

        public ChamferTypeSelectControl TypeControl { get; private set; }
        public NumericInputControl FirstOffset { get; private set; }
        public NumericInputControl SecondOffset { get; private set; }
        public NumericInputControl Angle { get; private set; }

        public ChamferLeftSideGroup(IControlsData controlsData) : base()
        {
            _controlsData = controlsData;

            Label = Resources.IDS_Chamfer_Left;

            //Chamfer_Left
            TypeControl = this.Add(new ChamferTypeSelectControl());

            FirstOffset = this.Add(new NumericInputControl { Label = Resources.IDS_ChamferLength, AllowVariable = true });
            // The second offset starts hidden; UpdateAvailability shows it only for non-angular
            // chamfer types.
            SecondOffset = this.Add(new NumericInputControl { IsVisible = false, Label = Resources.IDS_ChamferOffsetSecond, AllowVariable = true });
            // The angle input accepts values from 10 to 80.
            Angle = this.Add(new NumericInputControl
            {
                Label = Resources.IDS_Angle,
                Range = new Range(10, 80),
                AllowVariable = true
            });

            FirstOffset.ChangesApplied += OnChangedApplied;
            SecondOffset.ChangesApplied += OnChangedApplied;
            Angle.ChangesApplied += OnChangedApplied;
            // Availability is updated before the input-changed notification, so the visible inputs
            // already match the new type when listeners react.
            TypeControl.SelectedItemChanged += (s, e) =>
            {
                _controlsData.UpdateAvailability();
                _controlsData.TriggerInputChanged(null);
            };
        }
        private void OnChangedApplied(object sender, BaseEventArgs e) => _controlsData.TriggerInputChanged(null);

        public void LoadData(ChamferToothParameters parameters)
        {
            // Suppressing events keeps these four programmatic assignments from each raising
            // TriggerInputChanged.
            using (TypeControl.SuppressEvents())
            using (FirstOffset.SuppressEvents())
            using (SecondOffset.SuppressEvents())
            using (Angle.SuppressEvents())
            {
                TypeControl.SelectedEnum = parameters.ChamferType;
                FirstOffset.Set(parameters.FirstOffset);
                SecondOffset.Set(parameters.SecondOffset);
                Angle.Set(parameters.Angle);
            }
        }

        /// <summary>
        /// Copies all four controls whether or not they are visible, so a hidden input still saves
        /// its last value.
        /// </summary>
        internal void LoadDataFromControls(ChamferToothParameters parameters)
        {
            parameters.ChamferType = TypeControl.SelectedEnum;
            parameters.FirstOffset.SetValue(FirstOffset);
            parameters.SecondOffset.SetValue(SecondOffset);
            parameters.Angle.SetValue(Angle);
        }

        internal virtual void UpdateAvailability()
        {
            // Only Angular shows length plus angle; any other chamfer type shows two lengths and
            // relabels the first offset.
            if (TypeControl.SelectedEnum == TypeGearsChamers.Angular)
            {//Длина + Угол
                Angle.IsVisible = true;
                SecondOffset.IsVisible = false;
                FirstOffset.Label = Resources.IDS_ChamferLength;
            }
            else
            {//Длина 1 + Длина 2
                Angle.IsVisible = false;
                SecondOffset.IsVisible = true;
                FirstOffset.Label = Resources.IDS_ChamferOffsetFirst;
            }
        }

        /// <summary>
        /// Enables or disables all four inputs together; visibility is left unchanged.
        /// </summary>
        internal void SetEnabled(bool isEnabled)
        {
            TypeControl.IsEnabled = isEnabled;
            FirstOffset.IsEnabled = isEnabled;
            SecondOffset.IsEnabled = isEnabled;
            Angle.IsEnabled = isEnabled;
        }
    }
}
