/*
 * Builds and drives the multi-page modal dialog for a bevel gear pair. Its inputs are split across
 * twelve section objects, and each section owns a group of controls. The dialog passes itself as
 * IControlsData to every section except NominalParams, so those sections can report an edit
 * through TriggerInputChanged, which raises InputChanged. LoadInput copies the model into the
 * controls, LoadFromIntermediate fills them from intermediate gear data, and SaveInput writes the
 * controls back; each call goes to the sections in a fixed order. MakeDialog places the sections'
 * groups on six pages, and the nested GeomCalcParams keeps the module and diameter types in step
 * with the GOST tooth form.
 */
using System;
using SelroLia;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Dialogs;
using SelroLia.DocumentModel;
using SelroLia.DocumentModel.Annotations;
using SelroLia.Command;

namespace SelroLia.Gears.Plugin.Bevel
{
    partial class GearingDialog : IControlsData
    {
        #region Параметры диалога
        /// <summary>
        /// Each section is created once in the constructor and never replaced, so the pass-through
        /// properties below keep returning the same controls.
        /// </summary>
        readonly GeomCalcParams _geomCalcParams;
        readonly MainGearingParams _mainGearingParameters;
        readonly StandardizedParams _standardizedParams;
        readonly ToolParams _toolParams;
        readonly BindingParams _bindingParams;
        readonly NominalParams _nominalParams;
        readonly ChamferParams _chamferParams;
        readonly GeometricAnalysisParams _geometricAnalysisParams;
        readonly PrecisionParams _precisionParams;
        readonly OperatingParams _operatingParams;
        readonly StrengthParams _strengthParams;
        readonly AccuracyParams _accuracyParams;

        /// <summary>
        /// These get-only properties pass on controls owned by the sections. Setting a Label
        /// through them, as MakeDialog does, changes the section's own group.
        /// </summary>
        public GroupControl GeomCalcParametersGroup => _geomCalcParams.Parent;
        public GroupControl MainGearingParametersGroup => _mainGearingParameters.Parent;
        public GroupControl StandardizedParametersGroup => _standardizedParams.Parent;
        public GroupControl ToolParametersGroup => _toolParams.Parent;
        public InputControlButton GostCutterDiameterButton => _toolParams.GostCutterDiameterButton;
        public GroupControl BindingParamsParent => _bindingParams.Parent;
        public TabControl NominalParametersParent => _nominalParams.TabControl;
        public TabControl GeometricAnalysisParent => _geometricAnalysisParams.Tabs;
        public GroupControl CorrectionParametersParent => _chamferParams.Parent;
        public GroupControl PrecisionParametersParent => _precisionParams.Parent;
        public BindingSelectControl PinionBinding => _bindingParams.Pinion;
        public BindingSelectControl WheelBinding => _bindingParams.Wheel;
        public ButtonControl StartStandardGeomAnalysis => _geometricAnalysisParams.StartStandardizedButton;
        public GroupControl OperatingParamsParent => _operatingParams.Parent;
        public TabControl StrengthParamsParent => _strengthParams.Parent;
        public ButtonControl StrengthIsoCoeffsButton => _strengthParams.IsoCoeffsButton;
        public ButtonControl StrengthIsoResultsButton => _strengthParams.IsoResultsButton;
        public GroupControl AccuracyParamsParent => _accuracyParams.Parent;
        public BevelAccuracyStandardSelect AccuracyStandardSelect => _accuracyParams.BevelAccuracyStandardSelect;
        public ButtonControl AccuracyGostParamsButton => _accuracyParams.AccuracyGostParams.ParamsButton;
        public ButtonControl AccuracyGostBacklashButton => _accuracyParams.AccuracyGostParams.BacklashNormsButton;
        public ButtonControl AccuracyIsoAnalysisButton => _accuracyParams.AccuracyIsoParams.StartAnalysisButton;
        public ButtonControl AccuracyDinAnalysisButton => _accuracyParams.AccuracyDinParams.StartAnalysisButton;
        public MiddleSpiralAngleControl MiddleSpiralAngleControl => _mainGearingParameters.MiddleSpiralAngleControl;
        public HypoidShiftGrid HypoidShiftGrid => _mainGearingParameters.HypoidShiftGrid;
        /// <summary>
        /// Despite the Accuracy prefix, both pitch-error inputs are taken from the strength
        /// section's ISO parameters, one for the pinion and one for the wheel, not from the
        /// accuracy section.
        /// </summary>
        public NumericInputControl AccuracyPitchErrorPinion => _strengthParams.StrengthStandardParams.StrengthStandardIsoParams.PinionParams.PitchError;
        public NumericInputControl AccuracyPitchErrorWheel => _strengthParams.StrengthStandardParams.StrengthStandardIsoParams.WheelParams.PitchError;
        #endregion

        /// <summary>
        /// TriggerInputChanged raises this event; GeomCalcParams passes a null sender in both of
        /// its calls.
        /// </summary>
        public event EventHandler InputChanged;

        /// <summary>
        /// The construction order matters: _geomCalcParams must exist before MainGearingParams and
        /// ToolParams, which receive it. Building it later would hand them null, the default of the
        /// readonly field.
        /// </summary>
        internal GearingDialog()
        {
            _geomCalcParams = new GeomCalcParams(this);
            _mainGearingParameters = new MainGearingParams(this, _geomCalcParams);
            _standardizedParams = new StandardizedParams(this);
            _toolParams = new ToolParams(this, _geomCalcParams);
            _bindingParams = new BindingParams(this);
            // NominalParams is the only section built without a reference to the dialog, so this
            // constructor gives it no way to call TriggerInputChanged.
            _nominalParams = new NominalParams();
            // The chamfer section gets its captions through initializer properties: the tab label,
            // the pinion group label, the gear tab label, and the label for treating the gear's
            // chamfer as the same as the pinion's.
            _chamferParams = new ChamferParams(this)
            {
                TabLabel = SelroLia.Gears.Plugin.Properties.Resources.IDS_BevelGearing_Correction_Chamfer,
                FirstGroupLabel = SelroLia.Gears.Plugin.Properties.Resources.IDS_BevelGearing_Correction_ChamferPinion,
                SecondTabLabel = SelroLia.Gears.Plugin.Properties.Resources.IDS_BevelGearing_Correction_ChamferGear,
                SameAsFirstTabLabel = SelroLia.Gears.Plugin.Properties.Resources.IDS_BevelGearing_Correction_ChamferGearSameAsPinion,
            };
            _geometricAnalysisParams = new GeometricAnalysisParams(this);
            _precisionParams = new PrecisionParams(this);
            _operatingParams = new OperatingParams(this);
            _strengthParams = new StrengthParams(this);
            _accuracyParams = new AccuracyParams(this);
        }

        /// <summary>
        /// Forwards only to the geometry section, which disables just the 3D build type select; all
        /// other controls keep their state.
        /// </summary>
        internal void LockForEditMode()
        {
            _geomCalcParams.LockForEditMode();
        }

        /// <summary>
        /// Refreshes availability in the main-parameters and chamfer sections only; the other ten
        /// sections are not touched here.
        /// </summary>
        public void UpdateAvailability()
        {
            _mainGearingParameters.UpdateAvailability();
            _chamferParams.UpdateAvailability();
        }

        /// <summary>
        /// Sections call this to report an edit. With no subscribers, the null-conditional invoke
        /// does nothing.
        /// </summary>
        public void TriggerInputChanged(object sender)
        {
            InputChanged?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Copies a stored pair into every section except NominalParams, which only
        /// LoadFromIntermediate fills. The geometry settings load first, from the GeometryCalcInput
        /// part of Parameters, and geometric analysis loads last.
        /// </summary>
        internal void LoadInput(BevelGearPair bevelGear)
        {
            GearingInput pair = bevelGear.Parameters;
            _geomCalcParams.LoadInput(pair.GeometryCalcInput);
            _mainGearingParameters.LoadInput(bevelGear);
            _standardizedParams.LoadInput(bevelGear);
            _toolParams.LoadInput(bevelGear);
            _bindingParams.LoadInput(bevelGear);
            // Chamfer values live under PositioningInput.ChamferParameters, so this section gets
            // only that sub-object; SaveInput writes back to the same object.
            _chamferParams.LoadInput(bevelGear.Parameters.PositioningInput.ChamferParameters);
            _precisionParams.LoadInput(bevelGear);
            _operatingParams.LoadInput(bevelGear);
            _strengthParams.LoadInput(bevelGear);
            _accuracyParams.LoadInput(bevelGear);
            _geometricAnalysisParams.LoadInput(bevelGear);
        }

        /// <summary>
        /// Fills seven sections from the intermediate gearData: main parameters, nominal,
        /// operating, chamfer, standardized, geometric analysis and accuracy. Geometry settings,
        /// tool, binding, precision and strength are left as they are, and only the main-parameters
        /// section also receives the document.
        /// </summary>
        internal void LoadFromIntermediate(BevelGearPair bevelGear, BevelGearData gearData, SelroLia.Model.Document document)
        {
            _mainGearingParameters.LoadIntermediate(bevelGear, gearData, document);
            _nominalParams.LoadIntermediate(bevelGear, gearData);
            _operatingParams.LoadIntermediate(gearData);
            _chamferParams.LoadIntermediate(bevelGear);
            _standardizedParams.LoadIntermediate(gearData);
            _geometricAnalysisParams.LoadIntermediate(gearData);
            _accuracyParams.LoadIntermediate(bevelGear, gearData);
        }

        /// <summary>
        /// Mirrors LoadInput and again skips NominalParams, so this method never writes anything
        /// from the nominal page to the model. Geometry, main parameters, standardized data and
        /// chamfer receive parts of Parameters, while the other sections take the whole pair.
        /// </summary>
        internal void SaveInput(BevelGearPair bevelGear)
        {
            GearingInput pair = bevelGear.Parameters;
            _geomCalcParams.SaveInput(pair.GeometryCalcInput);
            _mainGearingParameters.SaveInput(pair);
            _standardizedParams.SaveInput(pair.StandardizedInput);
            _toolParams.SaveInput(bevelGear);
            _bindingParams.SaveInput(bevelGear);
            _chamferParams.SaveInput(bevelGear.Parameters.PositioningInput.ChamferParameters);
            _precisionParams.SaveInput(bevelGear);
            _geometricAnalysisParams.SaveInput(bevelGear);
            _operatingParams.SaveInput(bevelGear);
            _strengthParams.SaveInput(bevelGear);
            _accuracyParams.SaveInput(bevelGear);
        }

        /// <summary>
        /// Builds a new ModalDialog from the section groups created in the constructor. Pages are
        /// added in this order: main, operating, strength, accuracy, nominal, geometric analysis.
        /// </summary>
        internal ModalDialog MakeDialog()
        {
            // The dialog is created with the plugin's command prompt for the bevel gearing
            // command.
            ModalDialog dialog = new ModalDialog(TFGearsPlugin.CurrentInstance.GetCommandPrompt(Commands.BevelGearing));

            ControlsWindowForm mainTab = new ControlsWindowForm
            {
                Caption = Gears.Plugin.Properties.Resources.IDS_GearingDialog_MainTab
            };

            // This outer group is horizontal, so the two vertical groups added to it become the
            // two columns of the main page. Despite its name, mainTabFirstColumn is the row that
            // holds both columns, and mainTabSecondColumn is the first of them.
            GroupControl mainTabFirstColumn = new GroupControl
            {
                Orientation = GroupControlOrientation.Horizontal
            };

            GroupControl mainTabSecondColumn = new GroupControl
            {
                Orientation = GroupControlOrientation.Vertical
            };

            mainTabFirstColumn.Add(mainTabSecondColumn);

            // The first column holds, top to bottom, the geometry settings, the main gearing
            // parameters and the precision group, with separators between them. Each group's label
            // is set from resources just before it is added.
            GeomCalcParametersGroup.Label = Gears.Plugin.Properties.Resources.IDS_GeomParamsDlg;
            mainTabSecondColumn.Add(GeomCalcParametersGroup);
            mainTabSecondColumn.Add(new SeparatorControl());
            MainGearingParametersGroup.Label = Gears.Plugin.Properties.Resources.IDS_BevelGearing_MainParams;
            mainTabSecondColumn.Add(MainGearingParametersGroup);
            mainTabSecondColumn.Add(new SeparatorControl());
            PrecisionParametersParent.Label = Gears.Plugin.Properties.Resources.IDS_BevelPrecision_Title;
            mainTabSecondColumn.Add(PrecisionParametersParent);

            // The second column holds the standardized parameters, the tool group, the binding
            // group and the chamfer correction group, with a separator between each pair.
            GroupControl mainTabFirstColumnSecondGroup = new GroupControl
            {
                Orientation = GroupControlOrientation.Vertical
            };
            mainTabFirstColumn.Add(mainTabFirstColumnSecondGroup);
            StandardizedParametersGroup.Label = Gears.Plugin.Properties.Resources.IDS_StandartizedParameters;
            mainTabFirstColumnSecondGroup.Add(StandardizedParametersGroup);
            mainTabFirstColumnSecondGroup.Add(new SeparatorControl());
            ToolParametersGroup.Label = Gears.Plugin.Properties.Resources.IDS_ToolTabName;
            mainTabFirstColumnSecondGroup.Add(ToolParametersGroup);
            mainTabFirstColumnSecondGroup.Add(new SeparatorControl());
            BindingParamsParent.Label = Gears.Plugin.Properties.Resources.IDS_Binding_Title;
            mainTabFirstColumnSecondGroup.Add(BindingParamsParent);
            mainTabFirstColumnSecondGroup.Add(new SeparatorControl());
            CorrectionParametersParent.Label = Gears.Plugin.Properties.Resources.IDS_BevelGearing_Correction;
            mainTabFirstColumnSecondGroup.Add(CorrectionParametersParent);

            // Only the outer horizontal group is added to the form; both columns reach the page
            // through it.
            mainTab.Controls.Add(mainTabFirstColumn);

            ModalDialogPage mainDialogTab = new ModalDialogPage(mainTab);

            dialog.Pages.Add(mainDialogTab);

            // Each of the remaining five pages wraps a single section control, which the
            // collection initializer adds to the form's Controls.
            ControlsWindowForm operatingParametersTab = new ControlsWindowForm()
            {
                Caption = Gears.Plugin.Properties.Resources.IDS_BevelOperating_Title,
                Controls = { OperatingParamsParent }
            };

            dialog.Pages.Add(new ModalDialogPage(operatingParametersTab));

            ControlsWindowForm strengthTab = new ControlsWindowForm()
            {
                Caption = Gears.Plugin.Properties.Resources.IDS_BevelStrength_Title,
                Controls = { StrengthParamsParent }
            };

            dialog.Pages.Add(new ModalDialogPage(strengthTab));

            ControlsWindowForm accuracyTab = new ControlsWindowForm()
            {
                Caption = Gears.Plugin.Properties.Resources.IDS_BevelAccuracy_Title,
                Controls = { AccuracyParamsParent }
            };

            dialog.Pages.Add(new ModalDialogPage(accuracyTab));

            ControlsWindowForm nominalParametersTab = new ControlsWindowForm
            {
                Caption = Gears.Plugin.Properties.Resources.IDS_BevelGearing_NominalParams,
                Controls = { NominalParametersParent }
            };

            dialog.Pages.Add(new ModalDialogPage(nominalParametersTab));
            ControlsWindowForm geometricAnalysisTab = new ControlsWindowForm
            {
                Caption = Gears.Plugin.Properties.Resources.IDS_BevelGearing_GeometryAnalysis,
                Controls = { GeometricAnalysisParent }
            };
            dialog.Pages.Add(new ModalDialogPage(geometricAnalysisTab));
            return dialog;
        }

        /// <summary>
        /// Collects the calculation standard, tooth-form, ISO 23509 method, tolerance and
        /// module/radius type selects, together with the module, diameter and cone distance groups,
        /// into one group. It turns their selection changes into InputChanged. MainGearingParams
        /// and ToolParams receive this same instance from the dialog constructor.
        /// </summary>
        class GeomCalcParams
        {
            /// <summary>
            /// The dialog, reached through its interface; both handlers report changes through it.
            /// </summary>
            readonly IControlsData _controlsData;
            public GroupControl Parent { get; }
            public BuildType3DSelectControl ModelTypeSelectControl { get; }
            public ToothFormTypeSelectControl ToothFormTypeSelectControl { get; }
            public GostToothFormTypeSelect GostToothFormTypeSelect { get; }
            public DinToothFormTypeSelect DinToothFormTypeSelect { get; }
            public BevelISO23509MethodSelectControl BevelISO23509MethodSelectControl { get; }
            public CalcStandardSelect BevelCalcStandardSelectControl { get; }
            public ToleranceCalcTypeSelectControl ToleranceCalcTypeSelectControl { get; }
            public ModuleRadiusTypeSelect ModuleRadiusTypeSelect { get; }
            public ModuleGroup ModuleGroup { get; }
            public DiameterGroup DiameterGroup { get; }
            public ConeDistanceGroup ConeDistanceGroup { get; }

            /// <summary>
            /// Controls are added to Parent in display order: build type, calculation standard, the
            /// three tooth-form selects, ISO 23509 method, tolerance type and module/radius type,
            /// then the three input groups. Parent.Add returns the added control, which the
            /// property stores.
            /// </summary>
            internal GeomCalcParams(IControlsData data)
            {
                _controlsData = data;
                Parent = new GroupControl();

                ModelTypeSelectControl = Parent.Add(new BuildType3DSelectControl(BuildType3DSelectControl.BuildMode.Both));
                BevelCalcStandardSelectControl = Parent.Add(new CalcStandardSelect());
                ToothFormTypeSelectControl = Parent.Add(new ToothFormTypeSelectControl());
                GostToothFormTypeSelect = Parent.Add(new GostToothFormTypeSelect());
                DinToothFormTypeSelect = Parent.Add(new DinToothFormTypeSelect());
                BevelISO23509MethodSelectControl = Parent.Add(new BevelISO23509MethodSelectControl());
                ToleranceCalcTypeSelectControl = Parent.Add(new ToleranceCalcTypeSelectControl());
                ModuleRadiusTypeSelect = Parent.Add(new ModuleRadiusTypeSelect());
                // The three groups receive the dialog's IControlsData directly, and only their
                // Parent groups are added here. None of their events is subscribed below.
                ModuleGroup = new ModuleGroup(data);
                Parent.Add(ModuleGroup.Parent);
                DiameterGroup = new DiameterGroup(data);
                Parent.Add(DiameterGroup.Parent);
                ConeDistanceGroup = new ConeDistanceGroup(data);
                Parent.Add(ConeDistanceGroup.Parent);

                // Every select except the calculation standard and the GOST tooth form only
                // reports a change. Those two go to OnGostFormTypeChanged, which first aligns the
                // dependent module or diameter type.
                ModelTypeSelectControl.SelectedItemChanged +=
                    OnSelectedItemChanged;
                BevelCalcStandardSelectControl.SelectedItemChanged +=
                    OnGostFormTypeChanged;
                DinToothFormTypeSelect.SelectedItemChanged +=
                    OnSelectedItemChanged;
                BevelISO23509MethodSelectControl.SelectedItemChanged +=
                    OnSelectedItemChanged;
                ToleranceCalcTypeSelectControl.SelectedItemChanged +=
                    OnSelectedItemChanged;
                ToothFormTypeSelectControl.SelectedItemChanged +=
                    OnSelectedItemChanged;
                GostToothFormTypeSelect.SelectedItemChanged +=
                    OnGostFormTypeChanged;
                ModuleRadiusTypeSelect.SelectedItemChanged +=
                    OnSelectedItemChanged;
            }

            /// <summary>
            /// Passes a null sender, so InputChanged subscribers cannot tell which select changed.
            /// </summary>
            private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
            {
                _controlsData.TriggerInputChanged(null);
            }

            /// <summary>
            /// The dependent type is adjusted only under the GOST 19624-74/19326-73 standard; the
            /// change is reported for every standard.
            /// </summary>
            private void OnGostFormTypeChanged(object sender, SelectControlItemChangedEventArgs e)
            {
                if (BevelCalcStandardSelectControl.SelectedEnum == CalcStandard.Gost19624_74_19326_73)
                {
                   // With the Module radius type, a Circle tooth form sets the module type to
                   // MeanNormal and a Line form sets it to OuterTransverce; any other form leaves
                   // it unchanged. With any other radius type, only a Line form sets the diameter
                   // type to OuterTransverce.
                   if (ModuleRadiusTypeSelect.SelectedEnum == BevelModuleRadiusType.Module)
                    {
                        // The assignment happens inside the SuppressEvents scope, which ends
                        // before the TriggerInputChanged call below reports the change once.
                        using (ModuleGroup.ModuleType.SuppressEvents())
                            if (GostToothFormTypeSelect.SelectedEnum == BevelToothFormTypeGost.Circle)
                                ModuleGroup.ModuleType.SelectedEnum = BevelModuleType.MeanNormal;
                            else if(GostToothFormTypeSelect.SelectedEnum == BevelToothFormTypeGost.Line)
                                ModuleGroup.ModuleType.SelectedEnum = BevelModuleType.OuterTransverce;
                    }
                    else if (GostToothFormTypeSelect.SelectedEnum == BevelToothFormTypeGost.Line)
                    {
                        using (DiameterGroup.DiameterType.SuppressEvents())
                        {
                            // The diameter type uses the BevelModuleType enum, so a Line form gets
                            // the same OuterTransverce value here as in the module case.
                            DiameterGroup.DiameterType.SelectedEnum = BevelModuleType.OuterTransverce;
                        }
                    }
                }

                // Runs after either branch, and also when neither applies.
                _controlsData.TriggerInputChanged(null);
            }

            /// <summary>
            /// Loads every control first, then sets visibility from the stored standard. The GOST
            /// tooth-form select shows only for GOST, the DIN select only for DIN 3971, and both
            /// ISO 23509 selects only for ISO 23509. The selection handlers above do not change
            /// visibility.
            /// </summary>
            internal void LoadInput(GeometryCalcInput input)
            {
                ModelTypeSelectControl.Load(input.BuildType3D);
                ToothFormTypeSelectControl.Load(input.BevelToothFormType);
                GostToothFormTypeSelect.Load(input.BevelToothFormTypeGost);
                BevelCalcStandardSelectControl.Load(input.CalcStandard);
                DinToothFormTypeSelect.Load(input.FormTypeDin);
                // These two selects load from the whole input, while SaveInput writes their values
                // to BevelISO23509Method and ModuleDiameterType.
                BevelISO23509MethodSelectControl.Load(input);
                ToleranceCalcTypeSelectControl.Load(input.ToleranceCalcType);
                ModuleRadiusTypeSelect.Load(input);
                ModuleGroup.Load(input);
                DiameterGroup.Load(input);
                ConeDistanceGroup.Load(input);
                // For example, when CalcStandard is Din3971, only the DIN tooth-form select stays
                // visible, and the GOST and both ISO selects are hidden.
                bool gostSelected = input.CalcStandard == CalcStandard.Gost19624_74_19326_73;
                GostToothFormTypeSelect.IsVisible = gostSelected;
                bool dinSelected = input.CalcStandard == CalcStandard.Din3971;
                DinToothFormTypeSelect.IsVisible = dinSelected;
                bool iso23509Selected = input.CalcStandard == CalcStandard.ISO23509;
                ToothFormTypeSelectControl.IsVisible = iso23509Selected;
                BevelISO23509MethodSelectControl.IsVisible = iso23509Selected;
            }

            /// <summary>
            /// Saves every select, hidden ones included, so the input also keeps values for the
            /// standards that are not selected.
            /// </summary>
            internal void SaveInput(GeometryCalcInput input)
            {
                input.BuildType3D = ModelTypeSelectControl.SelectedEnum;
                input.BevelToothFormType = ToothFormTypeSelectControl.SelectedEnum;
                input.BevelToothFormTypeGost = GostToothFormTypeSelect.SelectedEnum;
                input.FormTypeDin = this.DinToothFormTypeSelect.SelectedEnum;
                input.CalcStandard = BevelCalcStandardSelectControl.SelectedEnum;
                input.BevelISO23509Method = BevelISO23509MethodSelectControl.SelectedEnum;
                input.ToleranceCalcType = ToleranceCalcTypeSelectControl.SelectedEnum;
                input.ModuleDiameterType = ModuleRadiusTypeSelect.SelectedEnum;
                // The three groups write their own fields after the selects.
                ModuleGroup.Save(input);
                DiameterGroup.Save(input);
                ConeDistanceGroup.Save(input);
            }

            /// <summary>
            /// GearingDialog.LockForEditMode calls this method.
            /// </summary>
            internal void LockForEditMode()
            {
                ModelTypeSelectControl.IsEnabled = false;
            }
        }

        partial class MainGearingParams
        {
            /// <summary>
            /// The shared geometry section handed over by the GearingDialog constructor, the same
            /// instance ToolParams receives.
            /// </summary>
            readonly GeomCalcParams _geomCalcParams;
            readonly IControlsData _controlsData;
            /// <summary>
            /// Parent is the group the dialog labels and places in the first column of the main
            /// page. GearingDialog passes on MiddleSpiralAngleControl and HypoidShiftGrid from this
            /// section.
            /// </summary>
            public GroupControl Parent { get; }
            public MiddleSpiralAngleControl MiddleSpiralAngleControl { get; }
            public NumericInputControl ShaftAngle { get; }
            public HypoidShiftGrid HypoidShiftGrid { get; }
            public ModelTypeSelectControl ModelTypeSelectControl { get; }
            public NumericInputControl Ratio { get; }
            public TeethGroup TeethGroup { get; }
            public DepthGroup DepthGroup { get; }
            public BacklashGroup BacklashGroup { get; }
            public GeneralParamInputTypeGostSelectControl GeneralParamInputTypeGostSelectControl { get; }
            public OffsetCoefPinionGostGroup OffsetCoefGostGroup { get; }
            public OffsetCoefPinionDinGroup OffsetCoefPinionDinGroup{ get; }
            public ThicknessCorrectionCoefPinion ThicknessCorrectionCoefPinion { get; }
            public NumericInputControl CoefficientKl { get; }
            public GostCoefficientKaCalcTypeSelectControl CoefficientKaCalcTypeSelect { get; }
            public CoefficientKaGroup CoefficientKaGroup { get; }
            public AddendumAnglePair AddendumAnglePair { get; }
        }
    }
}
