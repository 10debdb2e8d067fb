/*
 * Helpers that add a child control to a group and return it, so the creation and the field
 * assignment happen in one expression.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
	public static class GroupControlExtentions
	{
		public static T Add<T>(this GroupControl group, T control) where T : BaseControl
		{
			group.Children.Add(control);
			return control;
		}

		public static NumericInputControl AddLockNumericControl(this GroupControl group, string label)
		{
			NumericInputControl control = new NumericInputControl
			{
				Label = label,
				LockBehavior = ControlLockBehavior.ClearValue,
				LockMode = ToolVisibility.OnlyMenu,
			};
			// Unlocking clears the value with events suppressed, so the clear raises no change
			// notification.
			control.Unlocked += (object sender, BaseEventArgs args) =>
			{
				using (control.SuppressEvents())
				{
					control.ClearValue();
				}
			};
			group.Children.Add(control);
			return control;
		}
	}
}
