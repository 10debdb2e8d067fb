/*
 * Funnels change notifications from many dialog controls into the single InputChanged event. Each
 * SubscribeToChanges overload attaches a handler to one control's own event, and that handler
 * re-raises InputChanged with the originating control as sender. Numeric inputs also forward lock
 * toggles, but only when their LockMode is ToolVisibility.Common. SubscribeToLockChanges forwards
 * lock toggles from any BaseControl without that check. Listeners therefore need only InputChanged
 * to react to any subscribed control.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Interface.Bevel;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class DialogEvents : IControlsData
    {
        /// <summary>
        /// The sender is the control that changed. Args are EventArgs.Empty, except for
        /// object-select, toggle and generic lock events, whose own args are passed through.
        /// </summary>
        public event EventHandler InputChanged;

        public void UpdateAvailability()
        {
        }

        /// <summary>
        /// Raises InputChanged directly. Sender defaults to null, and the null-conditional call
        /// does nothing when there are no listeners.
        /// </summary>
        public void TriggerInputChanged(object sender = null)
        {
            InputChanged?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Subscribing the same control twice attaches the handler twice, so each later change
        /// raises InputChanged twice.
        /// </summary>
        public void SubscribeToChanges(SelectControl selectControl)
        {
            selectControl.SelectedItemChanged += OnSelectedItemChanged;
        }

        public void SubscribeToChanges(MaterialControl materialControl)
        {
            materialControl.MaterialSelected += OnMaterialSelected;
        }

        public void SubscribeToChanges(ButtonControl buttonControl)
        {
            buttonControl.Clicked += OnButtonControlClicked;
        }

        public void SubscribeToChanges(NumericInputControl numericInputControl)
        {
            numericInputControl.ChangesApplied += OnNumericInputControlChangesApplied;
            // For any other LockMode, only applied value changes reach InputChanged; lock toggles
            // are not forwarded.
            if(numericInputControl.LockMode == ToolVisibility.Common)
                numericInputControl.LockedChanged += OnNumericLockedChanged;
        }

        private void OnNumericLockedChanged(object sender, LockedChangedEventArgs e)
        {
            InputChanged?.Invoke(sender, EventArgs.Empty);
        }

        private void OnButtonControlClicked(object sender, BaseEventArgs e) => InputChanged?.Invoke(sender, EventArgs.Empty);

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e) => InputChanged?.Invoke(sender, EventArgs.Empty);

        private void OnNumericInputControlChangesApplied(object sender, BaseEventArgs e) => InputChanged?.Invoke(sender, EventArgs.Empty);

        private void OnMaterialSelected(object sender, EventArgs e) => InputChanged?.Invoke(sender, EventArgs.Empty);

        public void SubscribeToChanges(SliderControl slider)
        {
            slider.ValueChanged += OnSliderValueChanged;
        }

        private void OnSliderValueChanged(object sender, SliderControlValueChangedEventArgs e) => InputChanged?.Invoke(sender, EventArgs.Empty);

        public void SubscribeToChanges(ObjectSelectControl control)
        {
            // Unlike the named-handler overloads, this lambda passes the control's own args
            // through instead of EventArgs.Empty.
            control.StateUpdated += (sender, args) =>
            {
                InputChanged?.Invoke(sender, args);
            };
        }

        public void SubscribeToChanges(ToggleControl toggleControl)
        {
            toggleControl.CheckedChanged += (sender, args) =>
            {
                InputChanged?.Invoke(sender, args);
            };
        }

        /// <summary>
        /// Skips the ToolVisibility.Common check used for numeric inputs, so lock toggles on any
        /// control passed here are forwarded.
        /// </summary>
        internal void SubscribeToLockChanges(BaseControl control)
        {
            control.LockedChanged += (sender, args) =>
            {
                InputChanged?.Invoke(sender, args);
            };
        }
    }
}
