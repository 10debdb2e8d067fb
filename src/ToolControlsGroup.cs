/*
 * Vertical group for choosing a gear pair's manufacturing tool and its parameters: tool type,
 * pinion and gear cutter teeth numbers and shift coefficients, and the rack radius coefficient.
 * The tool list comes from ToolTypeSelectControl and depends on the pairing type. Which inputs are
 * visible depends on the selected tool and, for gear cutters with OnlyToothElems set, on the 3D
 * build type. LoadInput fills the controls from GearPair parameters without raising events, and
 * SaveFromControls writes them back. Each edit of these inputs reports changed input to the shared
 * IControlsData.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    internal class ToolControlsGroup : GroupControl
    {
        private readonly IControlsData _data;
        /// <summary>
        /// Read only when gear cutter visibility is decided.
        /// </summary>
        private readonly BuildType3DSelectControl _buildType3DSelectControl;

        public ToolTypeSelectControl ToolTypeSelectControl { get; private set; }
        public NumericInputControl PinionCutterTeethNumberControl { get; private set; }
        public NumericInputControl PinionCutterShiftControl { get; private set; }
        public NumericInputControl GearCutterTeethNumberControl { get; private set; }
        public NumericInputControl GearCutterShiftControl { get; private set; }
        public NumericInputControl RackRadiusCoefficient { get; private set; }

        /// <summary>
        /// When true, gear cutter inputs appear only for the wheels that the build type includes;
        /// when false, both cutters' inputs are shown. Setting it does not refresh visibility by
        /// itself.
        /// </summary>
        public bool OnlyToothElems { get; set; }

        public ToolControlsGroup(IControlsData data, GeometricParametersGroup geometricParametersGroup)
        {
            _data = data;
            _buildType3DSelectControl = geometricParametersGroup.BuildType3DSelectControl;

            Orientation = GroupControlOrientation.Vertical;

            // The selector gets the pairing type control so its list of tools can depend on the
            // pairing.
            ToolTypeSelectControl = this.Add(new ToolTypeSelectControl(geometricParametersGroup.PairingTypeRadioBtns));
            ToolTypeSelectControl.SelectedItemChanged += OnToolSelectedItemChanged;

            // Teeth numbers accept whole numbers only.
            PinionCutterTeethNumberControl = this.Add(new NumericInputControl
            {
                Label = Resources.IDS_PinionCutterTeethNumber,
                IsIntegral = true
            });
            PinionCutterShiftControl = this.Add(new NumericInputControl
            {
                Label = Resources.IDS_PinionCutterShiftCoefficientLabel,
                AllowVariable = true
            });

            GearCutterTeethNumberControl = this.Add(new NumericInputControl
            {
                Label = Resources.IDS_GearCutterTeethNumber,
                IsIntegral = true
            });
            GearCutterShiftControl = this.Add(new NumericInputControl
            {
                Label = Resources.IDS_GearCutterShiftCoefficientLabel,
                AllowVariable = true
            });

            RackRadiusCoefficient = this.Add(new NumericInputControl
            {
                Label = Resources.IDS_RackRadiusCoefficient,
                AllowVariable = true
            });

            // PopulateItems fills the tool list with events suppressed, so this first fill does
            // not call OnToolSelectedItemChanged. It still sets the starting visibility.
            PopulateToolParameters();

            PinionCutterTeethNumberControl.ChangesApplied += OnNumericInputControlValueChanged;
            PinionCutterShiftControl.ChangesApplied += OnNumericInputControlValueChanged;
            GearCutterTeethNumberControl.ChangesApplied += OnNumericInputControlValueChanged;
            GearCutterShiftControl.ChangesApplied += OnNumericInputControlValueChanged;
            RackRadiusCoefficient.ChangesApplied += OnNumericInputControlValueChanged;
        }

        private void OnNumericInputControlValueChanged(object sender, BaseEventArgs e) => _data.TriggerInputChanged(null);
        private void OnToolSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
        {
            // Visibility is updated before the notification, so listeners see the inputs that
            // match the new tool.
            ToggleToolParametersVisibility();
            _data.TriggerInputChanged(null);
        }

        /// <summary>
        /// Rebuilds the tool list for the current pairing type, keeping the selection if it is
        /// still offered, then refreshes which inputs are shown.
        /// </summary>
        internal void PopulateToolParameters()
        {
            ToolTypeSelectControl.PopulateItems();
            ToggleToolParametersVisibility();
        }

        private void ToggleToolParametersVisibility()
        {
            // There is no default branch: a tool type not listed here leaves visibility as it was.
            switch (ToolTypeSelectControl.SelectedEnum)
            {
                case GearManufacturingType.MillingCutter:
                    PinionCutterTeethNumberControl.IsVisible = false;
                    PinionCutterShiftControl.IsVisible = false;
                    GearCutterTeethNumberControl.IsVisible = false;
                    GearCutterShiftControl.IsVisible = false;
                    RackRadiusCoefficient.IsVisible = false;
                    break;
                case GearManufacturingType.RoundedRack:
                    PinionCutterTeethNumberControl.IsVisible = false;
                    PinionCutterShiftControl.IsVisible = false;
                    GearCutterTeethNumberControl.IsVisible = false;
                    GearCutterShiftControl.IsVisible = false;
                    RackRadiusCoefficient.IsVisible = true;
                    break;
                case GearManufacturingType.GearCutter:
                    // Example: with OnlyToothElems set and build type Gear, the pinion cutter
                    // inputs are hidden and the gear cutter inputs are shown. With PinionAndGear,
                    // both are shown.
                    var visible = true;
                    var type = _buildType3DSelectControl.SelectedEnum;
                    if (OnlyToothElems)
                        visible = type == BuildType3D.Pinion || type == BuildType3D.PinionAndGear;

                    PinionCutterTeethNumberControl.IsVisible = visible;
                    PinionCutterShiftControl.IsVisible = visible;

                    visible = true;
                    if (OnlyToothElems)
                        visible = type == BuildType3D.Gear || type == BuildType3D.PinionAndGear;

                    GearCutterTeethNumberControl.IsVisible = visible;
                    GearCutterShiftControl.IsVisible = visible;
                    RackRadiusCoefficient.IsVisible = false;
                    break;
                case GearManufacturingType.AtStandard:
                    PinionCutterTeethNumberControl.IsVisible = false;
                    PinionCutterShiftControl.IsVisible = false;
                    GearCutterTeethNumberControl.IsVisible = false;
                    GearCutterShiftControl.IsVisible = false;
                    RackRadiusCoefficient.IsVisible = false;
                    break;
            }
        }

        internal void LoadInput(GearPair gearPair)
        {
            var p = gearPair.Parameters;
            // The list is rebuilt first so it matches the current pairing. Load then falls back to
            // a default if the stored tool type is not offered.
            PopulateToolParameters();
            ToolTypeSelectControl.Load(p.GearManufacturingType);
            // Visibility is recomputed directly for the loaded tool type, without going through
            // the selection handler that would also report changed input.
            ToggleToolParametersVisibility();
            using (PinionCutterTeethNumberControl.SuppressEvents())
            using (PinionCutterShiftControl.SuppressEvents())
            using (GearCutterTeethNumberControl.SuppressEvents())
            using (GearCutterShiftControl.SuppressEvents())
            using (RackRadiusCoefficient.SuppressEvents())
            {
                // Teeth numbers are assigned through Value, while the coefficient inputs go
                // through Set.
                PinionCutterTeethNumberControl.Value = p.GearCutterInput.PinionCutterTeethNumber;
                PinionCutterShiftControl.Set(p.GearCutterInput.PinionCutterShift);
                GearCutterTeethNumberControl.Value = p.GearCutterInput.GearCutterTeethNumber;
                GearCutterShiftControl.Set(p.GearCutterInput.GearCutterShift);
                RackRadiusCoefficient.Set(p.RackInput.RackRadius);
            }
        }

        internal void SaveFromControls(GearPair gearPair)
        {
            var p = gearPair.Parameters;
            p.GearManufacturingType = ToolTypeSelectControl.SelectedEnum;
            // Math.Round rounds halves to even, so 12.5 becomes 12 and 13.5 becomes 14. Values are
            // saved even when their inputs are hidden.
            p.GearCutterInput.PinionCutterTeethNumber = (int) Math.Round(PinionCutterTeethNumberControl.Value);
            p.GearCutterInput.PinionCutterShift.SetValue(PinionCutterShiftControl);
            p.GearCutterInput.GearCutterTeethNumber = (int) Math.Round(GearCutterTeethNumberControl.Value);
            p.GearCutterInput.GearCutterShift.SetValue(GearCutterShiftControl);
            p.RackInput.RackRadius.SetValue(RackRadiusCoefficient);
        }
    }
}
