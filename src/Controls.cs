/*
 * Builds the gear-pair dialog's control tree and moves data between it and a GearPair. The
 * constructor creates every group and control in a fixed order and then wires their change events;
 * several handlers end by raising InputChanged. LoadDialogData copies a GearPair's DialogData into
 * the controls, mostly with events suppressed, and LoadDialogDataFromControls writes them back.
 * LoadFromIntermediate pushes computed results into read-only fields and into locked inputs.
 * Power, revolutions and torque share a lock rotation tracked in _lastSelectedDriveParameter, and
 * plot capture marshals onto the WinForms thread when needed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls.Primitives;
using SelroLia.Dialogs;
using SelroLia.Gears;
using SelroLia.Gears.Plugin;
using SelroLia.Gears.Plugin.Interface;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Implements IControlsData. Every control is exposed through a public property with a private
    /// setter, and each is assigned once by the Build methods that the constructor calls. The part
    /// groups built here receive this instance.
    /// </summary>
    internal class Controls : IControlsData
    {
        #region UI controls

        /// <summary>
        /// Built first. BuildMainParametersGrid, BuildBindingControl, PopulateToolParameters and
        /// PopulateStandardControlItems all read selectors from this group, including
        /// PairingTypeRadioBtns, ModelRadioBtns and GeometricCalcStandardSelectControl.
        /// </summary>
        public GeometricParametersGroup GeometricParametersGroup { get; private set; }

        public MainParametersGroup MainParametersGroup { get; private set; }

        public ContourInputGroupControl ContourInputGroupControl { get; private set; }

        #region Operating Characteristics

        public AccuracyAnalysisControls AccuracyAnalysisControl { get; private set; }

        public PrecisionParametersGroup PrecisionParametersGroupControl { get; private set; }

        public CorrectionParametersGroup CorrectionParametersGroup { get; private set; }

        #region Tool

        public GroupControl ToolGroup { get; private set; }

        public SelectControl ToolSelectControl { get; private set; }        
        #endregion

        #region Meshing analysis
        public GroupControl GearingAnalysisGroup { get; private set; }
        #region Mesh binding controls

        /// <summary>
        /// BuildBindingControl also hands this group to MainParametersGroup as
        /// CenterDistanceAvailable and to GeometricParametersGroup as ModelTypesAvailable.
        /// </summary>
        public GearingBindingGroup BindingGridControl { get; private set; }
        #endregion

        #region Pinion cutter parameters

        public NumericInputControl PinionCutterTeethNumberControl { get; private set; }

        public NumericInputControl PinionCutterShiftControl { get; private set; }
        #endregion

        #region Gear cutter parameters

        public NumericInputControl GearCutterTeethNumberControl { get; private set; }

        public NumericInputControl GearCutterShiftControl {  get; private set; }

        #endregion

        #region 2D model building and gearing analysis
        /// <summary>
        /// Drawing view showing the 2D pinion fragment's document. The resize button and the drag
        /// thumb change its height, and both keep it at or above MinimumPreviewHeight.
        /// </summary>
        public Control GearingPreviewControl { get; private set; }

        public NativeControl PreviewNativeControl { get; private set; }

        public ButtonControl NextIntersection { get; private set; }

        public NumericInputControl GearingAngleControl { get; private set; }

        public NumericInputControl TransverseGearingCoefficientControl { get; private set; }

        public NumericInputControl GeneralGearingCoefficientControl { get; private set; }

        public ButtonControl Build2DModelControl { get; private set; }

        public GroupControl AnimationButtonsGroup { get; private set; }

        public ButtonControl ToggleAnimationZoomControl { get; private set; }

        public ButtonControl StartForwardAnimationControl { get; private set; }

        public ButtonControl StopForwardAnimationControl { get; private set; }

        public ButtonControl ResizePreviewControl { get; private set; }

        public SelectControl AnimationSpeedControl { get; private set; }

        public ButtonControl NextStepAnimationControl { get; private set; }

        public ButtonControl PreviousStepAnimationControl {  get; private set; }
        #endregion

        #region Cutter parameters
        public NumericInputControl RackRadiusCoefficient { get; private set; }
        #endregion
        #endregion
        #region Drive parameters

        public FrameControl DriveParametersControl { get; private set; }

        /// <summary>
        /// Power, revolutions and torque use the lock state to decide which values are inputs.
        /// Unchecked fields count as inputs. LoadFromIntermediate overwrites any field that is not
        /// Unchecked with a computed value.
        /// </summary>
        public NumericInputControl DrivePowerControl { get; private set; }

        public NumericInputControl RevolutionsControl { get; private set; }

        public NumericInputControl TorqueControl { get; private set; }

        #endregion

        #region Material

        public GroupControl GearMaterialGroup { get; private set; }

        public InputControlButton PinionMaterialControl { get; private set; }

        public InputControlButton GearMaterialControl { get; private set; }

        public CompoundStringControl PinionMaterialNameControl { get; private set; }

        public CompoundStringControl GearMaterialNameControl { get; private set; }

        #endregion

        #region Analysis
        public AnalysisGearSelection AnalysisGearSelection { get; private set; }

        public ButtonControl AnalyseButton { get; private set; }
        #endregion

        #region Plots
        public GroupControl PlotGroupControl { get; private set; }

        public ButtonControl ViewContactStressButton { get; private set; }

        public ButtonControl ViewBendingStressButton { get; private set; }

        public SliderControl ContactQualitySlider { get; private set; }

        public SelectControl SpurContactCalculationType { get; private set; }

        public SelectControl SlipSpeedSelectControl { get; private set; }

        public SelectControl PlotPrecisionControl { get; private set; }

        /// <summary>
        /// Placed at column 0, row 0 of GraphPanel and captured for reports by GetPlotBitmaps
        /// together with the other three plots.
        /// </summary>
        public PlotControl ContactLinePlot { get; private set; }

        public PlotControl ContactStressPlot { get; private set; }

        public PlotControl SlipSpeedPlot { get; private set; }

        public PlotControl BendingStressPlot { get; private set; }

        /// <summary>
        /// 2x2 WinForms table holding the four plots: contact line at column 0 row 0, slip speed at
        /// column 1 row 0, bending stress at column 0 row 1 and contact stress at column 1 row 1.
        /// </summary>
        public System.Windows.Forms.TableLayoutPanel GraphPanel { get; private set; }

        /// <summary>
        /// Holds a zero-based end-section index. LoadDialogData and UpdateSliderLimits set its
        /// range to 0 through the count minus 1, so a count of 20 gives indices 0 to 19.
        /// </summary>
        public SliderControl EndSectionSlider { get; private set; }

        public SliderControl GearingPositionSlider { get; private set; }

        /// <summary>
        /// Integral input with a minimum of 20. Its rounded value is saved as EndSectionsCount and
        /// sets the upper bound of EndSectionSlider.
        /// </summary>
        public NumericInputControl MaxEndSectionsControl { get; private set; }

        public NumericInputControl MaxGearingPositionsControl { get; private set; }
        #endregion

        #region Standardized Analysis
        public GridControl StandardizedAnalysisGrid { get; private set; }

        public SelectControl AnalysisStandardComboBox { get; private set; }
        
        /// <summary>
        /// Visible only while _dinIso21771AnalysisItem is selected. In both load and save, its
        /// Unchecked state corresponds to UseDin21773 being true.
        /// </summary>
        public SelroLia.Dialogs.ToggleControl DinIso21771ToggleControl { get; private set; }

        public FrameControl ControlParametersGroup { get; private set; }

        /// <summary>
        /// An Unchecked lock marks a custom diameter that is kept as entered. Checked means
        /// LoadFromIntermediate fills the field with the computed RollDiameterSize.
        /// </summary>
        public NumericInputControl PinionMeasuringRollerDiameter { get; private set; }

        public NumericInputControl GearMeasuringRollerDiameter { get; private set; }

        public ButtonControl StartStandardAnalysisControl { get; private set; }

        /// <summary>
        /// Hosts CalculationMessageWpfControl in a WPF window. Only the view model changes after
        /// construction, through LoadMessage.
        /// </summary>
        public NativeControl MessageControl { get; private set; }

        public CalculationMessage CalculationMessageWpfControl { get; private set; }

        /// <summary>
        /// The select items in these fields are kept so that selections can be matched by reference
        /// in both directions: from enum to control in LoadDialogData and from control to enum in
        /// LoadDialogDataFromControls.
        /// </summary>
        private SelectControlItem _halfSpeedItemItem;

        private SelectControlItem _regularSpeedItem;

        private SelectControlItem _doubleSpeedItem;

        public SelectControlItem _normalContactCalculcationItem;

        public SelectControlItem _singleToothContactCalculcationItem;

        private SelectControlItem _absoluteSpeedSelectItem;

        private SelectControlItem _slipCoefficientSelectItem;

        private SelectControlItem _normalPrecisionSelectItem;

        private SelectControlItem _increasedPrecisionSelectItem;

        /// <summary>
        /// All four analysis-standard items persist even when PopulateStandardControlItems leaves
        /// one out of the list. This lets the right pair be added back when the pairing type
        /// changes.
        /// </summary>
        private SelectControlItem _gost16532AnalysisItem;

        private SelectControlItem _gost19274AnalysisItem;

        private SelectControlItem _dinIso21771AnalysisItem;

        private SelectControlItem _numericalComputationAnalysisItem;

        /// <summary>
        /// Lower bound on the preview height. It is enforced by the control's MinimumSize and by
        /// OnThumbDragDelta, and it is one of the two heights the resize button switches between.
        /// </summary>
        private const int MinimumPreviewHeight = 150;

        /// <summary>
        /// Height the resize button applies when the preview is exactly MinimumPreviewHeight tall.
        /// Dragging is not limited by it.
        /// </summary>
        private const int MaximumPreviewHeight = 300;

        #endregion

        #region StandardizedOperatingCharacteristics

        public StandardizedOperatingGroup StandardizedOperatingGroup { get; private set; }

        public GroupControl ChooseStandardParametersGroup { get; private set; }

        public GroupControl ChooseUserParametersGroup { get; private set; }

        public ButtonControl ChooseStandardParametersButton { get; private set; }

        public ButtonControl ChooseUserParametersButton { get; private set; }

        public ButtonControl SaveUserParametersButton { get; private set; }

        public ButtonControl DeleteUserParametersButton { get; private set; }

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Raised with EventArgs.Empty by the value and selection handlers below, by the roller
        /// Unlocked handler, at the end of UpdateControlsAvailability and through
        /// TriggerInputChanged.
        /// </summary>
        public event EventHandler InputChanged;

        #region Initialize

        /// <summary>
        /// Passed to GeometricParametersGroup, MainParametersGroup, ContourInputGroupControl and
        /// StandardizedOperatingGroup when they are built.
        /// </summary>
        StandardValuesLoader _standardValuesLoader;

        /// <summary>
        /// Drive input that RelockControls locks next. It starts as RevolutionsControl and is moved
        /// by the Locked and Unlocked handlers.
        /// </summary>
        private NumericInputControl _lastSelectedDriveParameter;

        public Controls(StandardValuesLoader standardValuesLoader)
        {
            // Stored before any Build call because several Build methods pass it to the groups
            // they construct.
            _standardValuesLoader = standardValuesLoader;
            // Order matters here. GeometricParametersGroup must exist before
            // BuildMainParametersGrid reads its selectors and before BuildBindingControl links to
            // it. BuildToolControl and BuildStandardizedAnalysisGrid read its pairing type while
            // populating their lists.
            BuildStandardGrid();
            BuildMainParametersGrid();
            BuildBindingControl();
            BuildContourCharacteristicsGrid();
            BuildToolControl();
            BuildDiagnosticsControl();
            BuildMeshingAnalysisGridControl();
            BuildOperatingCharacteristicsControl();
            BuildPlotGrid();
            BuildStandardizedAnalysisGrid();
            BuildChooseParamsControl();
            BuildPrecisionParametersControl();
            // Built after the other groups, with this instance. UpdateControlsAvailability at the
            // end of the constructor calls into both of them.
            AccuracyAnalysisControl = new AccuracyAnalysisControls(this);
            CorrectionParametersGroup = new CorrectionParametersGroup(this);

            // Handlers are attached only after every control exists, so the default selections
            // made while building do not reach them.
            GeometricParametersGroup.PairingTypeRadioBtns.SelectedItemChanged += OnPairingChanged;
            AnimationSpeedControl.SelectedItemChanged += OnRadioButtonsValueChanged;
            AnalysisStandardComboBox.SelectedItemChanged += OnAnalysisStandardComboBoxSelectedItemChanged;
            PinionCutterTeethNumberControl.ValueChanged += OnNumericInputControlValueChanged;
            PinionCutterShiftControl.ValueChanged += OnNumericInputControlValueChanged;
            GearCutterTeethNumberControl.ValueChanged += OnNumericInputControlValueChanged;
            GearCutterShiftControl.ValueChanged += OnNumericInputControlValueChanged;
            RackRadiusCoefficient.ValueChanged += OnNumericInputControlValueChanged;
            DrivePowerControl.ValueChanged += OnNumericInputControlValueChanged;
            RevolutionsControl.ValueChanged += OnNumericInputControlValueChanged;
            TorqueControl.ValueChanged += OnNumericInputControlValueChanged;
            ResizePreviewControl.Clicked += OnResizePreviewControlClicked;
            // Seeds the drive-lock rotation: the first RelockControls call locks
            // RevolutionsControl.
            _lastSelectedDriveParameter = RevolutionsControl;
            DrivePowerControl.Unlocked += OnDrivePowerControlUnlocked;
            RevolutionsControl.Unlocked += OnRevolutionsControlUnlocked;
            TorqueControl.Unlocked += OnTorqueControlUnlocked;
            DrivePowerControl.Locked += OnDrivePowerControlLocked;
            RevolutionsControl.Locked += OnRevolutionsControlLocked;
            TorqueControl.Locked += OnTorqueControlLocked;
            // For the roller diameters only the Unlocked event is handled, and it only raises
            // InputChanged.
            GearMeasuringRollerDiameter.Unlocked += OnRollerDiameterUnlocked;
            PinionMeasuringRollerDiameter.Unlocked += OnRollerDiameterUnlocked;
            // Runs once the whole tree exists. Its last step raises InputChanged.
            UpdateControlsAvailability();
        }

        /// <summary>
        /// Builds a group with one choose button for standard parameters and a horizontal group
        /// with choose, save and delete buttons for user parameters. No handlers are attached here.
        /// </summary>
        private void BuildChooseParamsControl()
        {
            ChooseStandardParametersGroup = new GroupControl()
            {
                Label = Plugin.Properties.Resources.IDS_StandardParameters,
                LabelPosition = LabelPosition.Right
            };
            ChooseStandardParametersButton = new ButtonControl()
            {
                Text = Plugin.Properties.Resources.IDS_ChooseParameters,
            };
            ChooseStandardParametersGroup.Children.Add(ChooseStandardParametersButton);

            ChooseUserParametersGroup = new GroupControl()
            {
                Label = Plugin.Properties.Resources.IDS_UserParameters,
                LabelPosition = LabelPosition.Right,
                Orientation = GroupControlOrientation.Horizontal
            };
            ChooseUserParametersButton = new ButtonControl()
            {
                Text = Plugin.Properties.Resources.IDS_ChooseParameters,
            };
            ChooseUserParametersGroup.Children.Add(ChooseUserParametersButton);
            SaveUserParametersButton = new ButtonControl()
            {
                Text = Plugin.Properties.Resources.IDS_SaveParameters,
            };
            ChooseUserParametersGroup.Children.Add(SaveUserParametersButton);
            DeleteUserParametersButton = new ButtonControl()
            {
                Text = Plugin.Properties.Resources.IDS_DeleteParameters,
            };
            ChooseUserParametersGroup.Children.Add(DeleteUserParametersButton);
        }

        private void BuildPrecisionParametersControl()
        {
            PrecisionParametersGroupControl = new PrecisionParametersGroup();
        }

        /// <summary>
        /// When DIN ISO 21771 is chosen, the DIN toggle is shown instead of the roller-diameter
        /// group; any other choice reverses this. For every choice except numerical computation,
        /// both roller-diameter ranges are set to Range.AnyRealValue, with false as the second
        /// argument.
        /// </summary>
        private void OnAnalysisStandardComboBoxSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            if (e.SelectedItem == _dinIso21771AnalysisItem)
            {
                DinIso21771ToggleControl.IsVisible = true;
                ControlParametersGroup.IsVisible = false;
            }
            else
            {
                DinIso21771ToggleControl.IsVisible = false;
                ControlParametersGroup.IsVisible = true;
            }

            if (e.SelectedItem != _numericalComputationAnalysisItem)
            {
                PinionMeasuringRollerDiameter.SetRange(Range.AnyRealValue, false);
                GearMeasuringRollerDiameter.SetRange(Range.AnyRealValue, false);
            }
        }

        /// <summary>
        /// The WPF message view is wrapped in a WPFWindow inside a NativeControl. Its view model
        /// starts at ResultMessage.OK, the same value LoadMessage uses for a null message.
        /// </summary>
        private void BuildDiagnosticsControl()
        {
            CalculationMessageWpfControl = new CalculationMessage();
            CalculationMessageWpfControl.VM = new CalculationMessageVM(ResultMessage.OK);

            MessageControl = new NativeControl()
            {
                Window = new SelroLia.Dialogs.WPFWindow(CalculationMessageWpfControl)
            };
        }

        private void OnRollerDiameterUnlocked(object sender, BaseEventArgs e)
        {
            InputChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Captures the four plots as report-sized bitmaps. The panel's column styles are cleared
        /// before capture, and the two 50% columns are added again afterwards. When called from
        /// another thread, each style change and each capture runs on the panel's thread through
        /// Invoke; otherwise it runs directly.
        /// </summary>
        internal PlotBitmaps GetPlotBitmaps()
        {
            if (GraphPanel.InvokeRequired)
                GraphPanel.Invoke((Action)ClearGraphPanelStyle);
            else
                GraphPanel.ColumnStyles.Clear();

            var bitmaps = new PlotBitmaps()
            {
                ContactLineLength = GetBitmapFromControlSafe(ContactLinePlot),
                ContactStress = GetBitmapFromControlSafe(ContactStressPlot),
                SlipSpeed = GetBitmapFromControlSafe(SlipSpeedPlot),
                BendingStress = GetBitmapFromControlSafe(BendingStressPlot),
            };

            // In the marshalled case the styles are restored through Invoke and the method returns
            // here. The direct AddPlotPanelStyles call below therefore runs only when already on
            // the panel's thread.
            if (GraphPanel.InvokeRequired)
            {
                GraphPanel.Invoke((Action)AddPlotPanelStyles);
                return bitmaps;
            }

            AddPlotPanelStyles();

            return bitmaps;
        }

        private void ClearGraphPanelStyle()
        {
            GraphPanel.ColumnStyles.Clear();
        }

        /// <summary>
        /// Moves both sliders to the given position with their events suppressed, so that showing a
        /// position does not come back as a slider change.
        /// </summary>
        internal void UpdateAnalysisSliders(GraphPosition position)
        {
            using (EndSectionSlider.SuppressEvents())
            {
                using (GearingPositionSlider.SuppressEvents())
                {
                    EndSectionSlider.Value = position.EndSection;
                    GearingPositionSlider.Value = position.GearingPosition;
                }
            }
        }

        /// <summary>
        /// Adds two equal percent columns. It is called once when the panel is built and once after
        /// each capture in GetPlotBitmaps; each call adds two styles to the collection.
        /// </summary>
        private void AddPlotPanelStyles()
        {
            GraphPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            GraphPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        }

        /// <summary>
        /// Control.Invoke runs GetBitmapFromControl on the thread that owns the control and blocks
        /// until it returns. WinForms controls must be resized and drawn on that thread.
        /// </summary>
        private Bitmap GetBitmapFromControlSafe(System.Windows.Forms.Control control)
        {
            if (control.InvokeRequired)
                return (Bitmap)control.Invoke((Func<System.Windows.Forms.Control, Bitmap>)GetBitmapFromControl, control);

            return GetBitmapFromControl(control);
        }

        /// <summary>
        /// Temporarily resizes a plot to Constants.ReportPlotWidth by Constants.ReportPlotHeight,
        /// draws it into a new Bitmap and then restores its Dock, Width and Height. The caller owns
        /// the returned Bitmap.
        /// </summary>
        private Bitmap GetBitmapFromControl(System.Windows.Forms.Control control)
        {
            var backDock = control.Dock;
            var backWidth = control.Width;
            var backHeight = control.Height;

            // Docking is cleared first because a Fill-docked control is sized by its parent, which
            // would override the explicit width and height set next.
            control.Dock = System.Windows.Forms.DockStyle.None;

            control.Width = Constants.ReportPlotWidth;
            control.Height = Constants.ReportPlotHeight;

            // The size is read back from the control rather than taken from the constants. The
            // bitmap and draw rectangle then match whatever size the control accepted after its
            // own size limits applied.
            var width = control.Width;
            var height = control.Height;
            Bitmap bitmap = new Bitmap(width, height);

            control.DrawToBitmap(bitmap, new Rectangle(0, 0, width, height));

            control.Dock = backDock; //Возвращаем как было
            control.Width = backWidth;
            control.Height = backHeight;

            return bitmap;
        }

        /// <summary>
        /// Lays out a single column of four rows: standard selector, DIN toggle (hidden at first),
        /// roller-diameter group and start button.
        /// </summary>
        private void BuildStandardizedAnalysisGrid()
        {
            StandardizedAnalysisGrid = new GridControl()
            {
                Label = Plugin.Properties.Resources.IDS_StandardizedAnalysis,
                RowCount = 4,
                ColumnCount = 1,
            };

            AnalysisStandardComboBox = new SelectControl()
            {
                Label = Plugin.Properties.Resources.IDS_AnalysisStandardChoice,
                Mode = SelectControlMode.Select
            };
            _gost16532AnalysisItem = new SelectControlItem()
            {
                Text = Plugin.Properties.Resources.IDS_Gost16532,
            };
            _gost19274AnalysisItem = new SelectControlItem()
            {
                Text = Plugin.Properties.Resources.IDS_Gost19274,
            };
            _dinIso21771AnalysisItem = new SelectControlItem()
            {
                Text = Plugin.Properties.Resources.IDS_DinIso21771,
            };
            _numericalComputationAnalysisItem = new SelectControlItem()
            {
                Text = Plugin.Properties.Resources.IDS_NumericalComputation,
            };
            // All four items are added here, but PopulateStandardControlItems at the end of this
            // method replaces the list with the three that fit the current pairing type.
            AnalysisStandardComboBox.Items.Add(_gost16532AnalysisItem);
            AnalysisStandardComboBox.Items.Add(_gost19274AnalysisItem);
            AnalysisStandardComboBox.Items.Add(_dinIso21771AnalysisItem);
            AnalysisStandardComboBox.Items.Add(_numericalComputationAnalysisItem);

            AnalysisStandardComboBox.SelectedItem = _gost16532AnalysisItem;

            StandardizedAnalysisGrid.SetControl(0, 0, AnalysisStandardComboBox);

            DinIso21771ToggleControl = new ToggleControl()
            {
                Label = Plugin.Properties.Resources.IDS_UseDin21773,
                IsVisible = false
            };
            StandardizedAnalysisGrid.SetControl(1, 0, DinIso21771ToggleControl);

            ControlParametersGroup = new FrameControl()
            {
                Label = Plugin.Properties.Resources.IDS_ControlParameters,
                Orientation = GroupControlOrientation.Vertical,
            };

            // Switch lock behaviour lets the user move between a custom diameter (Unchecked) and a
            // computed one (Checked). LoadFromIntermediate fills only the Checked case.
            PinionMeasuringRollerDiameter = new NumericInputControl()
            {
                Label = Plugin.Properties.Resources.IDS_PinionMeasuringRollerDiameter,
                LockBehavior = ControlLockBehavior.Switch,
                LockMode = ToolVisibility.Show,
                AllowVariable = true
            };
            ControlParametersGroup.Children.Add(PinionMeasuringRollerDiameter);
            GearMeasuringRollerDiameter = new NumericInputControl()
            {
                Label = Plugin.Properties.Resources.IDS_GearMeasuringRollerDiameter,
                LockBehavior = ControlLockBehavior.Switch,
                LockMode = ToolVisibility.Show,
                AllowVariable = true,
            };
            ControlParametersGroup.Children.Add(GearMeasuringRollerDiameter);

            StandardizedAnalysisGrid.SetControl(2, 0, ControlParametersGroup);

            StartStandardAnalysisControl = new ButtonControl()
            {
                Text = Plugin.Properties.Resources.IDS_StartStanardizedAnalysis,
            };

            StandardizedAnalysisGrid.SetControl(3, 0, StartStandardAnalysisControl);

            PopulateStandardControlItems();
        }

        private void OnTorqueControlLocked(object sender, BaseEventArgs e)
        {
            // Each Locked handler passes the control that raised the event first and the other two
            // drive inputs after it.
            RelockControls(TorqueControl, DrivePowerControl, RevolutionsControl);
        }

        private void OnRevolutionsControlLocked(object sender, BaseEventArgs e)
        {
            RelockControls(RevolutionsControl, DrivePowerControl, TorqueControl);
        }

        private void OnDrivePowerControlLocked(object sender, BaseEventArgs e)
        {
            RelockControls(DrivePowerControl, RevolutionsControl, TorqueControl);
        }

        /// <summary>
        /// Locks the input remembered in _lastSelectedDriveParameter, unlocks the current one,
        /// unlocks one of the other two and remembers that one. From the start state (power and
        /// revolutions Unchecked, torque Checked, last = revolutions), a Locked event on power
        /// locks revolutions and unlocks power. Because last equals firstControl, it then unlocks
        /// torque and remembers torque.
        /// </summary>
        private void RelockControls(NumericInputControl current, NumericInputControl firstControl, NumericInputControl secondControl)
        {
            // Every change goes through LockControl or UnlockControl, which set the state inside
            // SuppressEvents. These programmatic changes therefore do not feed back into the
            // Locked and Unlocked handlers.
            LockControl(_lastSelectedDriveParameter);
            UnlockControl(current);
            if (_lastSelectedDriveParameter == firstControl)
            {
                UnlockControl(secondControl);
                _lastSelectedDriveParameter = secondControl;
                return;
            }
            UnlockControl(firstControl);
            _lastSelectedDriveParameter = firstControl;
        }

        private void OnTorqueControlUnlocked(object sender, BaseEventArgs e)
        {
            // Unlocking torque leaves power and revolutions Unchecked too and restarts the
            // rotation at DrivePowerControl.
            _lastSelectedDriveParameter = DrivePowerControl;
            UnlockControl(DrivePowerControl);
            UnlockControl(RevolutionsControl);
        }

        private void OnRevolutionsControlUnlocked(object sender, BaseEventArgs e)
        {
            // Unlocking revolutions leaves power and torque Unchecked too and restarts the
            // rotation at DrivePowerControl.
            _lastSelectedDriveParameter = DrivePowerControl;
            UnlockControl(DrivePowerControl);
            UnlockControl(TorqueControl);
        }

        private void OnDrivePowerControlUnlocked(object sender, BaseEventArgs e)
        {
            // Unlocking power is the one case that restarts the rotation at RevolutionsControl;
            // revolutions and torque are set Unchecked.
            _lastSelectedDriveParameter = RevolutionsControl;
            UnlockControl(RevolutionsControl);
            UnlockControl(TorqueControl);
        }

        /// <summary>
        /// Checked is the locked state in this code: a Checked drive input or roller diameter is
        /// treated as a computed value, not an input.
        /// </summary>
        private void LockControl(NumericInputControl control)
        {
            using (control.SuppressEvents())
            {
                control.LockState = CheckState.Checked;
            }
        }

        private void UnlockControl(NumericInputControl control)
        {
            using (control.SuppressEvents())
            {
                control.LockState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Switches between the two preset heights. Any height other than exactly
        /// MinimumPreviewHeight collapses to it: after a drag to 220, a click gives 150 and the
        /// next click gives 300. Width is kept.
        /// </summary>
        private void OnResizePreviewControlClicked(object sender, BaseEventArgs e)
        {
            if (GearingPreviewControl.Size.Height != MinimumPreviewHeight)
            {
                GearingPreviewControl.Size = new Size(GearingPreviewControl.Size.Width, MinimumPreviewHeight);
            }
            else
            {
                GearingPreviewControl.Size = new Size(GearingPreviewControl.Size.Width, MaximumPreviewHeight);
            }
        }

        private void OnLockedChanged(object sender, LockedChangedEventArgs e)
        {
            // Refreshes availability across all groups; the refresh itself raises InputChanged.
            UpdateControlsAvailability();
        }

        /// <summary>
        /// Power and revolutions start Unchecked and torque starts Checked. This is the same state
        /// LoadDialogData applies for SelectedAnalysisParameters.PowerAndRevolutions.
        /// </summary>
        private void BuildOperatingCharacteristicsControl()
        {
            DriveParametersControl = new FrameControl()
            {
                Label = Plugin.Properties.Resources.IDS_DriveParameters,
                Orientation = GroupControlOrientation.Vertical,
            };

            DrivePowerControl = new NumericInputControl()
            {
                Unit = StandardUnits.Power.Watt,
                Label = Plugin.Properties.Resources.IDS_Power,
                LockMode = ToolVisibility.Show,
                LockBehavior = ControlLockBehavior.Switch,
                LockState = CheckState.Unchecked,
                AllowVariable = true
            };
            DriveParametersControl.Children.Add(DrivePowerControl);

            RevolutionsControl = new NumericInputControl()
            {
                Unit = StandardUnits.Angle.Revolution,
                Label = Plugin.Properties.Resources.IDS_RevolutionsNumber,
                LockMode = ToolVisibility.Show,
                LockBehavior = ControlLockBehavior.Switch,
                LockState = CheckState.Unchecked,
                AllowVariable = true
            };
            DriveParametersControl.Children.Add(RevolutionsControl);

            TorqueControl = new NumericInputControl()
            {
                Unit = StandardUnits.Torque.NewtonMeter,
                Label = Plugin.Properties.Resources.IDS_Torque,
                LockMode = ToolVisibility.Show,
                LockBehavior = ControlLockBehavior.Switch,
                LockState = CheckState.Checked,
                AllowVariable = true
            };
            DriveParametersControl.Children.Add(TorqueControl);

            // Material names are shown as read-only text, each with an icon button exposed as
            // PinionMaterialControl or GearMaterialControl. LoadDialogDataFromControls saves the
            // names from this text.
            GearMaterialGroup = new GroupControl
            {
                Orientation = GroupControlOrientation.Vertical,
            };

            PinionMaterialNameControl = new CompoundStringControl()
            {
                Label = Plugin.Properties.Resources.IDS_PinionMaterial,
                LabelPosition = LabelPosition.Top,
                IsReadOnly = true,
            };
            PinionMaterialControl = new InputControlButton() { Icon = Utils.LoadIcon("materials", 16, 16) };
            PinionMaterialNameControl.Buttons.Add(PinionMaterialControl);
            GearMaterialGroup.Children.Add(PinionMaterialNameControl);

            GearMaterialNameControl = new CompoundStringControl()
            {
                Label = Plugin.Properties.Resources.IDS_GearMaterial,
                LabelPosition = LabelPosition.Top,
                IsReadOnly = true,
            };
            GearMaterialControl = new InputControlButton() { Icon = Utils.LoadIcon("materials", 16, 16) };
            GearMaterialNameControl.Buttons.Add(GearMaterialControl);
            GearMaterialGroup.Children.Add(GearMaterialNameControl);

            // StandardizedOperatingGroup is built at this point, so it exists before
            // UpdateControlsAvailability calls it.
            BuildStandardizedOperatingCharacteristics();
        }

        private void BuildStandardizedOperatingCharacteristics()
        {
            StandardizedOperatingGroup = new StandardizedOperatingGroup(_standardValuesLoader, this);
        }

        /// <summary>
        /// Builds the plot section. It contains a contact-quality slider (10 to 100, default 100),
        /// the spur contact type, count inputs paired with index sliders, gear selection with the
        /// analyse button, precision and slip-speed selectors, the four-plot panel and two extremum
        /// buttons.
        /// </summary>
        private void BuildPlotGrid()
        {
            PlotGroupControl = new GroupControl()
            {
                Orientation = GroupControlOrientation.Vertical,
                Label = Plugin.Properties.Resources.IDS_Plots,
            };

            ContactQualitySlider = new SliderControl()
            {
                Label = Plugin.Properties.Resources.IDS_ContactQualityLabel,
                Range = new Range(10, 100),
                Step = 1,
                Value = 100,
            };
            PlotGroupControl.Children.Add(ContactQualitySlider);

            SpurContactCalculationType = new SelectControl()
            {
                Label = Plugin.Properties.Resources.IDS_ContactCalculationType,
            };
            _normalContactCalculcationItem = new SelectControlItem
            {
                Text = Plugin.Properties.Resources.IDS_NormalContactCalculation,
            };
            SpurContactCalculationType.Items.Add(_normalContactCalculcationItem);
            _singleToothContactCalculcationItem = new SelectControlItem
            {
                Text = Plugin.Properties.Resources.IDS_SingleToothContactCalculation,
            };
            SpurContactCalculationType.Items.Add(_singleToothContactCalculcationItem);
            SpurContactCalculationType.SelectedItem = _normalContactCalculcationItem;
            PlotGroupControl.Children.Add(SpurContactCalculationType);

            // Each grid row holds a count input in column 0, its index slider in column 1 and, in
            // column 2, a read-only value box linked to the slider. Columns 0 and 2 are sized to
            // their content.
            var endSectionGroup = new GridControl()
            {
                RowCount = 4,
                ColumnCount = 4,
            };
            endSectionGroup.SetAutoWidth(0);
            endSectionGroup.SetAutoWidth(2);
            endSectionGroup.WidthRatios[3] = -1;

            PlotGroupControl.Children.Add(endSectionGroup);

            var endSectionValueLabel = new NumericInputControl()
            {
                IsReadOnly = true,
                MinWidth = 40,
                MaxWidth = 40,
                LabelPadding = LabelPadding.NoPadding,
                LabelPosition = LabelPosition.Right,
            };

            endSectionGroup.SetControl(0, 2, endSectionValueLabel);

            MaxEndSectionsControl = new NumericInputControl
            {
                Label = Plugin.Properties.Resources.IDS_AccuracySliderLbl,
                HintText = Plugin.Properties.Resources.IDS_MaxEndSectionsControlHint,
                LabelPosition = LabelPosition.Right,
                MinWidth = 60,
                MaxWidth = 60,
                Min = 20,
                IsIntegral = true
            };
            endSectionGroup.SetControl(0, 0, MaxEndSectionsControl);

            // The range and value set here are replaced by LoadDialogData and by
            // UpdateSliderLimits.
            EndSectionSlider = new SliderControl
            {
                Label = Plugin.Properties.Resources.IDS_EndSectionSelection,
                LabelPosition = LabelPosition.Right,
                Range = new Range(1, 100),
                Step = 1,
                Value = 0,
                LinkedInputControl = endSectionValueLabel,
            };
            endSectionGroup.SetControl(0, 1, EndSectionSlider);

            var gearingPositionValueLabel = new NumericInputControl()
            {
                IsReadOnly = true,
                MinWidth = 40,
                MaxWidth = 40,
                LabelPadding = LabelPadding.NoPadding,
                LabelPosition = LabelPosition.Right,
            };

            endSectionGroup.SetControl(1, 2, gearingPositionValueLabel);

            MaxGearingPositionsControl = new NumericInputControl
            {
                Label = Plugin.Properties.Resources.IDS_AccuracySliderLbl,
                HintText = Plugin.Properties.Resources.IDS_MaxGearingPositionsControlHint,
                LabelPosition = LabelPosition.Right,
                MinWidth = 60,
                MaxWidth = 60,
                Min = 20,
                IsIntegral = true
            };
            endSectionGroup.SetControl(1, 0, MaxGearingPositionsControl);

            // The initial range of 0 to 30 is replaced by the same code paths as for the
            // end-section slider.
            GearingPositionSlider = new SliderControl
            {
                Label = Plugin.Properties.Resources.IDS_CurrentGearingPositionSelection,
                LabelPosition = LabelPosition.Right,
                Range = new Range(0, 30),
                Step = 1,
                Value = 0,
                LinkedInputControl = gearingPositionValueLabel,
            };
            endSectionGroup.SetControl(1, 1, GearingPositionSlider);

            var typeAnalysisGroup = new GridControl()
            {
                RowCount = 1,
                ColumnCount = 5,
            };

            PlotGroupControl.Children.Add(typeAnalysisGroup);

            AnalysisGearSelection = new AnalysisGearSelection();
            typeAnalysisGroup.SetControl(0, 0, AnalysisGearSelection);
            typeAnalysisGroup.SetAutoWidth(0);
            // The last of the five columns gets a width ratio of -1; only columns 0 and 1 receive
            // controls.
            typeAnalysisGroup.WidthRatios[typeAnalysisGroup.ColumnCount - 1] = -1;

            AnalyseButton = new ButtonControl()
            {
                Icon = Utils.LoadIcon("document_refresh"),
                HintText = Plugin.Properties.Resources.IDS_RefreshAnimationWindow,
                MaxWidth = 200,
            };
            typeAnalysisGroup.SetControl(0, 1, AnalyseButton);
            typeAnalysisGroup.SetAutoWidth(1);

            PlotPrecisionControl = new SelectControl
            {
                Label = Plugin.Properties.Resources.IDS_BorderPrecision,
                LabelPosition = LabelPosition.Top,
                Mode = SelectControlMode.Select,
            };
            _normalPrecisionSelectItem = new SelectControlItem
            {
                Text = Plugin.Properties.Resources.IDS_Normal
            };
            PlotPrecisionControl.Items.Add(_normalPrecisionSelectItem);
            _increasedPrecisionSelectItem = new SelectControlItem
            {
                Text = Plugin.Properties.Resources.IDS_Increased
            };
            PlotPrecisionControl.Items.Add(_increasedPrecisionSelectItem);
            PlotGroupControl.Children.Add(PlotPrecisionControl);
            // The default selection is made by index after both items are added; index 0 is
            // _normalPrecisionSelectItem.
            PlotPrecisionControl.SelectedIndex = 0;

            SlipSpeedSelectControl = new SelectControl
            {
                Label = Plugin.Properties.Resources.IDS_SlipSpeedPlotTypeLabel,
                LabelPosition = LabelPosition.Top,
                Mode = SelectControlMode.Select,
            };
            _absoluteSpeedSelectItem = new SelectControlItem
            {
                Text = Plugin.Properties.Resources.IDS_AbsoluteSpeedPlotType
            };
            SlipSpeedSelectControl.Items.Add(_absoluteSpeedSelectItem);
            _slipCoefficientSelectItem = new SelectControlItem
            {
                Text = Plugin.Properties.Resources.IDS_SlipCoefficientPlotType
            };
            SlipSpeedSelectControl.Items.Add(_slipCoefficientSelectItem);
            PlotGroupControl.Children.Add(SlipSpeedSelectControl);
            // Index 0 is _absoluteSpeedSelectItem, matching the default absolute-speed axis labels
            // given to SlipSpeedPlot.
            SlipSpeedSelectControl.SelectedIndex = 0;

            // The panel is docked to fill its host. Its two column styles come from
            // AddPlotPanelStyles below.
            GraphPanel = new System.Windows.Forms.TableLayoutPanel
            {
                Size = new System.Drawing.Size(100, 100),
                RowCount = 2,
                ColumnCount = 2,
                Dock = System.Windows.Forms.DockStyle.Fill,
            };

            ContactLinePlot = new PlotControl
                (Plugin.Properties.Resources.IDS_TimeLabel,
                Plugin.Properties.Resources.IDS_TimeUnits,
                Plugin.Properties.Resources.IDS_ContactLengthAxisLabel,
                Plugin.Properties.Resources.IDS_DistanceUnits)
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };

            // TableLayoutPanel.Controls.Add takes column then row, so this plot sits at column 0,
            // row 0.
            GraphPanel.Controls.Add(ContactLinePlot, 0, 0);

            ContactStressPlot = new PlotControl
                (
                Plugin.Properties.Resources.IDS_TimeLabel,
                Plugin.Properties.Resources.IDS_TimeUnits,
                Plugin.Properties.Resources.IDS_ContactStressAxisLabel,
                Plugin.Properties.Resources.IDS_PressureUnits)
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };

            // Column 1, row 1: the bottom-right cell.
            GraphPanel.Controls.Add(ContactStressPlot, 1, 1);

            SlipSpeedPlot = new PlotControl
                (
                Plugin.Properties.Resources.IDS_TimeLabel,
                Plugin.Properties.Resources.IDS_TimeUnits,
                Plugin.Properties.Resources.IDS_SlipSpeedAbsoluteAxisLabel,
                Plugin.Properties.Resources.IDS_SpeedUnits)
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };

            // Column 1, row 0: the top-right cell.
            GraphPanel.Controls.Add(SlipSpeedPlot, 1, 0);

            BendingStressPlot = new PlotControl
                (Plugin.Properties.Resources.IDS_TimeLabel,
                Plugin.Properties.Resources.IDS_TimeUnits,
                Plugin.Properties.Resources.IDS_BendingStressAxisLabel,
                Plugin.Properties.Resources.IDS_PressureUnits)
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };

            // Column 0, row 1: the bottom-left cell.
            GraphPanel.Controls.Add(BendingStressPlot, 0, 1);

            AddPlotPanelStyles();

            // The WinForms panel enters the dialog through a NativeControl that wraps it in a
            // WinFormsWindow.
            var nativeControl = new NativeControl
            {
                Label = Plugin.Properties.Resources.IDS_Plots,
                LabelPosition = LabelPosition.Right,
                Window = new WinFormsWindow(GraphPanel),
            };

            PlotGroupControl.Children.Add(nativeControl);

            var graphButtonsGroup = new GridControl()
            {
                ColumnCount = 2,
                RowCount = 1,
            };

            ViewBendingStressButton = new ButtonControl
            {
                Icon = Utils.LoadIcon("ShowExtremum"),
                HintText = Plugin.Properties.Resources.IDS_MaximumBendingStressPosition,
                HorizontalAlignment = HorizontalAlignment.Left,
            };
            graphButtonsGroup.SetControl(0, 0, ViewBendingStressButton);

            ViewContactStressButton = new ButtonControl
            {
                Icon = Utils.LoadIcon("ShowExtremum"),
                HintText = Plugin.Properties.Resources.IDS_MaximumContactStressPosition,
                HorizontalAlignment = HorizontalAlignment.Left,
            };
            graphButtonsGroup.SetControl(0, 1, ViewContactStressButton);

            PlotGroupControl.Children.Add(graphButtonsGroup);
        }

        private void OnContourStandardChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            UpdateControlsAvailability();
        }

        private void OnRadioButtonsValueChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            // Raised for animation speed changes; the selection is read back later in
            // LoadDialogDataFromControls.
            InputChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnNumericInputControlValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Shared by the cutter inputs, the rack radius and the three drive inputs; any value
            // change raises InputChanged.
            InputChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Refreshes availability in each group. The contour group receives the source-contour and
        /// calculation-standard selectors from GeometricParametersGroup. InputChanged is raised
        /// last, once the state has been refreshed.
        /// </summary>
        private void UpdateControlsAvailability()
        {
            GeometricParametersGroup.UpdateAvalability();
            MainParametersGroup.UpdateAvailability();
            AccuracyAnalysisControl.UpdateAvailability();
            CorrectionParametersGroup.UpdateAvailability();
            ContourInputGroupControl.UpdateControlsAvailability(GeometricParametersGroup.SourceContourComboBox, GeometricParametersGroup.GeometricCalcStandardSelectControl);
            BindingGridControl.UpdateAvailability();
            StandardizedOperatingGroup.UpdateAvailability();
            InputChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A pairing change rebuilds the tool list and the analysis-standard list. Neither call
        /// passes a selection, so both reset to their defaults for the new pairing.
        /// </summary>
        private void OnPairingChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            PopulateToolParameters();
            PopulateStandardControlItems();
        }

        /// <summary>
        /// Rebuilds the analysis-standard list for the pairing type. Internal pairings get
        /// _gost19274AnalysisItem, _dinIso21771AnalysisItem and _numericalComputationAnalysisItem.
        /// Any other pairing gets _gost16532AnalysisItem in place of the first one. The selection
        /// is the item passed in or, when null, the first item of the list.
        /// </summary>
        private void PopulateStandardControlItems(SelectControlItem selected = null)
        {
            // The rebuild runs with events suppressed, so LoadDialogData sets the visibility of
            // the DIN toggle and the roller group itself afterwards.
            using (AnalysisStandardComboBox.SuppressEvents())
            {
                // The selection is cleared before Items.Clear, so that no removed item stays
                // selected.
                AnalysisStandardComboBox.SelectedIndex = -1;
                AnalysisStandardComboBox.Items.Clear();

                if (GeometricParametersGroup.PairingTypeRadioBtns.SelectedEnum == Type.Internal)
                {
                    AnalysisStandardComboBox.Items.Add(_gost19274AnalysisItem);
                    AnalysisStandardComboBox.Items.Add(_dinIso21771AnalysisItem);
                    AnalysisStandardComboBox.Items.Add(_numericalComputationAnalysisItem);
                    AnalysisStandardComboBox.SelectedItem = selected ?? _gost19274AnalysisItem;
                }
                else
                {
                    AnalysisStandardComboBox.Items.Add(_gost16532AnalysisItem);
                    AnalysisStandardComboBox.Items.Add(_dinIso21771AnalysisItem);
                    AnalysisStandardComboBox.Items.Add(_numericalComputationAnalysisItem);
                    AnalysisStandardComboBox.SelectedItem = selected ?? _gost16532AnalysisItem;
                }
            }
        }

        /// <summary>
        /// Builds the tool selector and the five cutter inputs. Only the inputs that fit the chosen
        /// tool are visible; see ToggleToolParametersVisibility.
        /// </summary>
        private void BuildToolControl()
        {
            ToolGroup = new GroupControl
            {
                Label = Plugin.Properties.Resources.IDS_ToolTabName,
                Orientation = GroupControlOrientation.Vertical
            };

            ToolSelectControl = new SelectControl
            {
                Label = Plugin.Properties.Resources.IDS_ToolSelectionLabel,
                Mode = SelectControlMode.Select
            };

            ToolGroup.Children.Add(ToolSelectControl);

            // Subscribed before PopulateToolParameters runs. That method suppresses events and
            // applies visibility on its own.
            ToolSelectControl.SelectedItemChanged += OnSelectedItemChanged;

            PinionCutterTeethNumberControl = new NumericInputControl()
            {
                Label = Plugin.Properties.Resources.IDS_PinionCutterTeethNumber,
                IsIntegral = true,
            };
            ToolGroup.Children.Add(PinionCutterTeethNumberControl);

            PinionCutterShiftControl = new NumericInputControl()
            {
                Label = Plugin.Properties.Resources.IDS_PinionCutterShiftCoefficientLabel,
                AllowVariable = true
            };
            ToolGroup.Children.Add(PinionCutterShiftControl);

            GearCutterTeethNumberControl = new NumericInputControl()
            {
                Label = Plugin.Properties.Resources.IDS_GearCutterTeethNumber,
                IsIntegral = true,
            };
            ToolGroup.Children.Add(GearCutterTeethNumberControl);

            GearCutterShiftControl = new NumericInputControl()
            {
                Label = Plugin.Properties.Resources.IDS_GearCutterShiftCoefficientLabel,
                AllowVariable = true
            };
            ToolGroup.Children.Add(GearCutterShiftControl);

            RackRadiusCoefficient = new NumericInputControl()
            {
                Label = Plugin.Properties.Resources.IDS_RackRadiusCoefficient,
                AllowVariable = true
            };
            ToolGroup.Children.Add(RackRadiusCoefficient);

            PopulateToolParameters();
        }

        private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            ToggleToolParametersVisibility();

            InputChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Chooses the visible cutter inputs by comparing the selected item's text with the
        /// tool-name resources. Gear cutter shows the four pinion and gear cutter inputs, rack
        /// shows only the rack radius coefficient and milling cutter shows none. Text matching none
        /// of them leaves visibility unchanged.
        /// </summary>
        private void ToggleToolParametersVisibility()
        {
            if (ToolSelectControl.SelectedItem.Text.Equals(Plugin.Properties.Resources.IDS_GearCutterToolName))
            {
                PinionCutterTeethNumberControl.IsVisible = true;
                PinionCutterShiftControl.IsVisible = true;
                GearCutterTeethNumberControl.IsVisible = true;
                GearCutterShiftControl.IsVisible = true;
                RackRadiusCoefficient.IsVisible = false;
            }
            else if (ToolSelectControl.SelectedItem.Text.Equals(Plugin.Properties.Resources.IDS_RackToolName))
            {
                PinionCutterTeethNumberControl.IsVisible = false;
                PinionCutterShiftControl.IsVisible = false;
                GearCutterTeethNumberControl.IsVisible = false;
                GearCutterShiftControl.IsVisible = false;
                RackRadiusCoefficient.IsVisible = true;
            }
            else if (ToolSelectControl.SelectedItem.Text.Equals(Plugin.Properties.Resources.IDS_MillingCutterToolName))
            {
                PinionCutterTeethNumberControl.IsVisible = false;
                PinionCutterShiftControl.IsVisible = false;
                GearCutterTeethNumberControl.IsVisible = false;
                GearCutterShiftControl.IsVisible = false;
                RackRadiusCoefficient.IsVisible = false;
            }
        }

        /// <summary>
        /// External pairings list milling cutter, rack and gear cutter at indices 0, 1 and 2; every
        /// other pairing lists gear cutter alone at index 0. New item instances are created on each
        /// call, so tool items are compared by text, not by reference.
        /// </summary>
        private void PopulateToolParameters()
        {
            using (ToolSelectControl.SuppressEvents())
            {
                ToolSelectControl.Items.Clear();
                if (GeometricParametersGroup.PairingTypeRadioBtns.SelectedEnum == Type.External)
                {
                    ToolSelectControl.Items.Add(new SelectControlItem
                    {
                        Text = Plugin.Properties.Resources.IDS_MillingCutterToolName,
                    });
                    ToolSelectControl.Items.Add(new SelectControlItem
                    {
                        Text = Plugin.Properties.Resources.IDS_RackToolName,
                    });
                }
                ToolSelectControl.Items.Add(new SelectControlItem
                {
                    Text = Plugin.Properties.Resources.IDS_GearCutterToolName,
                });
                // Index 0 is selected and visibility is applied directly, because the suppressed
                // selection event would not run OnSelectedItemChanged.
                ToolSelectControl.SelectedIndex = 0;
                ToggleToolParametersVisibility();
            }
        }
        #endregion

        #region Common functions

        #region Load Object to Controls

        /// <summary>
        /// Copies a GearPair's DialogData into the controls, sub-group by sub-group, and then into
        /// the tool, drive, plot, material, roller-diameter, analysis-standard and animation
        /// controls. Most assignments are wrapped in SuppressEvents, so loading does not run the
        /// change handlers for those controls.
        /// </summary>
        internal void LoadDialogData(GearPair gearPair)
        {
            var parameters = gearPair.Parameters;
            // The geometric parameters load first because PopulateToolParameters, called next,
            // reads the pairing type from GeometricParametersGroup.
            GeometricParametersGroup.LoadData(gearPair);
            MainParametersGroup.LoadData(gearPair);

            PopulateToolParameters();

            switch (parameters.TypeCalculationPlot)
            {
                case TypeCalculationPlot.Normal:
                    PlotPrecisionControl.SelectedItem = _normalPrecisionSelectItem;
                    break;
                case TypeCalculationPlot.Specified:
                    PlotPrecisionControl.SelectedItem = _increasedPrecisionSelectItem;
                    break;
            }

            using (ToolSelectControl.SuppressEvents())
            {
                // The index mapping mirrors PopulateToolParameters: internal has only gear cutter,
                // at 0; external uses 0 for milling cutter, 1 for rounded rack and 2 for gear
                // cutter.
                if (parameters.Type == Type.Internal)
                {
                    ToolSelectControl.SelectedIndex = 0;
                }
                else if (parameters.Type == Type.External)
                {
                    switch (parameters.GearManufacturingType)
                    {
                        case GearManufacturingType.MillingCutter: ToolSelectControl.SelectedIndex = 0; break;
                        case GearManufacturingType.RoundedRack: ToolSelectControl.SelectedIndex = 1; break;
                        case GearManufacturingType.GearCutter: ToolSelectControl.SelectedIndex = 2; break;
                    }
                }

                ToggleToolParametersVisibility();
            }

            AccuracyAnalysisControl.LoadData(parameters);
            CorrectionParametersGroup.LoadData(parameters);
            ContourInputGroupControl.LoadData(parameters.ContourInput, parameters.ContourStandard);
            PrecisionParametersGroupControl.LoadData(gearPair);

            using (PinionCutterTeethNumberControl.SuppressEvents())
            using (PinionCutterShiftControl.SuppressEvents())
            using (GearCutterTeethNumberControl.SuppressEvents())
            using (GearCutterShiftControl.SuppressEvents())
            using (RackRadiusCoefficient.SuppressEvents())
            {
                PinionCutterTeethNumberControl.Value = parameters.GearCutterInput.PinionCutterTeethNumber;
                PinionCutterShiftControl.Set(parameters.GearCutterInput.PinionCutterShift);
                GearCutterTeethNumberControl.Value = parameters.GearCutterInput.GearCutterTeethNumber;
                GearCutterShiftControl.Set(parameters.GearCutterInput.GearCutterShift);
                RackRadiusCoefficient.Set(parameters.RackInput.RackRadius);
            }

            using (DrivePowerControl.SuppressEvents())
            using (RevolutionsControl.SuppressEvents())
            using (TorqueControl.SuppressEvents())
            {
                DrivePowerControl.Set(parameters.OperatingCharacteristics.Power);
                RevolutionsControl.Set(parameters.OperatingCharacteristics.Revolutions);
                TorqueControl.Set(parameters.OperatingCharacteristics.Torque);
                // Each SelectedAnalysisParameters value leaves its two named inputs Unchecked and
                // locks the third. LoadDialogDataFromControls reverses this by testing which two
                // inputs are Unchecked.
                switch (parameters.OperatingCharacteristics.SelectedAnalysisParameters)
                {
                    case SelectedAnalysisParameters.PowerAndRevolutions:
                        UnlockControl(DrivePowerControl);
                        UnlockControl(RevolutionsControl);
                        LockControl(TorqueControl);
                        break;
                    case SelectedAnalysisParameters.RevolutionsAndTorque:
                        LockControl(DrivePowerControl);
                        UnlockControl(RevolutionsControl);
                        UnlockControl(TorqueControl);
                        break;
                    case SelectedAnalysisParameters.PowerAndTorque:
                        UnlockControl(DrivePowerControl);
                        LockControl(RevolutionsControl);
                        UnlockControl(TorqueControl);
                        break;
                }
            }

            using (ContactQualitySlider.SuppressEvents())
            {
                ContactQualitySlider.Value = parameters.OperatingCharacteristics.ContactQuality;
            }
            using (SpurContactCalculationType.SuppressEvents())
            {
                if (parameters.TypeCalculationSpurGearContact == TypeCalculationSpurGearContact.Normal)
                {
                    SpurContactCalculationType.SelectedItem = _normalContactCalculcationItem;
                }
                else if (parameters.TypeCalculationSpurGearContact == TypeCalculationSpurGearContact.OnlyOneTooth)
                {
                    SpurContactCalculationType.SelectedItem = _singleToothContactCalculcationItem;
                }
            }

            StandardizedOperatingGroup.LoadData(parameters);

            using (EndSectionSlider.SuppressEvents())
            {
                // The upper bound is count minus 1 because the slider holds a zero-based index; an
                // EndSectionsCount of 30 gives 0 to 29. The range is set before the value so that
                // the stored index falls inside it.
                EndSectionSlider.Range = new Range(0, parameters.OperatingCharacteristics.EndSectionsCount - 1);
                EndSectionSlider.Value = parameters.OperatingCharacteristics.SelectedEndSection;
            }
            using (GearingPositionSlider.SuppressEvents())
            {
                GearingPositionSlider.Range = new Range(0, parameters.OperatingCharacteristics.GearingPositionCount - 1);
                GearingPositionSlider.Value = parameters.OperatingCharacteristics.SelectedGearingPosition;
            }

            using (MaxEndSectionsControl.SuppressEvents())
            using (MaxGearingPositionsControl.SuppressEvents())
            {
                MaxEndSectionsControl.Value = parameters.OperatingCharacteristics.EndSectionsCount;
                MaxGearingPositionsControl.Value = parameters.OperatingCharacteristics.GearingPositionCount;
            }
            using (SlipSpeedSelectControl.SuppressEvents())
            {
                switch (parameters.OperatingCharacteristics.SlipSpeedPlotType)
                {
                    case SlipSpeedPlotType.AbsoluteSpeed:
                        SlipSpeedSelectControl.SelectedItem = _absoluteSpeedSelectItem;
                        break;
                    case SlipSpeedPlotType.SlipSpeedCoefficient:
                        SlipSpeedSelectControl.SelectedItem = _slipCoefficientSelectItem;
                        break;
                }
            }

            // Each material shows the stored name, or falls back to the 3D fragment's own material
            // name; see LoadMaterial.
            LoadMaterial(PinionMaterialNameControl, gearPair.Pinion.Value, gearPair.Parameters.OperatingCharacteristics.PinionMaterial);
            LoadMaterial(GearMaterialNameControl, gearPair.Gear.Value, gearPair.Parameters.OperatingCharacteristics.GearMaterial);

            var controlParameters = parameters.OperatingCharacteristics.StandardizedControlParameters;
            using (PinionMeasuringRollerDiameter.SuppressEvents())
            using (GearMeasuringRollerDiameter.SuppressEvents())
            {
                PinionMeasuringRollerDiameter.Set(controlParameters.PinionMeasuringRollerDiameter);
                // A custom diameter is shown Unchecked and kept as input. Otherwise the field is
                // Checked, so LoadFromIntermediate replaces it with the computed size.
                PinionMeasuringRollerDiameter.LockState = controlParameters.CustomPinionMeasuringRollerDiameter ? CheckState.Unchecked : CheckState.Checked;

                GearMeasuringRollerDiameter.Set(controlParameters.GearMeasuringRollerDiameter);
                GearMeasuringRollerDiameter.LockState = controlParameters.CustomGearMeasuringRollerDiameter ? CheckState.Unchecked : CheckState.Checked;
            }

            // PopulateStandardControlItems rebuilds the list for the current pairing type and
            // selects the item that matches the stored ControlStandard.
            using (AnalysisStandardComboBox.SuppressEvents())
            {
                switch (controlParameters.ControlStandard)
                {
                    case ControlStandard.Gost16532:
                        PopulateStandardControlItems(_gost16532AnalysisItem);
                        break;
                    case ControlStandard.Gost19274:
                        PopulateStandardControlItems(_gost19274AnalysisItem);
                        break;
                    case ControlStandard.DinIso21771:
                        PopulateStandardControlItems(_dinIso21771AnalysisItem);
                        break;
                    case ControlStandard.NumericalComputation:
                        PopulateStandardControlItems(_numericalComputationAnalysisItem);
                        break;
                }
            }

            // Visibility is set here because the selection above was made with events suppressed,
            // so the combo box handler did not run.
            DinIso21771ToggleControl.IsVisible = AnalysisStandardComboBox.SelectedItem == _dinIso21771AnalysisItem;
            ControlParametersGroup.IsVisible = !DinIso21771ToggleControl.IsVisible;

            using (DinIso21771ToggleControl.SuppressEvents())
            {
                // A true UseDin21773 maps to Unchecked, matching the save in
                // LoadDialogDataFromControls.
                if (parameters.OperatingCharacteristics.StandardizedControlParameters.UseDin21773)
                    DinIso21771ToggleControl.CheckState = CheckState.Unchecked;
                else
                    DinIso21771ToggleControl.CheckState = CheckState.Checked;
            }

            using (this.AnalysisGearSelection.SuppressEvents())
                AnalysisGearSelection.SelectedEnum = parameters.OperatingCharacteristics.AnalysisType;

            // Speed is matched to the item instances created in BuildMeshingAnalysisGridControl.
            switch (parameters.AnimationSpeed)
            {
                case AnimationSpeed.HalfSpeed:
                    AnimationSpeedControl.SelectedItem = _halfSpeedItemItem;
                    break;
                case AnimationSpeed.Regular:
                    AnimationSpeedControl.SelectedItem = _regularSpeedItem;
                    break;
                case AnimationSpeed.Double:
                    AnimationSpeedControl.SelectedItem = _doubleSpeedItem;
                    break;
            }
        }

        /// <summary>
        /// Shows the stored material name when it is non-null and non-empty. Otherwise it shows the
        /// fragment's material name, provided both the fragment and its material exist. If neither
        /// source gives a name, the control's text is left as it was.
        /// </summary>
        private void LoadMaterial(CompoundStringControl compoundStringControl, Fragment3D fragment, GearMaterial gearMaterial)
        {
            if (gearMaterial == null || gearMaterial.Name == "")
            {
                if (fragment != null)
                {
                    var material = fragment.Material;
                    if (material != null)
                    {
                        using (compoundStringControl.SuppressEvents())
                        {
                            compoundStringControl.Text = material.Name;
                        }
                    }
                }
            }
            else
            {
                compoundStringControl.Text = gearMaterial.Name;
            }
        }

        #endregion

        #region Save Control to Object

        /// <summary>
        /// Writes control values back into gearPair.Parameters. Selections are mapped by item
        /// reference or resource text; when nothing matches, the field keeps its previous value.
        /// Counts and indices are rounded from the numeric controls.
        /// </summary>
        internal void LoadDialogDataFromControls(GearPair gearPair)
        {
            DialogData parameters = gearPair.Parameters;
            // The tool type comes from the selected item's text, the same comparison
            // ToggleToolParametersVisibility uses.
            if (ToolSelectControl.SelectedItem.Text.Equals(Plugin.Properties.Resources.IDS_MillingCutterToolName))
            {
                parameters.GearManufacturingType = GearManufacturingType.MillingCutter;
            }
            else if (ToolSelectControl.SelectedItem.Text.Equals(Plugin.Properties.Resources.IDS_RackToolName))
            {
                parameters.GearManufacturingType = GearManufacturingType.RoundedRack;
            }
            else if (ToolSelectControl.SelectedItem.Text.Equals(Plugin.Properties.Resources.IDS_GearCutterToolName))
            {
                parameters.GearManufacturingType = GearManufacturingType.GearCutter;
            }

            MainParametersGroup.SaveFromControls(gearPair);
            GeometricParametersGroup.SaveFromControls(gearPair);

            if (PlotPrecisionControl.SelectedItem == _normalPrecisionSelectItem)
            {
                parameters.TypeCalculationPlot = TypeCalculationPlot.Normal;
            }
            else if (PlotPrecisionControl.SelectedItem == _increasedPrecisionSelectItem)
            {
                parameters.TypeCalculationPlot = TypeCalculationPlot.Specified;
            }

            AccuracyAnalysisControl.LoadDataFromControls(parameters);
            CorrectionParametersGroup.LoadDataFromControls(parameters);
            ContourInputGroupControl.LoadDataFromControls(parameters.ContourInput);
            // Math.Round uses banker's rounding by default, so 20.5 becomes 20 and 21.5 becomes 22
            // before the cast to int.
            parameters.GearCutterInput.PinionCutterTeethNumber = (int)System.Math.Round(PinionCutterTeethNumberControl.Value);
            parameters.GearCutterInput.PinionCutterShift.SetValue(PinionCutterShiftControl);
            parameters.GearCutterInput.GearCutterTeethNumber = (int)System.Math.Round(GearCutterTeethNumberControl.Value);
            parameters.GearCutterInput.GearCutterShift.SetValue(GearCutterShiftControl);
            parameters.RackInput.RackRadius.SetValue(RackRadiusCoefficient);
            PrecisionParametersGroupControl.SaveFromControls(gearPair);

            // New GearMaterial objects are created on every save, each carrying only the name
            // taken from the text controls.
            parameters.OperatingCharacteristics.PinionMaterial = new GearMaterial();
            parameters.OperatingCharacteristics.PinionMaterial.Name = PinionMaterialNameControl.Text;
            parameters.OperatingCharacteristics.GearMaterial = new GearMaterial();
            parameters.OperatingCharacteristics.GearMaterial.Name = GearMaterialNameControl.Text;

            parameters.OperatingCharacteristics.Power.SetValue(DrivePowerControl);
            parameters.OperatingCharacteristics.Revolutions.SetValue(RevolutionsControl);
            parameters.OperatingCharacteristics.Torque.SetValue(TorqueControl);
            parameters.OperatingCharacteristics.ContactQuality = ContactQualitySlider.Value;
            if (SpurContactCalculationType.SelectedItem == _normalContactCalculcationItem)
            {
                parameters.TypeCalculationSpurGearContact = TypeCalculationSpurGearContact.Normal;
            }
            else if (SpurContactCalculationType.SelectedItem == _singleToothContactCalculcationItem)
            {
                parameters.TypeCalculationSpurGearContact = TypeCalculationSpurGearContact.OnlyOneTooth;
            }

            StandardizedOperatingGroup.LoadDialogDataFromControls(parameters);

            // IsChecked is true for an Unchecked control. The first unlocked pair wins, tested in
            // the order power and revolutions, power and torque, then revolutions and torque. With
            // fewer than two unlocked inputs, the stored choice is left unchanged.
            if (IsChecked(DrivePowerControl) && IsChecked(RevolutionsControl))
            {
                parameters.OperatingCharacteristics.SelectedAnalysisParameters = SelectedAnalysisParameters.PowerAndRevolutions;
            }
            else if (IsChecked(DrivePowerControl) && IsChecked(TorqueControl))
            {
                parameters.OperatingCharacteristics.SelectedAnalysisParameters = SelectedAnalysisParameters.PowerAndTorque;
            }
            else if (IsChecked(RevolutionsControl) && IsChecked(TorqueControl))
            {
                parameters.OperatingCharacteristics.SelectedAnalysisParameters = SelectedAnalysisParameters.RevolutionsAndTorque;
            }
            // Slider ranges are refreshed from the count inputs before the counts and indices are
            // read, so both are saved against the same limits.
            UpdateSliderLimits();
            parameters.OperatingCharacteristics.EndSectionsCount = (int)System.Math.Round(MaxEndSectionsControl.Value);
            parameters.OperatingCharacteristics.SelectedEndSection = (int)System.Math.Round(EndSectionSlider.Value);
            parameters.OperatingCharacteristics.GearingPositionCount = (int)System.Math.Round(MaxGearingPositionsControl.Value);
            parameters.OperatingCharacteristics.SelectedGearingPosition = (int)System.Math.Round(GearingPositionSlider.Value);

            if (SlipSpeedSelectControl.SelectedItem == _absoluteSpeedSelectItem)
            {
                parameters.OperatingCharacteristics.SlipSpeedPlotType = SlipSpeedPlotType.AbsoluteSpeed;
            }
            else if (SlipSpeedSelectControl.SelectedItem == _slipCoefficientSelectItem)
            {
                parameters.OperatingCharacteristics.SlipSpeedPlotType = SlipSpeedPlotType.SlipSpeedCoefficient;
            }

            parameters.OperatingCharacteristics.AnalysisType = AnalysisGearSelection.SelectedEnum;

            var controlParameters = parameters.OperatingCharacteristics.StandardizedControlParameters;
            controlParameters.PinionMeasuringRollerDiameter.SetValue(PinionMeasuringRollerDiameter);
            // The custom flag is true exactly when the lock is Unchecked, which is the inverse of
            // the mapping in LoadDialogData.
            controlParameters.CustomPinionMeasuringRollerDiameter = PinionMeasuringRollerDiameter.LockState == CheckState.Unchecked;

            controlParameters.GearMeasuringRollerDiameter.SetValue(GearMeasuringRollerDiameter);
            controlParameters.CustomGearMeasuringRollerDiameter = GearMeasuringRollerDiameter.LockState == CheckState.Unchecked;

            if (AnalysisStandardComboBox.SelectedItem == _gost16532AnalysisItem)
                controlParameters.ControlStandard = ControlStandard.Gost16532;
            else if (AnalysisStandardComboBox.SelectedItem == _gost19274AnalysisItem)
                controlParameters.ControlStandard = ControlStandard.Gost19274;
            else if (AnalysisStandardComboBox.SelectedItem == _dinIso21771AnalysisItem)
                controlParameters.ControlStandard = ControlStandard.DinIso21771;
            else if (AnalysisStandardComboBox.SelectedItem == _numericalComputationAnalysisItem)
                controlParameters.ControlStandard = ControlStandard.NumericalComputation;

            // An Unchecked toggle saves UseDin21773 as true, mirroring LoadDialogData.
            controlParameters.UseDin21773 = DinIso21771ToggleControl.CheckState == CheckState.Unchecked;

            if (AnimationSpeedControl.SelectedItem == _halfSpeedItemItem)
            {
                parameters.AnimationSpeed = AnimationSpeed.HalfSpeed;
            }
            else if (AnimationSpeedControl.SelectedItem == _regularSpeedItem)
            {
                parameters.AnimationSpeed = AnimationSpeed.Regular;
            }
            else if (AnimationSpeedControl.SelectedItem == _doubleSpeedItem)
            {
                parameters.AnimationSpeed = AnimationSpeed.Double;
            }
        }

        /// <summary>
        /// Returns true when the control is Unchecked, which marks it as an input under this code's
        /// lock convention. It is used only to choose SelectedAnalysisParameters.
        /// </summary>
        private bool IsChecked(NumericInputControl control)
        {
            return control.LockState == CheckState.Unchecked;
        }

        #endregion

        #region Gearing Preview

        /// <summary>
        /// The binding group depends on GeometricParametersGroup and on this instance. It is then
        /// registered with both parameter groups, so MainParametersGroup must already exist.
        /// </summary>
        private void BuildBindingControl()
        {
            BindingGridControl = new GearingBindingGroup(GeometricParametersGroup, this);
            MainParametersGroup.CenterDistanceAvailable = BindingGridControl;
            GeometricParametersGroup.ModelTypesAvailable = BindingGridControl;
        }

        private void BuildContourCharacteristicsGrid()
        {
            ContourInputGroupControl = new ContourInputGroupControl(_standardValuesLoader, this);
        }

        private void BuildStandardGrid()
        {
            GeometricParametersGroup = new GeometricParametersGroup(_standardValuesLoader, this, BuildType3DSelectControl.BuildMode.Both);
        }

        /// <summary>
        /// MainParametersGroup receives three selectors owned by GeometricParametersGroup, which
        /// must therefore already be built.
        /// </summary>
        private void BuildMainParametersGrid()
        {
            MainParametersGroup = new MainParametersGroup(_standardValuesLoader, this, GeometricParametersGroup.ModelRadioBtns,
                GeometricParametersGroup.CalcOffsetsGroup, GeometricParametersGroup.GeometricCalcStandardSelectControl);
        }

        /// <summary>
        /// Builds the geometric analysis section. It holds read-only gearing angle and coefficient
        /// outputs, the preview view with a drag bar beneath it, a row of animation buttons, a row
        /// of preview buttons and the animation speed toggle.
        /// </summary>
        private void BuildMeshingAnalysisGridControl()
        {
            GearingAnalysisGroup = new GroupControl
            {
                Orientation = GroupControlOrientation.Vertical,
                Label = Plugin.Properties.Resources.IDS_GeomerticalAnalysisLabel,
                MinWidth = 50,
            };

            GearingAngleControl = new NumericInputControl
            {
                Label = Plugin.Properties.Resources.IDS_GearingAngle,
                IsReadOnly = true,
                Unit = StandardUnits.Angle.Degree,
            };
            GearingAnalysisGroup.Add(GearingAngleControl);

            // Both coefficient outputs have ranges starting at 1. Their values are written only by
            // LoadFromIntermediate.
            TransverseGearingCoefficientControl = new NumericInputControl
            {
                Label = Plugin.Properties.Resources.IDS_TransverseGearingCoefficient,
                IsReadOnly = true,
                Range = new Range(1, double.MaxValue),
            };
            GearingAnalysisGroup.Children.Add(TransverseGearingCoefficientControl);

            GeneralGearingCoefficientControl = new NumericInputControl
            {
                Label = Plugin.Properties.Resources.IDS_GeneralGearingCoefficient,
                IsReadOnly = true,
                Range = new Range(1, double.MaxValue),
            };
            GearingAnalysisGroup.Children.Add(GeneralGearingCoefficientControl);

            // Its minimum size uses MinimumPreviewHeight, the same bound the drag handler
            // enforces.
            GearingPreviewControl = new Control
            {
                MinimumSize = new Size(50, MinimumPreviewHeight),
                DrawPaperBorder = false,
                Border = false,
            };

            var window = new WinFormsWindow(GearingPreviewControl);
            PreviewNativeControl = new NativeControl
            {
                Window = window,
            };
            GearingAnalysisGroup.Children.Add(PreviewNativeControl);

            //slider to resize tool window
            var wpfSlider = new Thumb()
            {
                Height = 3,
                Cursor = System.Windows.Input.Cursors.SizeNS,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch
            };
            // Dragging this 3-pixel WPF Thumb changes the preview height through OnThumbDragDelta.
            // The thumb reaches the dialog through a WPFWindow inside a NativeControl.
            wpfSlider.DragDelta += OnThumbDragDelta;

            var wpfWindow = new SelroLia.Dialogs.WPFWindow(wpfSlider);
            var wpfControl = new NativeControl()
            {
                Window = wpfWindow,
            };
            GearingAnalysisGroup.Children.Add(wpfControl);

            StartForwardAnimationControl = new ButtonControl()
            {
                Icon = Utils.LoadIcon("startsimulation"),
                HintText = Plugin.Properties.Resources.IDS_StartAnimation,
            };
            StopForwardAnimationControl = new ButtonControl()
            {
                Icon = Utils.LoadIcon("stopsimulation"),
                HintText = Plugin.Properties.Resources.IDS_StopAnimation,
            };
            PreviousStepAnimationControl = new ButtonControl()
            {
                Icon = Utils.LoadIcon("stepbacksimulation"),
                HintText = Plugin.Properties.Resources.IDS_StepBackward,
            };
            NextStepAnimationControl = new ButtonControl()
            {
                Icon = Utils.LoadIcon("stepsimulation"),
                HintText = Plugin.Properties.Resources.IDS_StepForward
            };

            var animationButtonsGroup = SelroLiaUtils.GetCompactHorizontalGridControl(
                StartForwardAnimationControl,
                StopForwardAnimationControl,
                PreviousStepAnimationControl,
                NextStepAnimationControl);
            animationButtonsGroup.HorizontalAlignment = HorizontalAlignment.Center;
            GearingAnalysisGroup.Children.Add(animationButtonsGroup);

            Build2DModelControl = new ButtonControl()
            {
                Icon = Utils.LoadIcon("document_refresh"),
                HintText = Plugin.Properties.Resources.IDS_RefreshAnimationWindow
            };
            ToggleAnimationZoomControl = new ButtonControl()
            {
                Icon = Utils.LoadIcon("zoom"),
                HintText = Plugin.Properties.Resources.IDS_Zoom,
            };
            // Placed in the preview button row with no icon or hint set here.
            NextIntersection = new ButtonControl();

            ResizePreviewControl = new ButtonControl()
            {
                Icon = Utils.LoadIcon("expand"),
                HintText = Plugin.Properties.Resources.IDS_ExpandView,
            };

            var previewButtonsGroup = SelroLiaUtils.GetCompactHorizontalGridControl(
                Build2DModelControl,
                ToggleAnimationZoomControl,
                NextIntersection,
                ResizePreviewControl);
            previewButtonsGroup.HorizontalAlignment = HorizontalAlignment.Center;
            GearingAnalysisGroup.Children.Add(previewButtonsGroup);

            AnimationSpeedControl = new SelectControl
            {
                Mode = SelectControlMode.Toggle,
                HorizontalAlignment = HorizontalAlignment.Center,
            };
            _halfSpeedItemItem = new SelectControlItem
            {
                Icon = Utils.LoadIcon("speedx05"),
            };
            AnimationSpeedControl.Items.Add(_halfSpeedItemItem);
            _regularSpeedItem = new SelectControlItem
            {
                Icon = Utils.LoadIcon("speedx1"),
            };
            AnimationSpeedControl.Items.Add(_regularSpeedItem);
            // Regular speed is selected before the double item is added; the item order stays
            // half, regular, double.
            AnimationSpeedControl.SelectedItem = _regularSpeedItem;
            _doubleSpeedItem = new SelectControlItem
            {
                Icon = Utils.LoadIcon("speedx2"),
            };
            AnimationSpeedControl.Items.Add(_doubleSpeedItem);

            GearingAnalysisGroup.Children.Add(AnimationSpeedControl);
        }

        /// <summary>
        /// Adds the drag change, rounded up, to the current height and clamps only the lower end.
        /// From 150, a change of -12.4 rounds to -12, giving 138, which is clamped to 150. A change
        /// of 7.2 rounds to 8, giving 158.
        /// </summary>
        private void OnThumbDragDelta(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            var height = GearingPreviewControl.Size.Height + (int)System.Math.Ceiling(e.VerticalChange);
            if (height < MinimumPreviewHeight)
            {
                height = MinimumPreviewHeight;
            }
            GearingPreviewControl.Size = new Size(GearingPreviewControl.Size.Width, height);
        }

        /// <summary>
        /// Loads the binding data. The preview is refreshed only when both the 2D pinion and the 2D
        /// gear exist; otherwise it keeps whatever it showed.
        /// </summary>
        public void LoadData(GearPair pair)
        {
            BindingGridControl.LoadData(pair);
            if (pair.Pinion2D.GetValue() != null && pair.Gear2D.GetValue() != null)
            {
                UpdatePreview(pair);
            }
        }

        /// <summary>
        /// Dialog fields are saved first, then the binding group writes its own values into the
        /// same pair.
        /// </summary>
        internal void UpdateGearPairFromControls(GearPair gearPair)
        {
            LoadDialogDataFromControls(gearPair);
            BindingGridControl.UpdataGearPairFromControls(gearPair);
        }

        internal void LockGearTypeControls()
        {
            GeometricParametersGroup.LockGearTypeControls();
        }

        /// <summary>
        /// Shows the document and page of the 2D pinion fragment and applies ZoomLimits. With no
        /// pair or no pinion fragment, the document and page are cleared.
        /// </summary>
        internal void UpdatePreview(GearPair gearPair)
        {
            if (gearPair != null && gearPair.Pinion2D.GetValue() != null)
            {
                Fragment pinion = gearPair.Pinion2D.Value;
                GearingPreviewControl.Document = pinion.Document;
                GearingPreviewControl.Page = pinion.Page;
                GearingPreviewControl.ZoomLimits();
            }
            else
            {
                GearingPreviewControl.Document = null;
                GearingPreviewControl.Page = null;
            }
        }

        #endregion

        #region Updating UI

        /// <summary>
        /// Pushes calculation results into output fields. Read-only outputs are replaced when their
        /// data is present. Drive inputs and roller diameters are replaced only when not Unchecked,
        /// so values entered as inputs stay. Variable is set to null along with each written value.
        /// </summary>
        internal void LoadFromIntermediate(GearData gearData, InputParametersGostDefine standardizedInputParameters, DialogData data)
        {
            LoadMessage(gearData.ResultMessage);

            var borders = gearData.GearingBorders;
            if (borders != null)
            {
                // GearingAngle arrives in radians and is converted for the degree-unit control.
                GearingAngleControl.Set(Utils.RadiansToDegree(borders.GearingAngle));
            }
            if (gearData.GearingCoefficients != null)
            {
                using (TransverseGearingCoefficientControl.SuppressEvents())
                using (GeneralGearingCoefficientControl.SuppressEvents())
                {
                    TransverseGearingCoefficientControl.Value = gearData.GearingCoefficients.TransverseGearingCoefficient;
                    TransverseGearingCoefficientControl.Variable = null;
                    GeneralGearingCoefficientControl.Value = gearData.GearingCoefficients.GeneralGearingCoefficient;
                    GeneralGearingCoefficientControl.Variable = null;

                }
            }

            if (gearData.PowerCharacteristics != null)
            {
                using (DrivePowerControl.SuppressEvents())
                using (TorqueControl.SuppressEvents())
                using (RevolutionsControl.SuppressEvents())
                {
                    // With PowerAndRevolutions selected, only TorqueControl is Checked, so torque
                    // is the only drive value replaced by the computed one.
                    if (DrivePowerControl.LockState != CheckState.Unchecked)
                    {
                        DrivePowerControl.Value = gearData.PowerCharacteristics.Power;
                        DrivePowerControl.Variable = null;
                    }
                    if (TorqueControl.LockState != CheckState.Unchecked)
                    {
                        TorqueControl.Value = gearData.PowerCharacteristics.Torque;
                        TorqueControl.Variable = null;
                    }
                    if (RevolutionsControl.LockState != CheckState.Unchecked)
                    {
                        RevolutionsControl.Value = gearData.PowerCharacteristics.Revolution;
                        RevolutionsControl.Variable = null;
                    }
                }
            }

            AccuracyAnalysisControl.LoadFromIntermediate(gearData, data);
            StandardizedOperatingGroup.LoadFromIntermediate(gearData, data);
            ContourInputGroupControl.LoadFromIntermediate(gearData, data);
            MainParametersGroup.LoadFromIntermediate(gearData);
            CorrectionParametersGroup.LoadFromIntermediate(gearData, data);
            // Both roller diameters take the same computed RollDiameterSize when locked.
            if (GearMeasuringRollerDiameter.LockState == CheckState.Checked)
            {
                using (GearMeasuringRollerDiameter.SuppressEvents())
                {
                    GearMeasuringRollerDiameter.Value = standardizedInputParameters.RollDiameterSize;
                    GearMeasuringRollerDiameter.Variable = null;
                }
            }
            if (PinionMeasuringRollerDiameter.LockState == CheckState.Checked)
            {
                using (PinionMeasuringRollerDiameter.SuppressEvents())
                {
                    PinionMeasuringRollerDiameter.Value = standardizedInputParameters.RollDiameterSize;
                    PinionMeasuringRollerDiameter.Variable = null;
                }
            }
        }

        /// <summary>
        /// A new view model is built on each call; a null message falls back to ResultMessage.OK.
        /// </summary>
        public void LoadMessage(ResultMessage message)
        {
            if (message != null)
            {
                CalculationMessageWpfControl.VM = new CalculationMessageVM(message);
            }
            else
            {
                CalculationMessageWpfControl.VM = new CalculationMessageVM(ResultMessage.OK);
            }
        }

        /// <summary>
        /// Each plot highlights the point at SelectedGearingPosition. The contact and bending plots
        /// also get a label showing their maximum stress.
        /// </summary>
        internal void RedrawPlots(AnalysisPlotData plotData, OperatingCharacteristics operatingCharacteristics)
        {
            UpdateGraph(ContactLinePlot, plotData.ContactLineLength, operatingCharacteristics.SelectedGearingPosition);
            UpdateGraphLabel(ContactStressPlot, Plugin.Properties.Resources.IDS_MaximumContactStressAxisLabel,
                plotData.MaximumContactStress);
            UpdateGraph(ContactStressPlot, plotData.ContactStress, operatingCharacteristics.SelectedGearingPosition);

            UpdateSlipSpeedPlot(plotData, operatingCharacteristics);
            UpdateGraphLabel(BendingStressPlot, Plugin.Properties.Resources.IDS_MaximumBendingStressAxisLabel,
                plotData.MaximumBendingStress);
            UpdateGraph(BendingStressPlot, plotData.BendingStress, operatingCharacteristics.SelectedGearingPosition);
        }

        /// <summary>
        /// Both the data series and the vertical axis label follow SlipSpeedPlotType. The
        /// coefficient series is given a null unit.
        /// </summary>
        private void UpdateSlipSpeedPlot(AnalysisPlotData plotData, OperatingCharacteristics operatingCharacteristics)
        {
            if (operatingCharacteristics.SlipSpeedPlotType == SlipSpeedPlotType.AbsoluteSpeed)
            {
                SlipSpeedPlot.SetVerticalAxisLabels(Plugin.Properties.Resources.IDS_SlipSpeedAbsoluteAxisLabel,
                    Plugin.Properties.Resources.IDS_SpeedUnits);
                UpdateGraph(SlipSpeedPlot, plotData.SlipSpeed, operatingCharacteristics.SelectedGearingPosition);
            }
            else
            {
                SlipSpeedPlot.SetVerticalAxisLabels(Plugin.Properties.Resources.IDS_SlipSpeedCoefficientAxisLabel, null);
                UpdateGraph(SlipSpeedPlot, plotData.SlipSpeedCoefficients, operatingCharacteristics.SelectedGearingPosition);
            }
        }

        /// <summary>
        /// Sets the text to the label, "=" and the value formatted by Utils.ToString with 2 as its
        /// second argument. The text is cleared when the value is exactly zero, and a null control
        /// is skipped.
        /// </summary>
        private void UpdateGraphLabel(PlotControl control, string label, double value)
        {
            if (control != null)
            {
                if (value != 0.0)
                {
                    control.DisplayedLabelText = label + "=" + Utils.ToString(value, 2);
                }
                else
                {
                    control.DisplayedLabelText = "";
                }
            }
        }

        /// <summary>
        /// Copies points and extremum from the graph and highlights the point at highlightedIndex
        /// when it is in range, for example index 5 of 30 points. An index of -1, or one past the
        /// end, leaves the highlighted point as it was. A null graph resets the plot to empty
        /// values. Redraw runs in both cases.
        /// </summary>
        private void UpdateGraph(PlotControl control, AnalysisGraph graph, int highlightedIndex = -1)
        {
            if (graph != null)
            {
                control.Points = graph.Points;
                control.Extremum = graph.Extremum;
                if (0 <= highlightedIndex && highlightedIndex < graph.Points.Count)
                    control.HighlightedPoint = graph.Points[highlightedIndex];
            }
            else
            {
                control.Points = new List<SelroLia.Drawing.Point>();
                control.Extremum = new SelroLia.Drawing.Point();
                control.HighlightedPoint = new SelroLia.Drawing.Point();
            }
            control.Redraw();
        }

        /// <summary>
        /// Derives zero-based index ranges from the counts: counts of 20 and 40 give ranges of 0 to
        /// 19 and 0 to 39.
        /// </summary>
        internal void UpdateSliderLimits()
        {
            EndSectionSlider.Range = new Range(0, MaxEndSectionsControl.Value - 1);
            GearingPositionSlider.Range = new Range(0, MaxGearingPositionsControl.Value - 1);
        }

        /// <summary>
        /// Loads the dialog fields, then the binding data and preview, then refreshes availability,
        /// which raises InputChanged at its end.
        /// </summary>
        internal void UpdateFromModel(GearPair gearPair)
        {
            LoadDialogData(gearPair);
            LoadData(gearPair);
            UpdateAvailability();
        }

        #endregion

        internal void ShowCalculatedShifts(GearData gearData)
        {
            MainParametersGroup.ShowCalculateedShifts(gearData);
        }

        /// <summary>
        /// Enables or disables the 2D rebuild button and the analyse button together.
        /// </summary>
        internal void ToggleUpdateButtons(bool enabled)
        {
            Build2DModelControl.IsEnabled = enabled;
            AnalyseButton.IsEnabled = enabled;
        }

        #endregion

        /// <summary>
        /// Public entry point to the availability refresh run at the end of construction.
        /// </summary>
        public void UpdateAvailability()
        {
            UpdateControlsAvailability();
        }

        /// <summary>
        /// Lets other code raise InputChanged without any control having changed.
        /// </summary>
        public void TriggerInputChanged()
        {
            InputChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
