/*
 * Extension methods that copy a NumericInputControl's value, link and, where the parameter type
 * has one, unit into a parameter; the lock-aware overloads set UseValue true only when the
 * control's lock is unchecked.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    static class InputParameterExtentions
    {
        public static void SetValue(this DoubleParameter inputParameter, NumericInputControl control)
        {
            inputParameter.Set(control.Value, control.Variable);
        }

        public static void SetValue(this DoubleUnitParameter inputParameter, NumericInputControl control)
        {
            inputParameter.Set(control.Value, control.Variable, control.Unit);
        }

        public static void SetValue(this DoubleDefaultParameter inputParameter, NumericInputControl control)
        {
            inputParameter.UseValue = control.LockState == CheckState.Unchecked;
            inputParameter.Value = control.Value;
        }

        public static void SetValue(this DoubleDefaultUnitParameter inputParameter, NumericInputControl control)
        {
            var useValue = control.LockState == CheckState.Unchecked;
            inputParameter.UseValue = useValue;
            inputParameter.Set(control.Value, control.Variable, control.Unit);
        }

        public static void SetValue(this IntParameter inputParameter, NumericInputControl control)
        {
            // Math.Round sends halves to the even neighbour, so a control value of 2.5 becomes 2
            // and 3.5 becomes 4.
            inputParameter.Set((int)System.Math.Round(control.Value), control.Variable);
        }
    }
}
