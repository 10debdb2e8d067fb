/*
 * Builds the dialog controls for a GOST-based gear accuracy analysis and moves values between them
 * and the dialog data. A toggle chooses between one overall accuracy grade and three separate
 * grades. The group also has pickers for pairing type, center distance accuracy class and backlash
 * tolerance type, plus a button to view results. LoadData fills the controls from DialogData with
 * events suppressed, LoadDataFromControls writes them back, UpdateAvailability shows the grade
 * selectors that match the toggle, and LoadFromIntermediate copies computed results into pickers
 * that are still locked. The file also holds small enum pickers, a numeric input with a micrometre
 * unit and a lock, a standard picker, and a check that asks before building gears with many teeth.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	internal class GostPrecisionAnalysisControls : GroupControl
	{
		/// <summary>
		/// Shared dialog callback object. Every change handler in this group forwards to it, so the
		/// dialog re-reads its inputs or refreshes which controls are available.
		/// </summary>
		private readonly IControlsData _controlsData;

		public AccuracyPrecisionSelectControl AccuracyGradeSelectControl { get; private set; }

		public AccuracyPrecisionSelectControl KinematicsPrecisionSelectControl { get; private set; }

		public AccuracyPrecisionSelectControl SmoothOperationPrecisionSelectControl { get; private set; }

		public AccuracyPrecisionSelectControl ContactPrecisionSelectControl { get; private set; }


		public GostPairingTypeSelectControl PairingTypeSelectControl { get; private set; }

		public GostCenterDistanceAccuracySelectControl GostCenterDistanceAccuracy { get; private set; }

		public Gost1643BacklashAccuracySelectControl BacklashAccuracyTypeGost1643 { get; private set; }

		public ButtonControl ViewResults { get; private set; }

		/// <summary>
		/// When checked, the three separate grade selectors replace the single grade selector. See
		/// UpdateAvailability.
		/// </summary>
		public ToggleControl SeparateGradeToggle { get; private set; }


		public GostPrecisionAnalysisControls(IControlsData controlsData)
		{
			_controlsData = controlsData;
			SeparateGradeToggle = this.Add(new ToggleControl { Text = Resources.IDS_AccuracyAnalysis_MultipleGradeInput });
			// An empty label makes AddPrecisionSelectControl fall back to the generic accuracy
			// grade text.
			AccuracyGradeSelectControl = AddPrecisionSelectControl("");
			KinematicsPrecisionSelectControl = AddPrecisionSelectControl(Resources.IDS_AccuracyAnalysis_Kinematic);
			SmoothOperationPrecisionSelectControl = AddPrecisionSelectControl(Resources.IDS_AccuracyAnalysis_SmoothOperation);
			ContactPrecisionSelectControl = AddPrecisionSelectControl(Resources.IDS_AccuracyAnalysis_Contact);

				
			PairingTypeSelectControl = this.Add(new GostPairingTypeSelectControl());
			GostCenterDistanceAccuracy = this.Add(new GostCenterDistanceAccuracySelectControl());
			// Locked (Checked) means the picker follows computed results in LoadFromIntermediate.
			// Unlocked means the user's own choice, which is saved with its Custom flag set to
			// true.
			GostCenterDistanceAccuracy.LockMode = ToolVisibility.All;
			GostCenterDistanceAccuracy.LockBehavior = ControlLockBehavior.Custom;

			BacklashAccuracyTypeGost1643 = this.Add(new Gost1643BacklashAccuracySelectControl());
			BacklashAccuracyTypeGost1643.LockMode = ToolVisibility.All;
			BacklashAccuracyTypeGost1643.LockBehavior = ControlLockBehavior.Custom;

			ViewResults = new ButtonControl { Text = Resources.IDS_StartStanardizedAnalysis };
			this.Add(SelroLiaUtils.GetCompactHorizontalGridControl(ViewResults)).HorizontalAlignment = HorizontalAlignment.Left;

			// The pairing picker and all four grade selectors share OnSelectedItemChanged, so any
			// of their selection changes raises an input change.
			PairingTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
			// Toggling either lock only refreshes availability and does not raise an input change.
			GostCenterDistanceAccuracy.LockedChanged += OnLockedChanged;
			BacklashAccuracyTypeGost1643.LockedChanged += OnLockedChanged;

			// Switching grade mode changes both the stored data and which selectors are visible,
			// so both calls are needed.
			SeparateGradeToggle.CheckedChanged += (sender, args) =>
			{
				_controlsData.TriggerInputChanged();
				_controlsData.UpdateAvailability();
			};
		}

		private void OnLockedChanged(object sender, LockedChangedEventArgs e)
		{
			_controlsData.UpdateAvailability();
		}

		private AccuracyPrecisionSelectControl AddPrecisionSelectControl(string controlLabel = "")
		{
			if (controlLabel == "")
				controlLabel = Resources.IDS_AccuracyGrade;
			// Every grade selector gets its items from the same GOST grade list on the shared
			// StandardValuesLoader instance.
			var control = new AccuracyPrecisionSelectControl(StandardValuesLoader.Instance.GostAccuracyGradePrecision) { Label = controlLabel };
			control.SelectedItemChanged += OnSelectedItemChanged;
			return this.Add(control);
		}

		private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			_controlsData.TriggerInputChanged();
		}

		internal void LoadData(DialogData data)
		{
			// Events are suppressed on each control being set, so loading data does not fire the
			// handlers that call TriggerInputChanged or UpdateAvailability.
			using (AccuracyGradeSelectControl.SuppressEvents())
			using (SeparateGradeToggle.SuppressEvents())
			using (KinematicsPrecisionSelectControl.SuppressEvents())
			using (SmoothOperationPrecisionSelectControl.SuppressEvents())
			using (ContactPrecisionSelectControl.SuppressEvents())
			using (PairingTypeSelectControl.SuppressEvents())
			using (GostCenterDistanceAccuracy.SuppressEvents())
			using (BacklashAccuracyTypeGost1643.SuppressEvents())
			{
				// The single grade is stored on AccuracyAnalysisParameters itself, while the
				// separate grades live on its Gost sub-object.
				AccuracyGradeSelectControl.Current = data.AccuracyAnalysisParameters.GostAccuracyGrade;
				var analysisParameters = data.AccuracyAnalysisParameters.Gost;

				SeparateGradeToggle.IsChecked = analysisParameters.DifferentAccuracyGrade;
				KinematicsPrecisionSelectControl.Current = analysisParameters.KinematicsAccuracyGrade;
				SmoothOperationPrecisionSelectControl.Current = analysisParameters.SmoothOperationAccuracyGrade;
				ContactPrecisionSelectControl.Current = analysisParameters.ContactAccuracyGrade;

				PairingTypeSelectControl.SelectedEnum = analysisParameters.PairingsType;
				GostCenterDistanceAccuracy.SelectedEnum = analysisParameters.CenterDistanceAccuracyClass;
				// The lock state is the inverse of the stored Custom flag. Custom true gives
				// Unchecked, which keeps the user's value. Custom false gives Checked, which
				// follows results.
				GostCenterDistanceAccuracy.LockState = analysisParameters.CustomCenterDistanceAccuracyClass ? CheckState.Unchecked : CheckState.Checked;

				BacklashAccuracyTypeGost1643.SelectedEnum = analysisParameters.BacklashAccuracyTypeGost1643;
				BacklashAccuracyTypeGost1643.LockState = analysisParameters.CustomBacklashAccuracyTypeGost1643 ? CheckState.Unchecked : CheckState.Checked;
			}
		}

		internal void LoadDataFromControls(DialogData data)
		{
			// An empty selector is saved as grade 6. For example, with no current item the stored
			// grade is 6, not null.
			data.AccuracyAnalysisParameters.GostAccuracyGrade = AccuracyGradeSelectControl.Current ?? 6;
			var analysisParameters = data.AccuracyAnalysisParameters.Gost;

			// Comparing with true maps a null (indeterminate) toggle state to false.
			analysisParameters.DifferentAccuracyGrade = SeparateGradeToggle.IsChecked == true;
			analysisParameters.KinematicsAccuracyGrade = KinematicsPrecisionSelectControl.Current ?? 6;
			analysisParameters.SmoothOperationAccuracyGrade = SmoothOperationPrecisionSelectControl.Current ?? 6;
			analysisParameters.ContactAccuracyGrade = ContactPrecisionSelectControl.Current ?? 6;

			analysisParameters.PairingsType = PairingTypeSelectControl.SelectedEnum;
			analysisParameters.CenterDistanceAccuracyClass = GostCenterDistanceAccuracy.SelectedEnum;
			// Mirrors LoadData: an Unchecked lock is saved as a custom choice.
			analysisParameters.CustomCenterDistanceAccuracyClass = GostCenterDistanceAccuracy.LockState == CheckState.Unchecked;

			analysisParameters.BacklashAccuracyTypeGost1643 = BacklashAccuracyTypeGost1643.SelectedEnum;
			analysisParameters.CustomBacklashAccuracyTypeGost1643 = BacklashAccuracyTypeGost1643.LockState == CheckState.Unchecked;
		}

		internal void UpdateAvailability()
		{
			bool typeSeparateGradeIsChecked = (SeparateGradeToggle.IsChecked == true);

			// Exactly one set of selectors is visible. Unchecked shows only the single grade
			// selector, and checked shows only the three separate ones.
			AccuracyGradeSelectControl.IsVisible = !typeSeparateGradeIsChecked;
			KinematicsPrecisionSelectControl.IsVisible = typeSeparateGradeIsChecked;
			SmoothOperationPrecisionSelectControl.IsVisible = typeSeparateGradeIsChecked;
			ContactPrecisionSelectControl.IsVisible = typeSeparateGradeIsChecked;
		}


		/// <summary>
		/// Only pickers whose lock is Checked take values from the analysis results. A null Gost
		/// result leaves both pickers unchanged.
		/// </summary>
		internal void LoadFromIntermediate(GearData gearData, DialogData data)
		{
			var analysisDataGost = gearData.AccuracyAnalysisResults.Gost;
			if (analysisDataGost != null)
			{
				if (GostCenterDistanceAccuracy.LockState == CheckState.Checked)
					GostCenterDistanceAccuracy.SelectedEnum = analysisDataGost.CenterDistanceAccuracyClassGost1643;

				if (BacklashAccuracyTypeGost1643.LockState == CheckState.Checked)
					BacklashAccuracyTypeGost1643.SelectedEnum = analysisDataGost.BacklashAccuracyTypeGost1643;
			}
		}
	}

	internal class GostPairingTypeSelectControl : EnumSelectControl<PairingsTypeGost1643>
	{
		/// <summary>
		/// Each item shows the enum member name from ToString.
		/// </summary>
		public GostPairingTypeSelectControl() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_PairingType;
		}
	}

	internal class GostCenterDistanceAccuracySelectControl : EnumSelectControl<CenterDistanceAccuracyClassGost1643>
	{
		public GostCenterDistanceAccuracySelectControl() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_ErrorClass;
		}
	}

	internal class Gost1643BacklashAccuracySelectControl : EnumSelectControl<BacklashAccuracyTypeGost1643>
	{
		public Gost1643BacklashAccuracySelectControl() : base(it => it.ToString())
		{
			Label = Resources.IDS_AccuracyAnalysis_BacklashToleranceType;
		}
	}

	/// <summary>
	/// Horizontal group of a numeric input and a micrometre unit text, with the label on the right.
	/// Its lock decides whether a user-typed value is used: Unchecked means use the value, Checked
	/// means use the default.
	/// </summary>
	internal class NumericWithLabelGroup : GroupControl
	{
		public NumericInputControl NumericInput { get; private set; }
		public StaticTextControl StaticText { get; private set; }

		/// <summary>
		/// The single-argument form passes an empty hint.
		/// </summary>
		public NumericWithLabelGroup(string label) : this(label, "") { }

		public NumericWithLabelGroup(string symbol, string hint)
		{
			NumericInput = this.Add(new NumericInputControl());
			StaticText = this.Add(new StaticTextControl { Text = Resources.IDS_MicrometerSymbol });

			Label = symbol;
			HintText = hint;
			LabelPosition = LabelPosition.Right;

			Orientation = GroupControlOrientation.Horizontal;
			LockMode = ToolVisibility.All;
			LockState = CheckState.Unchecked;
			LockBehavior = ControlLockBehavior.Custom;

			// When the lock is released, the input is cleared without raising its own events.
			Unlocked += (sender, args) =>
			{
				using (NumericInput.SuppressEvents())
				{
					NumericInput.ClearValue();
				}
			};
		}

		internal void LoadData(DoubleDefaultParameter inputParameter)
		{
			using (SuppressEvents())
			{
				// UseValue true loads the stored number with the lock released. False locks the
				// group and clears the input, leaving the default from LoadFromIntermediate in
				// effect.
				if (inputParameter.UseValue)
				{
					LockState = CheckState.Unchecked;
					NumericInput.Value = inputParameter.Value;
				}
				else
				{
					LockState = CheckState.Checked;
					NumericInput.ClearValue();
				}
			}
		}

		internal void LoadDataFromControls(DoubleDefaultParameter inputParameter)
		{
			inputParameter.UseValue = LockState == CheckState.Unchecked;
			// The value is written whatever the lock state is. UseValue tells readers whether to
			// honour it.
			inputParameter.Value = NumericInput.Value;
		}

		internal void LoadFromIntermediate(double value)
		{
			using (NumericInput.SuppressEvents())
			{
				// Only the default is set, and with events suppressed, so refreshing from results
				// does not raise input events.
				NumericInput.SetDefault(value);
			}
		}
	}

	internal class PrecisionStandardControl : EnumSelectControl<PrecisionAnalysisStandard>
	{
		/// <summary>
		/// Each item shows the text from GetDescription rather than the member name.
		/// </summary>
		public PrecisionStandardControl() : base(it => it.GetDescription())
		{
			Label = Resources.IDS_StandardGridCtrlLbl;
		}
	}

	internal class LongBuildGearChecker
	{
		/// <summary>
		/// Returns true without asking when neither gear is long to build. Otherwise it returns the
		/// user's answer to the question, so with 30 and 101 teeth the user is asked.
		/// </summary>
		internal static bool Check(GearPair pair) => !LongToBuild(pair) || AlertUtils.ShowQuestion(Resources.IDS_GearLongBuildMessage);

		/// <summary>
		/// The comparison is strictly greater than 100 after the int cast, so exactly 100 teeth
		/// does not count as long.
		/// </summary>
		private static bool LongToBuild(GearPair pair) => (int)pair.Parameters.PinionTeethNumber > 100 || (int)pair.Parameters.GearTeethNumber > 100;
	}
}
