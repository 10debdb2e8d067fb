/*
 * Builds and owns the controls used to edit a three-pinion chain mechanism, and moves values
 * between those controls and a ThreePinionChain's Parameters, binding object and binding
 * coordinate system. The constructor creates five control groups in a fixed order, because later
 * groups are built from controls made by earlier ones. SetupModalDialog or SetupPropertiesWindow
 * then place these same control instances into a grid dialog or into a stack of captioned forms.
 * LoadData fills the controls from the model and ends with UpdateAvailability, which shows or
 * hides inputs by chain type and depth mode; SaveFromControls writes the values back. Edits to the
 * leaning angle inputs are reported through InputChanged.
 */
using System;
using SelroLia.Command;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Groups the chain's inputs into geometric, main, contour, binding and chamfer sections, and
	/// implements both the model load/save contract and the dialog/properties layout contract.
	/// </summary>
	internal class ThreePinionChainControls : IPropertiesData<ThreePinionChain>, IControlsData
	{
		/// <summary>
		/// Kept only so BuildContourInput can pass it to ContourInputGroupControl; nothing else in
		/// this class reads it.
		/// </summary>
		private StandardValuesLoader standardValuesLoader;
		/// <summary>
		/// Private, unlike the other frames, but UpdateAvailability still shows or hides it by
		/// chain type, so it must be created before that method runs.
		/// </summary>
		private global::SelroLia.Dialogs.FrameControl RatioGroup;

		/// <summary>
		/// Every control property below is assigned once, inside one of the Build methods called by
		/// the constructor, so all of them are set by the time a caller can reach them.
		/// </summary>
		public GroupControl GeometricalParametersGroup { get; private set; }

		public ContourStandardSelectControl ContourStandardSelectControl { get; private set; }

		public ModuleStandardSelectControl ModuleStandardSelectControl { get; private set; }

		public GeometricCalcStandardSelectControl GeometricCalcStandardSelectControl { get; private set; }

		public DepthForEachObjectToggleControl DepthForEachObjectToggleControl { get; private set; }

		public NumericInputControl WorkingDepthControl { get; private set; }

		public NumericInputControl GeneralRatioControl { get; private set; }

		public NumericInputControl FirstRatioControl { get; private set; }

		public NumericInputControl SecondRatioControl { get; private set; }

		public ThreeTypeChainModelSelectControl ThreeTypeChainModelSelectControl { get; private set; }

		public IncludeNonToleranceToggleControl IncludeNonToleranceToggleControl { get; private set; }

		public NumericInputControl FirstCenterDistanceControl { get; private set; }

		public NumericInputControl SecondCenterDistanceControl { get; private set; }

		public NumericInputControl SecondShaftSkewAngleControl { get; private set; }

		public NumericInputControl FirstGearTeethNumberControl { get; private set; }

		public NumericInputControl SecondTeethNumberControl { get; private set; }

		public NumericInputControl PinionTeethNumberControl { get; private set; }

		public NumericInputControl PinionOffset { get; private set; }

		public NumericInputControl FirstGearOffset { get; private set; }

		public NumericInputControl SecondGearOffset { get; private set; }

		public NumericInputControl WorkingPinionDepth { get; private set; }

		public NumericInputControl WorkingFirstGearDepth { get; private set; }

		public NumericInputControl WorkingSecondGearDepth { get; private set; }

		public LeaningGroupControl LeaningGroupControl { get; private set; }

		public NumericInputControl ToleranceGeneralRatio { get; private set; }

		public ModuleGroup ModuleGroup { get; private set; }

		public IntersectionEnumSelectControl IntersectionEnumSelectControl { get; private set; }

		public ContourInputGroupControl ContourInputGroupControl { get; private set; }

		public GroupControl MainParametersGroup { get; private set; }

		public NumericInputControl LimitGeneralOverlopCoefficient { get; private set; }

		public GroupControl BindingGroup { get; private set; }

		public BindingSelectControl BindingSelectControl { get; private set; }

		public CenterGearByDepthControl CenterGearByDepthControl { get; private set; }

		public SingleChamferToothGroup ChamferGroup { get; private set; }

		/// <summary>
		/// The four frames below are wrappers that UpdateAvailability toggles as a whole, alongside
		/// the individual inputs they contain.
		/// </summary>
		public global::SelroLia.Dialogs.FrameControl CenterDistanceGroup { get; private set; }

		public global::SelroLia.Dialogs.FrameControl TeethNumberGroup { get; private set; }

		public global::SelroLia.Dialogs.FrameControl OffsetGroup { get; private set; }

		public global::SelroLia.Dialogs.FrameControl DepthPerObjectGroup { get; private set; }

		/// <summary>
		/// Raised with this instance as sender and EventArgs.Empty; in this class it fires for
		/// leaning angle edits and for any direct TriggerInputChanged call.
		/// </summary>
		public event EventHandler InputChanged;

		/// <summary>
		/// Build order matters: BuildMainParameters passes ModuleStandardSelectControl to
		/// ModuleGroup, and BuildContourInput reads both standard selectors, so
		/// BuildGeometricalParameters must run first.
		/// </summary>
		public ThreePinionChainControls(StandardValuesLoader standardValuesLoader)
		{
			this.standardValuesLoader = standardValuesLoader;
			BuildGeometricalParameters();
			BuildMainParameters();
			BuildContourInput();
			BuildBindingGroup();
			BuildChamferGroup();
			// These subscriptions need LeaningGroupControl, which exists only after
			// BuildMainParameters; they are the only event wiring made directly in this class.
			LeaningGroupControl.LeaningAngleControl.ValueChanged += OnValueChanged;
			LeaningGroupControl.LeaningAngleRadioButtons.SelectedItemChanged += OnRadioButtonsValueChanged;
		}

		/// <summary>
		/// Forwards a change of the leaning angle type radio buttons; the event arguments are not
		/// inspected.
		/// </summary>
		private void OnRadioButtonsValueChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			TriggerInputChanged();
		}

		/// <summary>
		/// Forwards a change of the leaning angle value; the new value is read later by
		/// SaveFromControls, not here.
		/// </summary>
		private void OnValueChanged(object sender, ValueChangedEventArgs e)
		{
			TriggerInputChanged();
		}

		/// <summary>
		/// Creates the three standards selectors; the contour and calculation selectors receive
		/// this instance, and the module selector is reused by ModuleGroup later.
		/// </summary>
		private void BuildGeometricalParameters()
		{
			GeometricalParametersGroup = new GroupControl
			{
				Orientation = GroupControlOrientation.Vertical
			};
			ContourStandardSelectControl = new ContourStandardSelectControl(this);
			GeometricalParametersGroup.Children.Add(ContourStandardSelectControl);
			ModuleStandardSelectControl = new ModuleStandardSelectControl();
			GeometricalParametersGroup.Children.Add(ModuleStandardSelectControl);
			GeometricCalcStandardSelectControl = new GeometricCalcStandardSelectControl(this);
			GeometricalParametersGroup.Children.Add(GeometricCalcStandardSelectControl);
		}

		/// <summary>
		/// Adds controls in display order. For each chain model, UpdateAvailability later hides the
		/// controls that model does not use rather than removing them.
		/// </summary>
		private void BuildMainParameters()
		{
			MainParametersGroup = new GroupControl
			{
				Orientation = GroupControlOrientation.Vertical
			};
			ThreeTypeChainModelSelectControl = new ThreeTypeChainModelSelectControl(this);
			MainParametersGroup.Children.Add(ThreeTypeChainModelSelectControl);
			// Holds the general, first and second ratio inputs; each model shows a different
			// subset of them.
			RatioGroup = new global::SelroLia.Dialogs.FrameControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_GearRatioItem,
				Orientation = GroupControlOrientation.Vertical
			};
			MainParametersGroup.Children.Add(RatioGroup);
			GeneralRatioControl = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_General
			};
			RatioGroup.Children.Add(GeneralRatioControl);
			FirstRatioControl = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_FirstGearingItem
			};
			RatioGroup.Children.Add(FirstRatioControl);
			SecondRatioControl = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_SecondGearingItem
			};
			RatioGroup.Children.Add(SecondRatioControl);
			// The first and second gearing distances share the same labels as the first and second
			// ratio inputs, so the frame label is what tells the two groups apart.
			CenterDistanceGroup = new global::SelroLia.Dialogs.FrameControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_CenterDistanceInputItem
			};
			MainParametersGroup.Children.Add(CenterDistanceGroup);
			FirstCenterDistanceControl = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_FirstGearingItem
			};
			CenterDistanceGroup.Children.Add(FirstCenterDistanceControl);
			SecondCenterDistanceControl = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_SecondGearingItem
			};
			CenterDistanceGroup.Children.Add(SecondCenterDistanceControl);
			// Pinion1Item, Pinion2Item and Pinion3Item label the pinion, first gear and second
			// gear in this group, in the offset group and in the depth group alike.
			TeethNumberGroup = new global::SelroLia.Dialogs.FrameControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_TeethNumberLabel
			};
			MainParametersGroup.Children.Add(TeethNumberGroup);
			PinionTeethNumberControl = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_Pinion1Item
			};
			TeethNumberGroup.Children.Add(PinionTeethNumberControl);
			FirstGearTeethNumberControl = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_Pinion2Item
			};
			TeethNumberGroup.Children.Add(FirstGearTeethNumberControl);
			SecondTeethNumberControl = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_Pinion3Item
			};
			TeethNumberGroup.Children.Add(SecondTeethNumberControl);
			OffsetGroup = new global::SelroLia.Dialogs.FrameControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_Shift
			};
			MainParametersGroup.Children.Add(OffsetGroup);
			PinionOffset = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_Pinion1Item
			};
			OffsetGroup.Children.Add(PinionOffset);
			FirstGearOffset = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_Pinion2Item
			};
			OffsetGroup.Children.Add(FirstGearOffset);
			SecondGearOffset = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_Pinion3Item
			};
			OffsetGroup.Children.Add(SecondGearOffset);
			SecondShaftSkewAngleControl = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_SecondShaftSkewAngle
			};
			MainParametersGroup.Children.Add(SecondShaftSkewAngleControl);
			LeaningGroupControl = new LeaningGroupControl(this);
			MainParametersGroup.Children.Add(LeaningGroupControl);
			// Built with the module standard selector from BuildGeometricalParameters, which is
			// why that method must run first.
			ModuleGroup = new ModuleGroup(this, ModuleStandardSelectControl);
			MainParametersGroup.Children.Add(ModuleGroup);
			// Created here but added only after the toggle below, so the toggle comes before both
			// depth inputs in the group's child order.
			WorkingDepthControl = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_DepthLabel
			};
			// Per-object depths for the three wheels; exactly one of this frame or
			// WorkingDepthControl is shown, depending on the toggle.
			DepthPerObjectGroup = new global::SelroLia.Dialogs.FrameControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_DepthLabel
			};
			WorkingPinionDepth = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_Pinion1Item
			};
			DepthPerObjectGroup.Children.Add(WorkingPinionDepth);
			WorkingFirstGearDepth = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_Pinion2Item
			};
			DepthPerObjectGroup.Children.Add(WorkingFirstGearDepth);
			WorkingSecondGearDepth = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_Pinion3Item
			};
			DepthPerObjectGroup.Children.Add(WorkingSecondGearDepth);
			DepthForEachObjectToggleControl = new DepthForEachObjectToggleControl(this);
			MainParametersGroup.Children.Add(DepthForEachObjectToggleControl);
			MainParametersGroup.Children.Add(WorkingDepthControl);
			MainParametersGroup.Children.Add(DepthPerObjectGroup);
			// Shown for every model except TwoTeethNumber, where the module group is shown
			// instead.
			ToleranceGeneralRatio = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_RatioSearchTolerance
			};
			MainParametersGroup.Children.Add(ToleranceGeneralRatio);
			// Its label is set in UpdateAvailability, because its wording depends on the selected
			// chain model.
			IncludeNonToleranceToggleControl = new IncludeNonToleranceToggleControl();
			MainParametersGroup.Children.Add(IncludeNonToleranceToggleControl);
			LimitGeneralOverlopCoefficient = new NumericInputControl
			{
				Label = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_LimitGeneralOverlapCoeff,
				HintText = global::SelroLia.Gears.Plugin.Properties.Resources.IDS_LimitGeneralOverlapCoeffDescription
			};
			MainParametersGroup.Children.Add(LimitGeneralOverlopCoefficient);
			IntersectionEnumSelectControl = new IntersectionEnumSelectControl();
			MainParametersGroup.Children.Add(IntersectionEnumSelectControl);
		}

		/// <summary>
		/// Builds the contour group and sets its availability at once from the standards chosen in
		/// BuildGeometricalParameters; LoadData later refreshes it through UpdateAvailability.
		/// </summary>
		private void BuildContourInput()
		{
			ContourInputGroupControl = new ContourInputGroupControl(standardValuesLoader, this);
			ContourInputGroupControl.UpdateControlsAvailability(ContourStandardSelectControl, GeometricCalcStandardSelectControl);
		}

		private void BuildBindingGroup()
		{
			BindingGroup = new GroupControl
			{
				Orientation = GroupControlOrientation.Vertical
			};
			// Add returns the control it was given, so the group membership and the property
			// assignment happen in one statement.
			BindingSelectControl = BindingGroup.Add(new BindingSelectControl());
			CenterGearByDepthControl = BindingGroup.Add(new CenterGearByDepthControl());
		}

		private void BuildChamferGroup()
		{
			ChamferGroup = new SingleChamferToothGroup(this);
		}

		/// <summary>
		/// Returns the same instance as the BindingSelectControl property.
		/// </summary>
		public BindingSelectControl GetSelectControl()
		{
			return BindingSelectControl;
		}

		/// <summary>
		/// Copies every parameter into its control. The visibility of controls is not changed until
		/// UpdateAvailability runs at the end.
		/// </summary>
		public void LoadData(ThreePinionChain chain)
		{
			ThreePinionChainParameters parameters = chain.Parameters;
			ThreeTypeChainModelSelectControl.SelectedEnum = parameters.ThreePinionChainType;
			ContourStandardSelectControl.SelectedEnum = parameters.ContourStandard;
			ModuleStandardSelectControl.SelectedEnum = parameters.ModuleStandard;
			GeometricCalcStandardSelectControl.SelectedEnum = parameters.GeometricCalculationStandard;
			GeneralRatioControl.Value = parameters.GeneralRatio;
			FirstRatioControl.Value = parameters.FirstRatio;
			SecondRatioControl.Value = parameters.SecondRatio;
			FirstCenterDistanceControl.Value = parameters.FirstCenterDistance;
			SecondCenterDistanceControl.Value = parameters.SecondCenterDistance;
			SecondShaftSkewAngleControl.Value = parameters.SkewAngle;
			LeaningGroupControl.LeaningAngleControl.Set(parameters.ToothLeaningAngle);
			LeaningGroupControl.LeaningAngleRadioButtons.SelectedEnum = parameters.AngleType;
			WorkingDepthControl.Value = parameters.WorkingDepth;
			WorkingPinionDepth.Value = parameters.WorkingDepthPinion;
			WorkingFirstGearDepth.Value = parameters.WorkingDepthFirstGear;
			WorkingSecondGearDepth.Value = parameters.WorkingDepthSecondGear;
			DepthForEachObjectToggleControl.SelectedEnum = parameters.UserDepthForEachObj;
			// Also receives the contour standard, so the contour group can interpret the stored
			// contour input under that standard.
			ContourInputGroupControl.LoadData(parameters.ContourInput, parameters.ContourStandard);
			// Reads .Value from both references without a check, so the chain must have its
			// binding object and binding coordinate system references in place.
			BindingSelectControl.LoadData(chain.BindingObject.Value, chain.BindingLcs.Value);
			CenterGearByDepthControl.LoadData(parameters.CenterGearDepth);
			FirstGearTeethNumberControl.Value = parameters.FirstGearTeethNumber;
			SecondTeethNumberControl.Value = parameters.SecondGearTeethNumber;
			PinionTeethNumberControl.Value = parameters.PinionTeethNumber;
			FirstGearOffset.Value = parameters.FirstGearOffset;
			PinionOffset.Value = parameters.PinionOffset;
			SecondGearOffset.Value = parameters.SecondGearOffset;
			// The boolean is true only when UserModule equals Using; SaveFromControls sets Using
			// or NonUsing from CustomValueSelected, so a saved value loads back the same way.
			ModuleGroup.LoadData(parameters.InputModule, parameters.UserModule == UserModuleInTwoTeethNumberModel.Using);
			ToleranceGeneralRatio.Value = parameters.ToleranceGeneralRatio;
			IntersectionEnumSelectControl.SelectedEnum = parameters.ControlIntersectionParamer;
			LimitGeneralOverlopCoefficient.Value = parameters.LimitGeneralOverlopCoefficient;
			IncludeNonToleranceToggleControl.SelectedEnum = parameters.IncludeNonToleranceSolution;
			// The chamfer group gets the parameters and the enabled flag together and decides its
			// own display from them.
			ChamferGroup.LoadData(parameters.ChamferToothParameters, parameters.IsChamferEnabled);
			// Must come last, so that the visibility of inputs and the toggle label match the
			// chain type and depth mode just loaded.
			UpdateAvailability();
		}

		/// <summary>
		/// Writes values into the existing Parameters object and the existing binding references of
		/// the chain; it does not replace them.
		/// </summary>
		public void SaveFromControls(ThreePinionChain chain)
		{
			ThreePinionChainParameters parameters = chain.Parameters;
			parameters.ThreePinionChainType = ThreeTypeChainModelSelectControl.SelectedEnum;
			parameters.ContourStandard = ContourStandardSelectControl.SelectedEnum;
			parameters.ModuleStandard = ModuleStandardSelectControl.SelectedEnum;
			parameters.GeometricCalculationStandard = GeometricCalcStandardSelectControl.SelectedEnum;
			parameters.GeneralRatio = GeneralRatioControl.Value;
			parameters.FirstRatio = FirstRatioControl.Value;
			parameters.SecondRatio = SecondRatioControl.Value;
			parameters.FirstCenterDistance = FirstCenterDistanceControl.Value;
			parameters.SecondCenterDistance = SecondCenterDistanceControl.Value;
			parameters.SkewAngle = SecondShaftSkewAngleControl.Value;
			parameters.ToothLeaningAngle = LeaningGroupControl.LeaningAngleControl.Value;
			parameters.AngleType = LeaningGroupControl.LeaningAngleRadioButtons.SelectedEnum;
			parameters.WorkingDepth = WorkingDepthControl.Value;
			parameters.WorkingDepthPinion = WorkingPinionDepth.Value;
			parameters.WorkingDepthFirstGear = WorkingFirstGearDepth.Value;
			parameters.WorkingDepthSecondGear = WorkingSecondGearDepth.Value;
			parameters.UserDepthForEachObj = DepthForEachObjectToggleControl.SelectedEnum;
			parameters.SecondRatio = SecondRatioControl.Value;
			parameters.FirstGearTeethNumber = FirstGearTeethNumberControl.Value;
			parameters.SecondGearTeethNumber = SecondTeethNumberControl.Value;
			parameters.PinionTeethNumber = PinionTeethNumberControl.Value;
			parameters.PinionOffset = PinionOffset.Value;
			parameters.FirstGearOffset = FirstGearOffset.Value;
			parameters.SecondGearOffset = SecondGearOffset.Value;
			// The module value and the custom flag are read separately; the flag only chooses
			// between Using and NonUsing.
			parameters.InputModule = ModuleGroup.GetSelectedValue();
			if (ModuleGroup.CustomValueSelected)
			{
				parameters.UserModule = UserModuleInTwoTeethNumberModel.Using;
			}
			else
			{
				parameters.UserModule = UserModuleInTwoTeethNumberModel.NonUsing;
			}
			// The contour group writes into the ContourInput object held by the parameters.
			ContourInputGroupControl.LoadDataFromControls(parameters.ContourInput);
			chain.BindingObject.SetReference(BindingSelectControl.SelectedObject);
			chain.BindingLcs.SetReference(BindingSelectControl.SelectedLcs);
			// IsChecked is compared with true, so an unset (null) state is stored as false.
			parameters.CenterGearDepth = CenterGearByDepthControl.IsChecked == true;
			parameters.ToleranceGeneralRatio = ToleranceGeneralRatio.Value;
			parameters.ControlIntersectionParamer = IntersectionEnumSelectControl.SelectedEnum;
			parameters.LimitGeneralOverlopCoefficient = LimitGeneralOverlopCoefficient.Value;
			parameters.IncludeNonToleranceSolution = IncludeNonToleranceToggleControl.SelectedEnum;
			// Starts as false because a ref argument must be assigned before the call; whatever
			// the chamfer group writes is then stored.
			bool isChamferEnabled = false;
			ChamferGroup.LoadDataFromControls(parameters.ChamferToothParameters, ref isChamferEnabled);
			parameters.IsChamferEnabled = isChamferEnabled;
		}

		/// <summary>
		/// Lays the groups out in a 4 by 2 grid on one dialog page: column 0 holds geometric
		/// parameters, contour input, binding and chamfer in rows 0 to 3, and column 1 holds the
		/// main parameters.
		/// </summary>
		public ModalDialog SetupModalDialog()
		{
			// Gives a group a caption and places it above the content; the contour group is not
			// passed through this and keeps its own label.
			void SetLabel(BaseControl control, string label)
			{
				control.Label = label;
				control.LabelPosition = LabelPosition.Top;
			}
			ModalDialog modalDialog = new ModalDialog(Resources.IDS_CreateThreePinionChainCommandTitle);
			BindingSelectControl.Lock();
			// The minimum width keeps room for both grid columns.
			ControlsWindowForm controlsWindowForm = new ControlsWindowForm
			{
				MinWidth = 450.0
			};
			GridControl gridControl = new GridControl
			{
				RowCount = 4,
				ColumnCount = 2
			};
			controlsWindowForm.Controls.Add(gridControl);
			SetLabel(GeometricalParametersGroup, Resources.IDS_GeomParamsDlg);
			gridControl.SetControl(0, 0, GeometricalParametersGroup);
			SetLabel(MainParametersGroup, Resources.IDS_MainParamsGridLbl);
			gridControl.SetControl(0, 1, MainParametersGroup);
			// Stretches the main parameters cell at row 0, column 1 down across all four rows, so
			// that tall group sits beside the whole left column.
			gridControl.SetRowSpan(0, 1, 4);
			gridControl.SetControl(1, 0, ContourInputGroupControl);
			SetLabel(BindingGroup, Resources.IDS_BindingLabel);
			gridControl.SetControl(2, 0, BindingGroup);
			SetLabel(ChamferGroup, Resources.IDS_ChamferGroupTitle);
			gridControl.SetControl(3, 0, ChamferGroup);
			modalDialog.Pages.Add(new ModalDialogPage(controlsWindowForm)
			{
				Title = Resources.IDS_MechanismParameters
			});
			return modalDialog;
		}

		/// <summary>
		/// Places the same control instances used by SetupModalDialog into five captioned forms,
		/// appended in order: geometric, main, standardized contour, binding, chamfer.
		/// </summary>
		public PropertiesWindow SetupPropertiesWindow()
		{
			PropertiesWindow propertiesWindow = new PropertiesWindow();
			ControlsWindowForm controlsWindowForm = new ControlsWindowForm
			{
				Caption = Resources.IDS_GeomParamsDlg
			};
			// Each form takes one group as its only control.
			controlsWindowForm.Controls.Add(GeometricalParametersGroup);
			propertiesWindow.AppendBaseForm(controlsWindowForm);
			ControlsWindowForm controlsWindowForm2 = new ControlsWindowForm
			{
				Caption = Resources.IDS_MainParamsGridLbl
			};
			controlsWindowForm2.Controls.Add(MainParametersGroup);
			propertiesWindow.AppendBaseForm(controlsWindowForm2);
			ControlsWindowForm controlsWindowForm3 = new ControlsWindowForm
			{
				Caption = Resources.IDS_StandartizedParameters
			};
			controlsWindowForm3.Controls.Add(ContourInputGroupControl);
			propertiesWindow.AppendBaseForm(controlsWindowForm3);
			ControlsWindowForm controlsWindowForm4 = new ControlsWindowForm
			{
				Caption = Resources.IDS_BindingLabel
			};
			controlsWindowForm4.Controls.Add(BindingGroup);
			propertiesWindow.AppendBaseForm(controlsWindowForm4);
			ControlsWindowForm controlsWindowForm5 = new ControlsWindowForm
			{
				Caption = Resources.IDS_ChamferGroupTitle
			};
			controlsWindowForm5.Controls.Add(ChamferGroup);
			propertiesWindow.AppendBaseForm(controlsWindowForm5);
			return propertiesWindow;
		}

		/// <summary>
		/// Refreshes the contour and chamfer groups, then sets labels and visibility from the
		/// selected chain model and the depth toggle; LoadData calls it, and other callers can use
		/// it after changes.
		/// </summary>
		public void UpdateAvailability()
		{
			ContourInputGroupControl.UpdateControlsAvailability(ContourStandardSelectControl, GeometricCalcStandardSelectControl);
			ChamferGroup.UpdateAvailability();
			// Under TwoTeethNumber the same toggle is labelled as a show-all-modules option; under
			// any other model it is labelled as including solutions outside the tolerance.
			if (ThreeTypeChainModelSelectControl.SelectedEnum == ThreePinionChainTypeModel.TwoTeethNumber)
			{
				IncludeNonToleranceToggleControl.Label = Resources.IDS_ShowAllModulesSolution;
			}
			else
			{
				IncludeNonToleranceToggleControl.Label = Resources.IDS_IncludeNonToleranceSolution;
			}
			// A null IsChecked falls to the else branch, which shows the single shared depth
			// input.
			if (DepthForEachObjectToggleControl.IsChecked == true)
			{
				DepthPerObjectGroup.IsVisible = true;
				WorkingDepthControl.IsVisible = false;
			}
			else
			{
				DepthPerObjectGroup.IsVisible = false;
				WorkingDepthControl.IsVisible = true;
			}
			// Each case sets both the frames and the inputs inside them. For
			// CentralDistanceTeethNumber, for example, the ratio frame shows only the first ratio,
			// the distance frame only the first distance, and the teeth and offset frames only the
			// first and second gear entries.
			switch (ThreeTypeChainModelSelectControl.SelectedEnum)
			{
			// Ratio-and-distance model: only the general ratio and both center distances are
			// entered, so the teeth number, offset and module inputs are hidden.
			case ThreePinionChainTypeModel.TwoCentralDistance:
				ToleranceGeneralRatio.IsVisible = true;
				FirstCenterDistanceControl.IsVisible = true;
				SecondCenterDistanceControl.IsVisible = true;
				GeneralRatioControl.IsVisible = true;
				RatioGroup.IsVisible = true;
				CenterDistanceGroup.IsVisible = true;
				TeethNumberGroup.IsVisible = false;
				OffsetGroup.IsVisible = false;
				ModuleGroup.IsVisible = false;
				FirstRatioControl.IsVisible = false;
				SecondRatioControl.IsVisible = false;
				FirstGearTeethNumberControl.IsVisible = false;
				SecondTeethNumberControl.IsVisible = false;
				PinionOffset.IsVisible = false;
				FirstGearOffset.IsVisible = false;
				SecondGearOffset.IsVisible = false;
				PinionTeethNumberControl.IsVisible = false;
				break;
			// The pinion teeth number and pinion offset are hidden; the first distance, first
			// ratio and the two gear entries are shown.
			case ThreePinionChainTypeModel.CentralDistanceTeethNumber:
				FirstCenterDistanceControl.IsVisible = true;
				FirstGearTeethNumberControl.IsVisible = true;
				SecondTeethNumberControl.IsVisible = true;
				FirstGearOffset.IsVisible = true;
				SecondGearOffset.IsVisible = true;
				FirstRatioControl.IsVisible = true;
				ToleranceGeneralRatio.IsVisible = true;
				RatioGroup.IsVisible = true;
				CenterDistanceGroup.IsVisible = true;
				TeethNumberGroup.IsVisible = true;
				OffsetGroup.IsVisible = true;
				ModuleGroup.IsVisible = false;
				SecondRatioControl.IsVisible = false;
				GeneralRatioControl.IsVisible = false;
				PinionOffset.IsVisible = false;
				SecondCenterDistanceControl.IsVisible = false;
				PinionTeethNumberControl.IsVisible = false;
				break;
			// Mirrors the previous case on the other gearing: second ratio and second distance,
			// with the pinion and first gear entries shown and the second gear hidden.
			case ThreePinionChainTypeModel.TeethNumberCetralDistance:
				SecondRatioControl.IsVisible = true;
				PinionTeethNumberControl.IsVisible = true;
				FirstGearTeethNumberControl.IsVisible = true;
				PinionOffset.IsVisible = true;
				FirstGearOffset.IsVisible = true;
				SecondCenterDistanceControl.IsVisible = true;
				RatioGroup.IsVisible = true;
				CenterDistanceGroup.IsVisible = true;
				TeethNumberGroup.IsVisible = true;
				OffsetGroup.IsVisible = true;
				ModuleGroup.IsVisible = false;
				FirstRatioControl.IsVisible = false;
				FirstCenterDistanceControl.IsVisible = false;
				SecondTeethNumberControl.IsVisible = false;
				ToleranceGeneralRatio.IsVisible = true;
				GeneralRatioControl.IsVisible = false;
				SecondGearOffset.IsVisible = false;
				break;
			// Teeth numbers and offsets for all three wheels plus the module group are shown,
			// while the ratio and distance frames and the ratio tolerance are hidden.
			case ThreePinionChainTypeModel.TwoTeethNumber:
				ModuleGroup.IsVisible = true;
				PinionOffset.IsVisible = true;
				FirstGearOffset.IsVisible = true;
				SecondGearOffset.IsVisible = true;
				PinionTeethNumberControl.IsVisible = true;
				SecondTeethNumberControl.IsVisible = true;
				FirstGearTeethNumberControl.IsVisible = true;
				RatioGroup.IsVisible = false;
				CenterDistanceGroup.IsVisible = false;
				TeethNumberGroup.IsVisible = true;
				OffsetGroup.IsVisible = true;
				FirstRatioControl.IsVisible = false;
				SecondRatioControl.IsVisible = false;
				ToleranceGeneralRatio.IsVisible = false;
				FirstCenterDistanceControl.IsVisible = false;
				SecondCenterDistanceControl.IsVisible = false;
				GeneralRatioControl.IsVisible = false;
				break;
			}
		}

		/// <summary>
		/// Public so that child controls given this instance can report changes through the same
		/// event; with no subscribers the call does nothing.
		/// </summary>
		public void TriggerInputChanged()
		{
			InputChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
