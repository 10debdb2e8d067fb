/*
 * Base for nominal-parameter panels that spread read-only numeric outputs over up to three tabs:
 * common, worm and wheel. Subclasses add controls with AddNumeric, where the ColumnPosition picks
 * the group, then call FinishUiSetup to turn the non-empty groups into tabs. The Set overloads
 * write rounded values while events are suppressed.
 */
using System;
using System.Linq;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
    internal abstract class WormNominalTabbedControlsBase : IWormDialog
    {
        public abstract void UpdateData(WormDialogHandler dialogHandler);
        internal TabControl TabControl { get; }
        private GroupControl CommonTab { get; }
        private GroupControl WormTab { get; }
        private GroupControl WheelTab { get; }
        protected WormNominalTabbedControlsBase()
        {
            TabControl = new TabControl();
            CommonTab = new GroupControl
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Nominal_Common
            };
            WormTab = new GroupControl
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Worm
            };
            WheelTab = new GroupControl
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Wheel
            };
        }

        public BaseControl GetParent() => TabControl;

        /// <summary>
        /// Adds only groups that have children, in Common, Worm, Wheel order. It has to run after
        /// all AddNumeric calls, because a group that is empty at this point gets no tab.
        /// </summary>
        protected void FinishUiSetup()
        {
            if (CommonTab.Children.Any())
            {
                TabControl.Tabs.Add(new Tab()
                {
                    Control = CommonTab
                });
            }

            if (WormTab.Children.Any())
            {
                TabControl.Tabs.Add(new Tab()
                {
                    Control = WormTab
                });
            }

            if (WheelTab.Children.Any())
            {
                TabControl.Tabs.Add(new Tab()
                {
                    Control = WheelTab
                });
            }
        }

        /// <summary>
        /// Rounds to three decimals before writing, so 2.71828 becomes 2.718, and sets validity
        /// from the control's own range check, all while the control's events are suppressed.
        /// </summary>
        protected void Set(NumericInputControl control, double defaultValue, Unit unit)
        {
            using (control.SuppressEvents())
            {
                control.SetValue(Math.Round(defaultValue, 3), null, unit);
                control.IsValid = control.IsValueInRange;
            }
        }

        /// <summary>
        /// The parameter's range check replaces the validity set by the overload above.
        /// </summary>
        protected void Set(NumericInputControl control, StandardizedParameter parameter)
        {
            Set(control, parameter.Value, control.Unit);
            control.IsValid = parameter.IsInRange();
        }

        protected NumericInputControl AddNumeric(Constants.ParameterNameInfo info,
                                                 ColumnPosition position = ColumnPosition.BothColumns,
                                                 string customUnits = "")
        {
            // The label is the symbol alone, or the symbol followed by the units: symbol d with
            // units mm gives "d, mm".
            var label = string.IsNullOrEmpty(customUnits)
                ? info.Symbol
                : $"{info.Symbol}, {customUnits}";
            GroupControl groupControl;

            // BothColumns goes to the common tab, First to the worm tab and Second to the wheel
            // tab; any other value throws ArgumentOutOfRangeException.
            switch (position)
            {
                case ColumnPosition.BothColumns:
                    groupControl = CommonTab;
                    break;
                case ColumnPosition.First:
                    groupControl = WormTab;
                    break;
                case ColumnPosition.Second:
                    groupControl = WheelTab;
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(position), position, null);
            }
            
            var control = groupControl.Add(new NumericInputControl
            {
                Label = label,
                HintText = info.Name,
                IsReadOnly = true
            });
            // A default of 0 is set only when the info carries a unit, and then it is in that
            // unit.
            if (info.Unit != null)
            {
                control.SetDefault(0.0, info.Unit);
            }
            return control;
        }

        /// <summary>
        /// Uses the control's current unit, so a control added with a unit keeps that unit.
        /// </summary>
        protected void Set(NumericInputControl control, double defaultValue)
        {
            Set(control, defaultValue, control.Unit);
        }
    }
}
