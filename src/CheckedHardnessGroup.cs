/*
 * Adds lock handling to a hardness input made of a numeric field and a unit selector. The
 * constructor starts the field checked and wires its events. Set loads a stored parameter and
 * default units. The Locked and Unlocked handlers then keep the selector's enabled state, and on
 * unlock the value and units, in step with the lock.
 */
using System;
using SelroLia.Dialogs;
using System.Diagnostics.CodeAnalysis;


namespace SelroLia.Gears.Plugin
{
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
    internal class CheckedHardnessGroup : HardnessGroup
    {
        /// <summary>
        /// Raised with this group as sender on each numeric ValueChanged, and once more after an
        /// unlock reset.
        /// </summary>
        public event EventHandler OnInputChanged;
        /// <summary>
        /// Units restored on unlock; until Set first runs this holds the enum's default value.
        /// </summary>
        private TypeHardnessUnit _defaultUnits;

        public CheckedHardnessGroup()
        {
            NumericControl.MinWidth = 80;
            NumericControl.LockMode = ToolVisibility.Enabled;
            NumericControl.LockBehavior = ControlLockBehavior.Enabled;
            NumericControl.LockState = CheckState.Checked;

            NumericControl.ValueChanged += (sender, args) => { OnInputChanged?.Invoke(this, EventArgs.Empty); };
            NumericControl.Unlocked += OnControlUnlocked;
            NumericControl.Locked += OnControlLocked;
        }

        private void OnControlLocked(object sender, BaseEventArgs e)
        {
            SelectControl.IsEnabled = true;
        }

        private void OnControlUnlocked(object sender, BaseEventArgs e)
        {
            using (NumericControl.SuppressEvents())
            using (SelectControl.SuppressEvents())
            {
                // Unlock discards the entered value, restores the default units and disables the
                // selector inside the suppression scopes, then raises a single notification once
                // they close.
                NumericControl.ClearValue();
                SelectControl.SelectedEnum = _defaultUnits;
                SelectControl.IsEnabled = false;
            }

            OnInputChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void Set(DoubleDefaultParameter parameter, TypeHardnessUnit units, double defaultValue, TypeHardnessUnit defaultUnits)
        {
            NumericInputControl numeric = NumericControl;

            using (numeric.SuppressEvents())
            using (SelectControl.SuppressEvents())
            {
                numeric.SetDefaultValue(Math.Round(defaultValue, 3));
                _defaultUnits = defaultUnits;

                if (parameter.UseValue)
                {
                    // Skipped while the field has focus, so text being edited is not replaced.
                    if (!numeric.IsFocused)
                        numeric.SetValue(parameter.Value);

                    numeric.LockState = CheckState.Unchecked;
                    SelectControl.SelectedEnum = units;
                    SelectControl.IsEnabled = true;
                }
                else
                {
                    SelectControl.SelectedEnum = defaultUnits;
                    SelectControl.IsEnabled = false;
                }
            }
        }
    }
}
