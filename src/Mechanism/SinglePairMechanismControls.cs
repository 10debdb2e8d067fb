/*
 * Builds and owns every input control for a single-row planetary gear and moves values between
 * those controls and the gear's parameters. The constructor creates the groups in a fixed order
 * and then wires leaning-angle changes to InputChanged. LoadData fills the controls from a gear
 * and ends with UpdateAvailability, and SaveFromControls writes the values back. The same control
 * instances are placed either into a multi-form PropertiesWindow or into a single-page
 * ModalDialog. Several child controls get this object in their constructors; the depth toggle uses
 * it to call UpdateAvailability.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Mechanism
{
    internal class SinglePairMechanismControls : IPropertiesData<SingleRowPlanetaryGear>, IControlsData
    {
        /// <summary>
        /// In the shown code this loader is used only to construct ContourInputGroupControl.
        /// </summary>
        private StandardValuesLoader standardValuesLoader;

        public GroupControl GeometricalParametersGroup { get; private set; }

        public ContourStandardSelectControl ContourStandardSelectControl { get; private set; }
        public GeometricCalcStandardSelectControl GeometricCalcStandardSelectControl { get; private set; }
        public ModuleStandardSelectControl ModuleStandardSelectControl { get; private set; }

        public NumericInputControl CenterDistanceControl { get; private set; }
        public NumericInputControl WorkingDepthControl { get; private set; }
        public StaticTextControl DepthStaticText { get; private set; }
        public NumericInputControl WorkingDepthSun { get; private set; }
        public NumericInputControl WorkingDepthSatellite { get; private set; }
        public NumericInputControl WorkingDepthCrown { get; private set; }
        public DepthForEachObjectToggleControl DepthForEachObjectToggleControl { get; private set; }
        public LeaningGroupControl LeaningGroupControl { get; private set; }
        public NumericInputControl CommonTransmissionRatio { get; private set; }
        public NumericInputControl ToleranceGeneralRatio { get; private set; }
        public IntersectionEnumSelectControl IntersectionEnumSelectControl { get; private set; }
        public FixedElementGearSelectControl InputElementSelectControl { get; private set; }
        public FixedElementGearSelectControl OutputElementSelectControl { get; private set; }

        public NumericInputControl SatelliteGearCount { get; private set; }
        public NumericInputControl LimitGeneralOverlopCoefficient { get; private set; }

        public ContourInputGroupControl ContourInputGroupControl { get; private set; }

        public GroupControl MainParametersGroup { get; private set; }

        public GroupControl BindingGroup { get; private set; }
        public BindingSelectControl BindingSelectControl { get; private set; }
        public CenterGearByDepthControl CenterGearByDepthControl { get; private set; }

        public SingleChamferToothGroup ChamferGroup { get; private set; }

        public IncludeNonToleranceToggleControl IncludeNonToleranceToggleControl { get; private set; }

        /// <summary>
        /// Raised through TriggerInputChanged. Within this class only leaning-angle value or radio
        /// changes raise it, but the method is public, so children holding this object can raise it
        /// too.
        /// </summary>
        public event System.EventHandler InputChanged;

        public SinglePairMechanismControls(StandardValuesLoader standardValuesLoader)
        {
            this.standardValuesLoader = standardValuesLoader;

            // Geometrical parameters must be built before the contour input, because
            // BuildContourInput passes the two standard selectors to UpdateControlsAvailability
            // and they would still be null. UpdateAvailability also dereferences
            // ContourInputGroupControl and ChamferGroup, so it must not run before every Build
            // call has finished.
            this.BuildGeometricalParameters();
            this.BuildMainParameters();
            this.BuildContourInput();

            this.BuildBindingGroup();

            this.BuildChamferGroup();

            // The subscriptions come after BuildMainParameters, because LeaningGroupControl does
            // not exist before that.
            this.LeaningGroupControl.LeaningAngleControl.ValueChanged += this.OnValueChanged;
            this.LeaningGroupControl.LeaningAngleRadioButtons.SelectedItemChanged += this.OnRadioButtonsValueChanged;
        }

        private void BuildBindingGroup()
        {
            this.BindingGroup = new GroupControl { Orientation = GroupControlOrientation.Vertical };

            // Unlike the other builders, this group places its controls through Add, whose result
            // is stored straight into the property.
            this.BindingSelectControl = this.BindingGroup.Add(new BindingSelectControl(Properties.Resources.IDS_PlanetaryMechanismBindingPoint));
            this.CenterGearByDepthControl = this.BindingGroup.Add(new CenterGearByDepthControl());
        }

        private void BuildChamferGroup()
        {
            // The chamfer group receives this object, and its own UpdateAvailability is called
            // from this class's UpdateAvailability.
            this.ChamferGroup = new SingleChamferToothGroup(this);
        }

        /// <summary>
        /// Both leaning handlers forward to TriggerInputChanged, so a numeric edit or a radio
        /// change each raise one InputChanged.
        /// </summary>
        private void OnRadioButtonsValueChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            this.TriggerInputChanged();
        }

        private void OnLockedChanged(object sender, LockedChangedEventArgs e)
        {
            this.TriggerInputChanged();
        }

        private void OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            this.TriggerInputChanged();
        }

        /// <summary>
        /// Contour availability is derived from the contour and geometric standards currently
        /// selected, and the chamfer group then refreshes itself. After that the depth inputs
        /// switch between two layouts. When the toggle is checked, the caption and the three
        /// per-element depth inputs are shown and the single depth input is hidden. Any other
        /// state, including an unset one, gives the reverse. Hidden controls keep their values, and
        /// SaveFromControls writes all four depth values either way.
        /// </summary>
        public void UpdateAvailability()
        {
            this.ContourInputGroupControl.UpdateControlsAvailability(this.ContourStandardSelectControl, this.GeometricCalcStandardSelectControl);

            this.ChamferGroup.UpdateAvailability();

            if (this.DepthForEachObjectToggleControl.IsChecked == true)
            {
                this.DepthStaticText.IsVisible = true;
                this.WorkingDepthSun.IsVisible = true;
                this.WorkingDepthSatellite.IsVisible = true;
                this.WorkingDepthCrown.IsVisible = true;

                this.WorkingDepthControl.IsVisible = false;
            }
            else
            {
                this.DepthStaticText.IsVisible = false;
                this.WorkingDepthSun.IsVisible = false;
                this.WorkingDepthSatellite.IsVisible = false;
                this.WorkingDepthCrown.IsVisible = false;

                this.WorkingDepthControl.IsVisible = true;
            }
        }

        private void BuildContourInput()
        {
            this.ContourInputGroupControl = new ContourInputGroupControl(this.standardValuesLoader, this);
            // This first pass uses whatever the standard selectors hold by default; LoadData later
            // recomputes availability from the loaded standards.
            this.ContourInputGroupControl.UpdateControlsAvailability(this.ContourStandardSelectControl, this.GeometricCalcStandardSelectControl);
        }

        private void BuildMainParameters()
        {
            this.MainParametersGroup = new GroupControl { Orientation = GroupControlOrientation.Vertical };

            // Both element selectors start on SatellitGear. Link is applied after both exist, so
            // later changes to either keep the two from matching.
            this.InputElementSelectControl = new FixedElementGearSelectControl { Label = Resources.IDS_InputElement };
            this.MainParametersGroup.Children.Add(this.InputElementSelectControl);

            this.OutputElementSelectControl = new FixedElementGearSelectControl { Label = Resources.IDS_OutputElement };
            this.MainParametersGroup.Children.Add(this.OutputElementSelectControl);

            FixedElementGearSelectControl.Link(this.InputElementSelectControl, this.OutputElementSelectControl);

            // The range lower bound rules out zero and negative transmission ratios.
            this.CommonTransmissionRatio = new NumericInputControl
            {
                Label = Resources.IDS_CommonTransmissionRatio,
                Range = new Range(0.000001, double.MaxValue),
            };
            this.MainParametersGroup.Children.Add(this.CommonTransmissionRatio);

            this.ToleranceGeneralRatio = new NumericInputControl { Label = Resources.IDS_RatioSearchTolerance };
            this.MainParametersGroup.Children.Add(this.ToleranceGeneralRatio);

            this.IncludeNonToleranceToggleControl = new IncludeNonToleranceToggleControl();
            this.MainParametersGroup.Children.Add(this.IncludeNonToleranceToggleControl);

            // The center distance is the only input in this class that allows a variable, and it
            // is shown in millimetres.
            this.CenterDistanceControl = new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                Label = Resources.IDS_CenterDistanceInputItem,
                AllowVariable = true,
            };
            this.MainParametersGroup.Children.Add(this.CenterDistanceControl);

            // The count is entered as an integer; SaveFromControls still rounds it before storing.
            this.SatelliteGearCount = new NumericInputControl { Label = Resources.IDS_SatelliteGearNumber, IsIntegral = true };
            this.MainParametersGroup.Children.Add(this.SatelliteGearCount);

            this.LeaningGroupControl = new LeaningGroupControl(this);
            this.MainParametersGroup.Children.Add(this.LeaningGroupControl);

            this.DepthForEachObjectToggleControl = new DepthForEachObjectToggleControl(this);
            this.MainParametersGroup.Children.Add(this.DepthForEachObjectToggleControl);

            // The single depth input and the caption plus per-element inputs below it fill the
            // same slot. UpdateAvailability shows exactly one of the two layouts.
            this.WorkingDepthControl = new NumericInputControl { Label = Resources.IDS_DepthLabel };
            this.MainParametersGroup.Children.Add(this.WorkingDepthControl);

            this.DepthStaticText = new StaticTextControl { Label = Resources.IDS_DepthLabel };
            this.MainParametersGroup.Children.Add(this.DepthStaticText);

            this.WorkingDepthSun = new NumericInputControl { Label = Resources.IDS_SunItem };
            this.MainParametersGroup.Children.Add(this.WorkingDepthSun);

            this.WorkingDepthSatellite = new NumericInputControl { Label = Resources.IDS_SatelliteItem };
            this.MainParametersGroup.Children.Add(this.WorkingDepthSatellite);

            this.WorkingDepthCrown = new NumericInputControl { Label = Resources.IDS_CrownItem };
            this.MainParametersGroup.Children.Add(this.WorkingDepthCrown);

            this.LimitGeneralOverlopCoefficient = new NumericInputControl { Label = Resources.IDS_LimitGeneralOverlapCoeff, HintText = Resources.IDS_LimitGeneralOverlapCoeffDescription };
            this.MainParametersGroup.Children.Add(this.LimitGeneralOverlopCoefficient);

            this.IntersectionEnumSelectControl = new IntersectionEnumSelectControl();
            this.MainParametersGroup.Children.Add(this.IntersectionEnumSelectControl);
        }

        private void BuildGeometricalParameters()
        {
            this.GeometricalParametersGroup = new GroupControl { Orientation = GroupControlOrientation.Vertical };

            this.ContourStandardSelectControl = new ContourStandardSelectControl(this);
            this.GeometricalParametersGroup.Children.Add(this.ContourStandardSelectControl);

            this.ModuleStandardSelectControl = new ModuleStandardSelectControl();
            this.GeometricalParametersGroup.Children.Add(this.ModuleStandardSelectControl);

            this.GeometricCalcStandardSelectControl = new GeometricCalcStandardSelectControl(this);
            this.GeometricalParametersGroup.Children.Add(this.GeometricCalcStandardSelectControl);
        }

        /// <summary>
        /// The contour standard is written to the selector before
        /// ContourInputGroupControl.LoadData, which receives it again from the parameters.
        /// </summary>
        public void LoadData(SingleRowPlanetaryGear gear)
        {
            SingleRowPlanetaryGearParameters gearParameters = gear.Parameters;

            this.ContourStandardSelectControl.SelectedEnum = gearParameters.ContourStandard;
            this.ModuleStandardSelectControl.SelectedEnum = gearParameters.ModuleStandard;
            this.GeometricCalcStandardSelectControl.SelectedEnum = gearParameters.GeometricCalculationStandard;

            this.InputElementSelectControl.SelectedEnum = gearParameters.InputElementOfPlanetaryGear;
            this.OutputElementSelectControl.SelectedEnum = gearParameters.OutputElementOfPlanetaryGear;

            this.LeaningGroupControl.LeaningAngleControl.Set(gearParameters.ToothLeaningAngle);
            this.LeaningGroupControl.LeaningAngleRadioButtons.SelectedEnum = gearParameters.AngleType;

            this.WorkingDepthControl.Value = gearParameters.WorkingDepth;
            this.WorkingDepthSun.Value = gearParameters.WorkingDepthSunPinion;
            this.WorkingDepthSatellite.Value = gearParameters.WorkingDepthSatellitGear;
            this.WorkingDepthCrown.Value = gearParameters.WorkingDepthCrownInternalGear;
            // The depth toggle is set after the four depth values. Its change handler may already
            // refresh visibility, but the closing UpdateAvailability call also covers the case
            // where the state does not change.
            this.DepthForEachObjectToggleControl.SelectedEnum = gearParameters.UserDepthForEachObj;

            this.CommonTransmissionRatio.Value = gearParameters.CrownInternalGearTransmissionRatio;
            this.CenterDistanceControl.Value = gearParameters.CenterDistance;
            this.SatelliteGearCount.Value = gearParameters.SatelliteGearCount;

            this.ContourInputGroupControl.LoadData(gearParameters.ContourInput, gearParameters.ContourStandard);

            // Binding is loaded from the referenced object and coordinate system values;
            // SaveFromControls writes it back through SetReference on the same two links.
            this.BindingSelectControl.LoadData(gear.BindingObject.Value, gear.BindingLcs.Value);
            this.CenterGearByDepthControl.LoadData(gearParameters.CenterGearDepth);

            this.LimitGeneralOverlopCoefficient.Value = gearParameters.LimitGeneralOverlopCoefficient;
            this.ToleranceGeneralRatio.Value = gearParameters.ToleranceGeneralRatio;
            this.IntersectionEnumSelectControl.SelectedEnum = gearParameters.ControlIntersectionParamer;

            this.IncludeNonToleranceToggleControl.SelectedEnum = gearParameters.IncludeNonToleranceSolution;

            // The chamfer group gets both the parameters and the enabled flag; on save the flag
            // comes back through a ref argument.
            this.ChamferGroup.LoadData(gearParameters.ChamferToothParameters, gearParameters.IsChamferEnabled);

            // Runs last so visibility and availability reflect every value just loaded, whether or
            // not any change events fired during loading.
            this.UpdateAvailability();
        }

        public void SaveFromControls(SingleRowPlanetaryGear gear)
        {
            SingleRowPlanetaryGearParameters gearParameters = gear.Parameters;

            gearParameters.ContourStandard = this.ContourStandardSelectControl.SelectedEnum;
            gearParameters.ModuleStandard = this.ModuleStandardSelectControl.SelectedEnum;
            gearParameters.GeometricCalculationStandard = this.GeometricCalcStandardSelectControl.SelectedEnum;

            gearParameters.InputElementOfPlanetaryGear = this.InputElementSelectControl.SelectedEnum;
            gearParameters.OutputElementOfPlanetaryGear = this.OutputElementSelectControl.SelectedEnum;

            gearParameters.ToothLeaningAngle = this.LeaningGroupControl.LeaningAngleControl.Value;
            gearParameters.AngleType = this.LeaningGroupControl.LeaningAngleRadioButtons.SelectedEnum;

            gearParameters.WorkingDepth = this.WorkingDepthControl.Value;
            gearParameters.WorkingDepthSunPinion = this.WorkingDepthSun.Value;
            gearParameters.WorkingDepthSatellitGear = this.WorkingDepthSatellite.Value;
            gearParameters.WorkingDepthCrownInternalGear = this.WorkingDepthCrown.Value;
            gearParameters.UserDepthForEachObj = this.DepthForEachObjectToggleControl.SelectedEnum;

            gearParameters.CrownInternalGearTransmissionRatio = this.CommonTransmissionRatio.Value;
            gearParameters.CenterDistance = this.CenterDistanceControl.Value;
            // Math.Round uses round-half-to-even by default, so 3.4 becomes 3, 2.5 becomes 2 and
            // 3.5 becomes 4, before the cast to int.
            gearParameters.SatelliteGearCount = (int)System.Math.Round(this.SatelliteGearCount.Value);

            this.ContourInputGroupControl.LoadDataFromControls(gearParameters.ContourInput);

            gear.BindingObject.SetReference(this.BindingSelectControl.SelectedObject);
            gear.BindingLcs.SetReference(this.BindingSelectControl.SelectedLcs);
            // Only a true check state stores true; any other state, including an unset one, stores
            // false.
            gearParameters.CenterGearDepth = this.CenterGearByDepthControl.IsChecked == true;

            gearParameters.LimitGeneralOverlopCoefficient = this.LimitGeneralOverlopCoefficient.Value;
            gearParameters.ToleranceGeneralRatio = this.ToleranceGeneralRatio.Value;
            gearParameters.ControlIntersectionParamer = this.IntersectionEnumSelectControl.SelectedEnum;

            gearParameters.IncludeNonToleranceSolution = this.IncludeNonToleranceToggleControl.SelectedEnum;

            // isActive needs a value before it can be passed by ref. It stays false unless the
            // chamfer group sets it.
            bool isActive = false;
            this.ChamferGroup.LoadDataFromControls(gearParameters.ChamferToothParameters, ref isActive);
            gearParameters.IsChamferEnabled = isActive;
        }

        /// <summary>
        /// Builds five forms, one for each group, in this order: geometry, main parameters, contour
        /// input, binding, chamfer. Unlike the modal dialog, the contour group gets its own form
        /// here instead of sitting under the main parameters.
        /// </summary>
        public SelroLia.Command.PropertiesWindow SetupPropertiesWindow()
        {
            SelroLia.Command.PropertiesWindow propertiesWindow = new SelroLia.Command.PropertiesWindow();

            var geomParmsWindowForm = new ControlsWindowForm { Caption = Resources.IDS_GeomParamsDlg };
            geomParmsWindowForm.Controls.Add(this.GeometricalParametersGroup);

            propertiesWindow.AppendBaseForm(geomParmsWindowForm);

            var mainParmsWindowForm = new ControlsWindowForm { Caption = Resources.IDS_MainParamsGridLbl };
            mainParmsWindowForm.Controls.Add(this.MainParametersGroup);

            propertiesWindow.AppendBaseForm(mainParmsWindowForm);

            var outputObjectsWindowForm = new ControlsWindowForm { Caption = Resources.IDS_StandartizedParameters };
            outputObjectsWindowForm.Controls.Add(this.ContourInputGroupControl);
            propertiesWindow.AppendBaseForm(outputObjectsWindowForm);

            var bindingWindowForm = new ControlsWindowForm { Caption = Resources.IDS_BindingLabel };
            bindingWindowForm.Controls.Add(this.BindingGroup);
            propertiesWindow.AppendBaseForm(bindingWindowForm);

            var chamferWindowForm = new ControlsWindowForm { Caption = Resources.IDS_ChamferGroupTitle };
            chamferWindowForm.Controls.Add(this.ChamferGroup);
            propertiesWindow.AppendBaseForm(chamferWindowForm);

            return propertiesWindow;
        }

        /// <summary>
        /// Builds one page with a vertical stack of the same group instances, separated by caption
        /// text and separators. BindingSelectControl.Lock is called before the layout is built.
        /// </summary>
        public ModalDialog SetupModalDialog()
        {
            ModalDialog modalDialog = new ModalDialog(Properties.Resources.IDS_CreateSingleRowMechanismCommandTitle);
            this.BindingSelectControl.Lock();

            ControlsWindowForm windowForm = new ControlsWindowForm();
            windowForm.MinWidth = 450;

            GroupControl group = new GroupControl { Orientation = GroupControlOrientation.Vertical };
            windowForm.Controls.Add(group);

            group.Children.Add(new StaticTextControl { Text = Resources.IDS_GeomParamsDlg });
            group.Children.Add(this.GeometricalParametersGroup);
            group.Children.Add(new SeparatorControl());

            group.Children.Add(new StaticTextControl { Text = Resources.IDS_MainParamsGridLbl });
            group.Children.Add(this.MainParametersGroup);
            group.Children.Add(this.ContourInputGroupControl);
            group.Children.Add(new SeparatorControl());

            group.Children.Add(new StaticTextControl { Text = Resources.IDS_BindingLabel });
            group.Children.Add(this.BindingGroup);

            // The chamfer group gets a label only here; in the properties window the form caption
            // serves as its title.
            this.ChamferGroup.Label = Resources.IDS_ChamferGroupTitle;
            group.Children.Add(this.ChamferGroup);

            modalDialog.Pages.Add(new ModalDialogPage(windowForm) { Title = Resources.IDS_MechanismParameters });

            return modalDialog;
        }

        /// <summary>
        /// Returns the same instance as the BindingSelectControl property.
        /// </summary>
        public BindingSelectControl GetSelectControl()
        {
            return this.BindingSelectControl;
        }

        /// <summary>
        /// The null-conditional call makes this a no-op when nothing is subscribed; subscribers
        /// always receive EventArgs.Empty.
        /// </summary>
        public void TriggerInputChanged()
        {
            this.InputChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
