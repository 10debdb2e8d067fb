/*
 * Extension helpers that load numbers and model parameters into a NumericInputControl. Parameter
 * overloads show a bound variable when there is one, and the plain value otherwise. Some overloads
 * suppress events themselves, while others rely on the caller to do so.
 */
using SelroLia.Dialogs;
using SelroLia.Model;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	static class NumericInputControlExtensions
	{
		/// <summary>
		/// Writes only while the lock is checked, meaning the field follows the standard, and drops
		/// any variable so the new number shows.
		/// </summary>
		public static void SetIfUnchecked(this NumericInputControl inputControl, double value)
		{
			using (inputControl.SuppressEvents())
			{
				if (inputControl.LockState == CheckState.Checked)
				{
					inputControl.Value = value;
					inputControl.Variable = null;
				}
			}
		}

		public static void Set(this NumericInputControl inputControl, double value)
		{
			using (inputControl.SuppressEvents())
			{
				inputControl.Value = value;
				inputControl.Variable = null;
			}
		}

		public static void Set(this NumericInputControl control, DoubleUnitParameter parameter)
		{
			control.Unit = parameter.Unit;
			// A bound variable takes precedence; the plain value is used only when no variable is
			// held.
			if (parameter?.VariableHolder?.Value != null)
			{
				control.Variable = parameter.VariableHolder.Value;
			}
			else
			{
				control.Value = parameter.Value;
			}
		}

		public static void Set(this NumericInputControl control, DoubleParameter inputVariable)
		{
			if (inputVariable?.VariableHolder?.Value != null)
			{
				control.Variable = inputVariable.VariableHolder.Value;
			}
			else
			{
				control.Value = inputVariable.Value;
			}
		}

		public static void Set(this NumericInputControl control, IntParameter inputVariable)
		{
			if (inputVariable?.VariableHolder?.Value != null)
			{
				control.Variable = inputVariable.VariableHolder.Value;
			}
			else
			{
				control.Value = inputVariable.Value;
			}
		}

		public static void Set(this NumericInputControl control, DoubleDefaultParameter parameterValue)
		{
			using (control.SuppressEvents())
			{
				// UseValue writes the number and unlocks the field. Otherwise the field is locked
				// and its value is left untouched.
				if (parameterValue.UseValue)
				{
					control.Value = parameterValue.Value;
					control.LockState = CheckState.Unchecked;
				}
				else
				{
					control.LockState = CheckState.Checked;
				}
			}
		}

		public static void SetDefault(this NumericInputControl control, double defaultValue)
		{
			using (control.SuppressEvents())
			{
				control.DefaultValue = defaultValue;
			}
		}
	}
}
