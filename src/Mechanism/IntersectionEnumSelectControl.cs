/*
 * Combo box with the label on the left offering two intersection options, considering or ignoring
 * intersections, and starting on Control, which considers them.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Mechanism
{
    internal class IntersectionEnumSelectControl : EnumSelectControl<ControlIntersectionParamer>
    {
        public IntersectionEnumSelectControl()
        {
            this.Label = Resources.IDS_Intersections;
            this.LabelPosition = LabelPosition.Left;
            this.Mode = SelectControlMode.ComboBox;

            this.AddItem(ControlIntersectionParamer.Control, Resources.IDS_ConsiderIntersections);
            this.AddItem(ControlIntersectionParamer.NonControl, Resources.IDS_IgnoreIntersections);

            this.SelectedEnum = ControlIntersectionParamer.Control;
        }
    }
}
