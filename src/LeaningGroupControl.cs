/*
 * A horizontal group for the tooth leaning angle: a numeric input plus a two-icon toolbar choosing
 * left or right direction. Edits to either control report an input change to the shared
 * IControlsData. LoadDialogDataFromControls writes both into DialogData, while LoadDialogData and
 * LoadData fill them back with events suppressed, so loading is not reported as an edit.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	internal class LeaningGroupControl: GroupControl
	{
		public NumericInputControl LeaningAngleControl
		{
			get;
			private set;
		}

		public EnumSelectControl<AngleType> LeaningAngleRadioButtons
		{
			get;
			private set;
		}

		public LeaningGroupControl(IControlsData controlsData)
		{
			Label = Resources.IDS_LeaningAngleItem;
			LabelPosition = LabelPosition.Left;
			Orientation = GroupControlOrientation.Horizontal;

			LeaningAngleControl = new NumericInputControl
			{
				AllowVariable = true,
				Unit = SelroLia.Model.Units.StandardUnits.Angle.Degree,
			};
			Children.Add(LeaningAngleControl);

			LeaningAngleRadioButtons = new EnumSelectControl<AngleType>
			{
				Mode = SelectControlMode.ToolBar,
			};
			LeaningAngleRadioButtons.AddIconItem(AngleType.Left, "TiltLeft", Resources.IDS_LeftLeaningAngleLabel);
			LeaningAngleRadioButtons.AddIconItem(AngleType.Right, "TiltRight", Resources.IDS_RightLeaningAngleLabel);
			LeaningAngleRadioButtons.SetupIconOnlyMode();
			// Left was added first and is already selected by AddIconItem, so this re-selects the
			// first entry.
			LeaningAngleRadioButtons.SelectedIndex = 0;
			Children.Add(LeaningAngleRadioButtons);

			LeaningAngleControl.ValueChanged += (s, e) => controlsData.TriggerInputChanged();
			LeaningAngleRadioButtons.SelectedItemChanged += (s, e) => controlsData.TriggerInputChanged();
		}

		/// <summary>
		/// Заполняет все значения из элементов управления в объект DialogData
		/// </summary>
		public void LoadDialogDataFromControls(DialogData data)
		{
			data.ToothLeaningAngle.SetValue(LeaningAngleControl);
			data.AngleType = LeaningAngleRadioButtons.SelectedEnum;
		}

		/// <summary>
		/// Заполняет все элементы управления по переданному объекту DialogData
		/// </summary>
		internal void LoadDialogData(DialogData data)
		{
			using (LeaningAngleControl.SuppressEvents())
			using (LeaningAngleRadioButtons.SuppressEvents())
			{
				// Set keeps a bound variable if the stored parameter has one; otherwise it writes
				// the plain number.
				LeaningAngleControl.Set(data.ToothLeaningAngle);
				LeaningAngleRadioButtons.SelectedEnum = data.AngleType;
			}
		}

		/// <summary>
		/// Заполняет все элементы управления для параметров зубчатого зачелпения шевронной передачи
		/// </summary>
		/// <param name="parameter">угол наклона в шевронной передачи</param>
		/// <param name="type">направление угла</param>
		internal void LoadData(double parameter, AngleType type)
		{
			// Takes a raw angle and direction for herringbone meshing, and clears any bound
			// variable through SetValue rather than Set.
			using (LeaningAngleControl.SuppressEvents())
			using (LeaningAngleRadioButtons.SuppressEvents())
			{
				LeaningAngleControl.SetValue(parameter);
				LeaningAngleRadioButtons.SelectedEnum = type;
			}
		}
	}
}
