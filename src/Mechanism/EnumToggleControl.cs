/*
 * Check box that presents a two-valued enum: the constructor fixes the enum value for unchecked
 * and the one for checked, and SelectedEnum converts between CheckState and those two values.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Mechanism
{
    internal class EnumToggleControl<T> : ToggleControl where T : System.Enum
    {
        private T uncheckedValue;
        private T checkedValue;

        public T SelectedEnum
        {
            get
            {
                // Only Checked yields the checked value; every other state, including an
                // indeterminate one, reads as the unchecked value.
                if (CheckState == CheckState.Checked)
                    return this.checkedValue;

                return this.uncheckedValue;
            }
            set
            {
                // Any value other than the checked one clears the box, including one outside the
                // pair, so reading back gives the unchecked value.
                if (value.Equals(checkedValue))
                    this.CheckState = CheckState.Checked;
                else
                    this.CheckState = CheckState.Unchecked;
            }
        }

        public EnumToggleControl(T falseItem, T trueItem)
        {
            this.uncheckedValue = falseItem;
            this.checkedValue = trueItem;
        }
    }
}
