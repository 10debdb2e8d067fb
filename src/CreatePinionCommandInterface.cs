/*
 * Drives the dialog that builds a single gear wheel. It reuses the pair-editing control groups and
 * hides every gear-side and pair-level control, so one set of pinion-labelled controls stands for
 * whichever wheel is built. LoadData copies a GearPair into those controls and SaveFromControls
 * writes them back. For an external pair the controls map to the pinion fields, and for an
 * internal pair they map to the gear fields, with the unused side taken from the default pair
 * given at construction. SetupModalDialog and SetupPropertiesWindow arrange the same control
 * instances in two layouts, and UpdateAvailability keeps the build-type choice consistent with the
 * pairing type.
 */
using System;
using SelroLia.Command;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    class CreatePinionCommandInterface : IPropertiesData<GearPair>, IControlsData
    {        
        /// <summary>
        /// Supplies the pinion-side values that are written back for internal pairs, where the
        /// controls edit the gear side. It also decides at construction whether the build-type
        /// selector is shown.
        /// </summary>
        readonly GearPair _defaultPair;

        public event EventHandler InputChanged;

        public GeometricParametersGroup GeometricParameters { get; private set; }

        public MainParametersGroup MainParameters { get; private set; }

        public ContourInputGroupControl ContourInputGroupControl { get; private set; }
        public BindingSelectControl BindingSelectControl { get; private set; }
        public GroupControl PrecisionParametersGroup { get; private set; }

        public GearPrecisionGroup PinionPrecision { get; private set; }

        public SweepPrecisionNumericControl SweepPrecisionControl { get; private set; }

        public SingleChamferToothGroup ChamferGroup { get; private set; }

        public CreatePinionCommandInterface(StandardValuesLoader standardValuesLoader, GearPair defaultPair
        )
        {
            _defaultPair = defaultPair;

            // GeometricParameters must exist first because MainParameters is wired to three of its
            // child controls.
            GeometricParameters = new GeometricParametersGroup(standardValuesLoader, this, BuildType3DSelectControl.BuildMode.Single);
            MainParameters = new MainParametersGroup(standardValuesLoader, this,
                GeometricParameters.ModelRadioBtns,
                GeometricParameters.CalcOffsetsGroup,
                GeometricParameters.GeometricCalcStandardSelectControl);

            ContourInputGroupControl = new ContourInputGroupControl(standardValuesLoader, this);

            BindingSelectControl = new BindingSelectControl();
            // The precision group nests the wheel's precision controls and the sweep precision
            // control, so both layouts can place them as one unit.
            PrecisionParametersGroup = new GroupControl();
            PinionPrecision = new GearPrecisionGroup();         
            PrecisionParametersGroup.Add(PinionPrecision);
            SweepPrecisionControl = new SweepPrecisionNumericControl();
            PrecisionParametersGroup.Add(SweepPrecisionControl);

            ChamferGroup = new SingleChamferToothGroup(this);

            GeometricParameters.ModelRadioBtns.IsVisible = false;
            GeometricParameters.CalcOffsetsGroup.IsVisible = false;
            GeometricParameters.PairingTypeRadioBtns.IsVisible = false;
            // The build-type selector's visibility is decided once, from the default pair. Later
            // pairing changes only lock or unlock its pinion item in UpdateAvailability.
            GeometricParameters.BuildType3DSelectControl.IsVisible = defaultPair.Parameters.Type == Type.External;

            // Gear-side and pair-level main parameters are hidden, leaving only the pinion-side
            // controls to edit the one wheel.
            MainParameters.TransmissionRatioControl.IsVisible = false;
            MainParameters.CenterDistanceControl.IsVisible = false;
            MainParameters.GearShiftControl.IsVisible = false;
            MainParameters.GearDepthControl.IsVisible = false;
            MainParameters.GearTeethNumberControl.IsVisible = false;
            MainParameters.GearTipRadiusFactor.IsVisible = false;

            MainParameters.PinionShiftControl.Label = "";
            MainParameters.PinionDepthControl.Label = "";
            MainParameters.PinionTeethNumberControl.Label = "";
            // Only the teeth number has its lock tool hidden; the shift, depth and tip radius
            // controls keep theirs.
            MainParameters.PinionTeethNumberControl.LockMode = ToolVisibility.Hidden;
            MainParameters.PinionTeethNumberControl.LockBehavior = ControlLockBehavior.Free;
            MainParameters.PinionTipRadiusFactor.Label = "";
        }

        public BindingSelectControl GetSelectControl()
        {
            return BindingSelectControl;
        }

        public void LoadData(GearPair gearPair)
        {
            // A pair with no build type is treated as a pinion build. The caller's object is
            // changed before the geometric group reads it.
            if (gearPair.Parameters.BuildType3D == BuildType3D.None)
            {
                gearPair.Parameters.BuildType3D = BuildType3D.Pinion;
            }

            GeometricParameters.LoadData(gearPair);

            // External pairs show their pinion fields, while internal pairs show their gear fields
            // in the same pinion-labelled controls, matching how SaveFromControls writes them
            // back.
            bool isExternal = gearPair.Parameters.Type == Type.External;
            DialogData parameters = gearPair.Parameters;

            MainParameters.LeaningGroupControl.LoadDialogData(parameters);

            // Values are set while these scopes are open, and the scopes close together after the
            // whole if/else has finished.
            using (MainParameters.PinionTeethNumberControl.SuppressEvents())
            using (MainParameters.PinionShiftControl.SuppressEvents())
            using (MainParameters.PinionTeethNumberControl.SuppressEvents())
            {
                if (isExternal)
                {
                    MainParameters.PinionTeethNumberControl.Set(parameters.PinionTeethNumber);
                    MainParameters.PinionShiftControl.Set(parameters.OffsetFirstObj);
                    MainParameters.PinionDepthControl.Set(parameters.PinionDepth);
                    PinionPrecision.LoadData(gearPair.Parameters.PrecisionParameters.Pinion);
                }
                else
                {
                    MainParameters.PinionTeethNumberControl.Set(parameters.GearTeethNumber);
                    MainParameters.PinionShiftControl.Set(parameters.OffsetSecondObj);
                    MainParameters.PinionDepthControl.Set(parameters.GearDepth);
                    PinionPrecision.LoadData(gearPair.Parameters.PrecisionParameters.Gear);
                }
            }

            ContourInputGroupControl.LoadData(gearPair.Parameters.ContourInput, gearPair.Parameters.ContourStandard);

            // The binding shows whichever side has a bound object, preferring the pinion. Object
            // and coordinate system are chosen independently, so each one falls back to the gear
            // side on its own.
            BindingSelectControl.LoadData(gearPair.PinionObject.Value ?? gearPair.GearObject.Value, gearPair.PinionLCS.Value ?? gearPair.GearLCS.Value);

            SweepPrecisionControl.LoadData(gearPair);

            // Only the pinion chamfer parameters are loaded, together with the pair-wide enabled
            // flag.
            ChamferGroup.LoadData(gearPair.Parameters.ChamferParameters.Pinion, gearPair.Parameters.ChamferParameters.Enabled);
		}

        public void SaveFromControls(GearPair gearPair)
        {
            // Geometric parameters are saved first, so the build type and pairing type read next
            // reflect the dialog's current choices.
            GeometricParameters.SaveFromControls(gearPair);
            bool isPinion = gearPair.Parameters.BuildType3D == BuildType3D.Pinion;
            bool isExternal = gearPair.Parameters.Type == Type.External;
            DialogData parameters = gearPair.Parameters;

            MainParameters.LeaningGroupControl.LoadDialogDataFromControls(parameters);

            // For an external pair the single set of controls fills both the pinion and the gear
            // fields, including both precision records, so the two sides end up with the same
            // values.
            if (isExternal)
            {
                parameters.PinionTeethNumber.SetValue(MainParameters.PinionTeethNumberControl);
                parameters.GearTeethNumber.SetValue(MainParameters.PinionTeethNumberControl);

                parameters.OffsetFirstObj.SetValue(MainParameters.PinionShiftControl);
                parameters.OffsetSecondObj.SetValue(MainParameters.PinionShiftControl);

                parameters.PinionDepth.SetValue(MainParameters.PinionDepthControl);
                parameters.GearDepth.SetValue(MainParameters.PinionDepthControl);

                PinionPrecision.SaveFromControls(gearPair.Parameters.PrecisionParameters.Pinion);
                PinionPrecision.SaveFromControls(gearPair.Parameters.PrecisionParameters.Gear);
            }
            else
            {
                // For an internal pair the pinion side is restored from the default pair, and only
                // the gear side takes the control values.
                parameters.PinionTeethNumber.Set(_defaultPair.Parameters.PinionTeethNumber);
                parameters.GearTeethNumber.SetValue(MainParameters.PinionTeethNumberControl);     

                parameters.OffsetFirstObj.Set(_defaultPair.Parameters.OffsetFirstObj);
                parameters.OffsetSecondObj.SetValue(MainParameters.PinionShiftControl);

                parameters.PinionDepth.Set(_defaultPair.Parameters.PinionDepth);
                parameters.GearDepth.SetValue(MainParameters.PinionDepthControl);

                // The default pair's pinion precision replaces the edited pair's, while the
                // controls go to the gear record.
                gearPair.Parameters.PrecisionParameters.Pinion.Assign(_defaultPair.Parameters.PrecisionParameters.Pinion);

                PinionPrecision.SaveFromControls(gearPair.Parameters.PrecisionParameters.Gear);
            }

            SweepPrecisionControl.SaveFromControls(gearPair);            

            ContourInputGroupControl.LoadDataFromControls(parameters.ContourInput);

            // The selected object and coordinate system are bound to the side being built, and the
            // other side's references are cleared. This lets LoadData's pinion-first fallback find
            // the right side next time.
            if (isPinion)
            {
                gearPair.PinionObject.SetReference(BindingSelectControl.SelectedObject);
                gearPair.PinionLCS.SetReference(BindingSelectControl.SelectedLcs);
                gearPair.GearObject.SetReference(null);
                gearPair.GearLCS.SetReference(null);
            }
            else
            {
                gearPair.PinionObject.SetReference(null);
                gearPair.PinionLCS.SetReference(null);
                gearPair.GearObject.SetReference(BindingSelectControl.SelectedObject);
                gearPair.GearLCS.SetReference(BindingSelectControl.SelectedLcs);
            }

            // Фаска после выбора сопроивлений, потому что запихивает признкак isSelected в enabled соответствующего парамтера
            bool isChamferEnabled = false;
            // Both chamfer records are read from the same controls and share one ref flag.
            // Whatever the flag holds after the second call becomes the pair-wide Enabled value.
            ChamferGroup.LoadDataFromControls(parameters.ChamferParameters.Pinion, ref isChamferEnabled);
            ChamferGroup.LoadDataFromControls(parameters.ChamferParameters.Gear, ref isChamferEnabled);
            parameters.ChamferParameters.Enabled = isChamferEnabled;
        }

        public ModalDialog SetupModalDialog()
        {
            ModalDialog dialog = new ModalDialog(Resources.IDS_PinionLabel);

            BindingSelectControl.Lock();

            ControlsWindowForm parametersForm = new ControlsWindowForm();
            // In SetControl the first index is the row (0 to 3) and the second is the column (0 or
            // 1). Column 0 holds geometric parameters spanning rows 0 and 1, then main parameters
            // and chamfers. Column 1 holds contour input, binding and precision, which leaves row
            // 3 empty.
            var parametersGroups = new GridControl {ColumnCount = 2, RowCount = 4};
            parametersForm.Controls.Add(parametersGroups);

            GeometricParameters.Label = Resources.IDS_GeomParamsDlg;
            parametersGroups.SetControl(0,0,GeometricParameters);
            parametersGroups.SetRowSpan(0, 0, 2);

            MainParameters.Label = Resources.IDS_MainParamsGridLbl;
            parametersGroups.SetControl(2, 0, MainParameters);

            ChamferGroup.Label = Resources.IDS_ChamferGroupTitle;
            parametersGroups.SetControl(3, 0, ChamferGroup);

            parametersGroups.SetControl(0, 1, ContourInputGroupControl);

            BindingSelectControl.Label = Resources.IDS_BindingLabel;
            parametersGroups.SetControl(1,1, BindingSelectControl);

            PrecisionParametersGroup.Label = Resources.IDS_PrecisionParameters;
            parametersGroups.SetControl(2,1, PrecisionParametersGroup);           

            dialog.Pages.Add(new ModalDialogPage(parametersForm)
            {
                Title = Resources.IDS_MechanismParameters
            });

            return dialog;
        }

        /// <summary>
        /// Builds a properties window from the same control instances as SetupModalDialog, with one
        /// captioned form per group in a fixed order. Values still move only through LoadData and
        /// SaveFromControls.
        /// </summary>
        public PropertiesWindow SetupPropertiesWindow()
        {
            PropertiesWindow window = new PropertiesWindow();

            ControlsWindowForm generalParametersForm = new ControlsWindowForm()
            {
                Caption = Resources.IDS_GeomParamsDlg,
            };
            generalParametersForm.Controls.Add(GeometricParameters);
            window.AppendBaseForm(generalParametersForm);

            ControlsWindowForm mainParametersForm = new ControlsWindowForm()
            {
                Caption = Resources.IDS_MainParamsGridLbl,
            };
            mainParametersForm.Controls.Add(MainParameters);
            window.AppendBaseForm(mainParametersForm);

            ControlsWindowForm standardizedParametersForm = new ControlsWindowForm()
            {
                Caption = Resources.IDS_StandartizedParameters,
            };
            standardizedParametersForm.Controls.Add(ContourInputGroupControl);
            window.AppendBaseForm(standardizedParametersForm);

            ControlsWindowForm selectControlForm = new ControlsWindowForm()
            {   
                Caption = Resources.IDS_BindingLabel,                
            };
            selectControlForm.Controls.Add(BindingSelectControl);
            window.AppendBaseForm(selectControlForm);

            ControlsWindowForm precisionControlForm = new ControlsWindowForm()
            {
                Caption = Resources.IDS_PrecisionParameters,
            };
            precisionControlForm.Controls.Add(PrecisionParametersGroup);
            window.AppendBaseForm(precisionControlForm);

            ControlsWindowForm chamferGroupForm = new ControlsWindowForm()
            {
                Caption = Resources.IDS_ChamferGroupTitle,
            };
            chamferGroupForm.Controls.Add(ChamferGroup);
            window.AppendBaseForm(chamferGroupForm);

            return window;
        }

        public void UpdateAvailability()
        {
            ContourInputGroupControl.UpdateControlsAvailability(GeometricParameters.SourceContourComboBox, GeometricParameters.GeometricCalcStandardSelectControl);
            ChamferGroup.UpdateAvailability();

            // Internal pairing cannot build a pinion. A Pinion selection is switched to Gear
            // before the item is locked, and external pairing unlocks the item again.
            if (GeometricParameters.PairingTypeRadioBtns.SelectedEnum == Type.Internal)
            {
                if (GeometricParameters.BuildType3DSelectControl.SelectedEnum == BuildType3D.Pinion)
                {
                    GeometricParameters.BuildType3DSelectControl.SelectedEnum = BuildType3D.Gear;
                }

                GeometricParameters.BuildType3DSelectControl.LockPinionItem();
            }
            else
            {
                GeometricParameters.BuildType3DSelectControl.UnlockPinionItem();
            }
        }

        /// <summary>
        /// Raises InputChanged with empty arguments, and does nothing when there are no
        /// subscribers.
        /// </summary>
        public void TriggerInputChanged()
        {
            InputChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
