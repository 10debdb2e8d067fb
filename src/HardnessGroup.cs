/*
 * Pairs a numeric hardness value with a hardness-unit selector, stacked vertically with the label
 * on the left.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    internal class HardnessGroup: GroupControl
    {
        public NumericInputControl NumericControl { get; private set; }
        public TypeHardnessSelectControl SelectControl { get; private set; }

        public HardnessGroup()
        {
            LabelPosition = LabelPosition.Left;
            Orientation = GroupControlOrientation.Vertical;

            NumericControl = this.Add(new NumericInputControl());
            SelectControl = this.Add(new TypeHardnessSelectControl());
        }

        /// <summary>
        /// Both controls are filled with events suppressed so loading does not look like user
        /// edits. The parameter is converted to double before it is displayed.
        /// </summary>
        internal void LoadData(DoubleParameter parameter, TypeHardnessUnit units)
        {
            using (NumericControl.SuppressEvents())
            using (SelectControl.SuppressEvents())
            {
                NumericControl.Value = (double)parameter;
                SelectControl.SelectedEnum = units;
            }
        }

        internal TypeHardnessUnit GetSelectedUnits()
        {
            return SelectControl.SelectedEnum;
        }
    }
}
