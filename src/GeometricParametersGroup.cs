/*
 * Builds the geometry section of the dialog. It covers the 2D-model toggle, the 3D build type, the
 * contour, module and calculation standards, the pairing type, the model choice and the offset
 * options. LoadData copies a GearPair's DialogData into these controls, and SaveFromControls
 * writes the same fields back. Most children receive the shared IControlsData so they can report
 * changes. LockGearTypeControls and UpdateAvalability are called separately to restrict editing.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class GeometricParametersGroup : GroupControl
    {
        private readonly StandardValuesLoader standardValuesLoader;
        private readonly IControlsData controlsData;

        public ToggleControl Add2DModelsControl { get; private set; }

        public ContourStandardSelectControl SourceContourComboBox { get; private set; }

        public BuildType3DSelectControl BuildType3DSelectControl { get; private set; }

        public ModuleStandardSelectControl ModuleComboBox { get; private set; }

        public ModuleGroup ModuleGroup { get; private set; }

        public GeometricCalcStandardSelectControl GeometricCalcStandardSelectControl { get; private set; }

        public PairingTypeSelectControl PairingTypeRadioBtns { get; private set; }

        public ModelSelectControl ModelRadioBtns { get; private set; }

        public CalcOffsetsGroup CalcOffsetsGroup { get; private set; }

        /// <summary>
        /// Optional binder. When it is null, the model choice stays enabled.
        /// </summary>
        public IObjectBinder ModelTypesAvailable { get; set; }

        public GeometricParametersGroup(StandardValuesLoader standardValuesLoader, IControlsData controlsData, BuildType3DSelectControl.BuildMode build3DMode)
        {
            this.standardValuesLoader = standardValuesLoader;
            this.controlsData = controlsData;

            Add2DModelsControl = new ToggleControl { Label = Resources.IDS_Create2DModelDlg };
            this.Add(Add2DModelsControl);

            BuildType3DSelectControl = new BuildType3DSelectControl(build3DMode);
            this.Add(BuildType3DSelectControl);

            SourceContourComboBox = new ContourStandardSelectControl(controlsData);
            this.Add(SourceContourComboBox);

            ModuleComboBox = new ModuleStandardSelectControl();
            this.Add(ModuleComboBox);

            // ModuleGroup is given the module standard selector it works alongside, so the
            // selector must be created first.
            ModuleGroup = new ModuleGroup(controlsData, ModuleComboBox);
            this.Add(ModuleGroup);

            GeometricCalcStandardSelectControl = new GeometricCalcStandardSelectControl(controlsData);
            this.Add(GeometricCalcStandardSelectControl);

            PairingTypeRadioBtns = new PairingTypeSelectControl(controlsData);
            this.Add(PairingTypeRadioBtns);

            ModelRadioBtns = new ModelSelectControl(controlsData);
            this.Add(ModelRadioBtns);

            CalcOffsetsGroup = new CalcOffsetsGroup(controlsData);
            this.Add(CalcOffsetsGroup);
        }

        public void LockGearTypeControls()
        {
            // Events are suppressed so that disabling these controls raises no change
            // notifications.
            using (PairingTypeRadioBtns.SuppressEvents())
            using (BuildType3DSelectControl.SuppressEvents())
            {
                PairingTypeRadioBtns.IsEnabled = false;
                BuildType3DSelectControl.IsEnabled = false;
            }
        }

        internal void LoadData(GearPair gearPair)
        {
            DialogData data = gearPair.Parameters;

            Add2DModelsControl.IsChecked = data.Has2DModel;
            BuildType3DSelectControl.SelectedEnum = data.BuildType3D;

            SourceContourComboBox.SelectedEnum = data.ContourStandard;
            ModuleComboBox.SelectedEnum = data.ModuleStandard;
            GeometricCalcStandardSelectControl.SelectedEnum = data.GeometricCalculationStandard;
            // The module value and the "custom module" flag are loaded together because
            // ModuleGroup handles both.
            ModuleGroup.LoadData(data.Module, data.CustomModuleSelected);
            PairingTypeRadioBtns.SelectedEnum = data.Type;
            ModelRadioBtns.SelectedEnum = data.Model;
            CalcOffsetsGroup.SelectControl.SelectedEnum = data.ShiftModel;

            // If either the pinion or the gear already has a 2D model, the toggle is disabled so
            // that choice can no longer be changed.
            if (gearPair.Pinion2D.GetValue() != null || gearPair.Gear2D.GetValue() != null)
            {
                using (Add2DModelsControl.SuppressEvents())
                {
                    Add2DModelsControl.IsEnabled = false;
                }
            }
        }

        internal void UpdateAvalability()
        {
            // Enabled when the binder reports a single binding or none, or when no binder is set.
            // For example, a null ModelTypesAvailable gives true.
            ModelRadioBtns.IsEnabled = ModelTypesAvailable?.HasSingleOrNoBinding() ?? true;
        }

        internal void SaveFromControls(GearPair gearPair)
        {
            DialogData data = gearPair.Parameters;

            // An indeterminate toggle (null) is saved as false.
            data.Has2DModel = Add2DModelsControl.IsChecked.GetValueOrDefault();
            data.BuildType3D = BuildType3DSelectControl.SelectedEnum;
            data.ContourStandard = SourceContourComboBox.SelectedEnum;
            data.ModuleStandard = ModuleComboBox.SelectedEnum;
            data.GeometricCalculationStandard = GeometricCalcStandardSelectControl.SelectedEnum;
            // The custom flag is saved before ModuleGroup writes the module value.
            data.CustomModuleSelected = ModuleGroup.CustomValueSelected;
            ModuleGroup.LoadDataFromControls(data.Module);
            data.Type = PairingTypeRadioBtns.SelectedEnum;
            data.Model = ModelRadioBtns.SelectedEnum;
            data.ShiftModel = CalcOffsetsGroup.SelectControl.SelectedEnum;
        }
    }
}
