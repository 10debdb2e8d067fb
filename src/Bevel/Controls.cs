/*
 * Builds the bevel-gear input widgets: pinion/wheel numeric pairs, enum selectors, and the
 * backlash, module and diameter groups. Each group owns a GridControl Parent that holds its
 * controls. Load copies values in from an input object, Save writes them back, and every applied
 * edit calls TriggerInputChanged on the shared IControlsData. ModuleGroup and DiameterGroup both
 * read ModuleDiameterType: only the matching group is shown, and only that group writes
 * BevelModuleType on Save. ModuleGroup uses the grid's lock check box to switch between a free
 * numeric module and a pick from a standard list, and copies the value across when the box is
 * toggled.
 */
using System.Globalization;
using System.Linq;
using SelroLia.Calculation.BevelGearing.Data;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Bevel.Data;
using SelroLia.Model;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Bevel
{
    /// <summary>
    /// Offers exactly three choices, Auto, Gost and Manual, in that order, each shown by its
    /// description. Manual is the one value that FilletRadiusCoefficientGroup.Load treats as
    /// editable.
    /// </summary>
    class FilletRadiusCoefficientTypeSelectControl : EnumSelectControl<FilletRadiusCoefficientType>
    {
        public FilletRadiusCoefficientTypeSelectControl()
            : base(it => it.GetDescription(), new[] { FilletRadiusCoefficientType.Auto, FilletRadiusCoefficientType.Gost, FilletRadiusCoefficientType.Manual })
        {
            Label = Properties.Resources.IDS_BevelStandardized_Gost_FilletRadiusCoefficientType;
        }
    }

    /// <summary>
    /// Display-only pinion/wheel pair: both inputs are made read-only and filled by
    /// LoadIntermediate from computed gear data, so the group has no Save.
    /// </summary>
    class HiCoefficientGroup : GearsNumericGroup
    {
        public HiCoefficientGroup(IControlsData data) : base(data)
        {
            Parent.Label = Constants.BevelSourceContour.GostHiCoefficient.Symbol;
            Parent.HintText = Constants.BevelSourceContour.GostHiCoefficient.Name;
            PinionControl.IsReadOnly = true;
            WheelControl.IsReadOnly = true;
        }

        /// <summary>
        /// Reads both values from the GOST basic rack inside BevelStandardGeometricalParameters,
        /// not from user input objects.
        /// </summary>
        internal void LoadIntermediate(BevelGearData gearData)
        {
            PinionControl.SetValue(gearData.BevelStandardGeometricalParameters.GostBasicRack.HiCoefficient.Pinion);
            WheelControl.SetValue(gearData.BevelStandardGeometricalParameters.GostBasicRack.HiCoefficient.Wheel);
        }
    }

    class FilletRadiusCoefficientGroup : GearsNumericGroup
    {
        public FilletRadiusCoefficientGroup(IControlsData data) : base(data)
        {
            Parent.Label = Constants.BevelSourceContour.GostFilletRadiusCoefficient.Symbol;
            Parent.HintText = Constants.BevelSourceContour.GostFilletRadiusCoefficient.Name;
        }

        public void Load(StandardizedInputGost input)
        {
            PinionControl.Load(input.FilletRadiusCoefficientPinion);
            WheelControl.Load(input.FilletRadiusCoefficientWheel);

            // Only Manual unlocks the two inputs. With Auto or Gost the loaded values are still
            // shown but cannot be edited.
            bool isManual = input.FilletRadiusCoefficientType == FilletRadiusCoefficientType.Manual;
            PinionControl.IsReadOnly = !isManual;
            WheelControl.IsReadOnly = !isManual;
        }

        /// <summary>
        /// Writes both coefficients whatever the coefficient type is, so read-only values are saved
        /// back as they were loaded.
        /// </summary>
        public void Save(StandardizedInputGost input)
        {
            PinionControl.Save(input.FilletRadiusCoefficientPinion);
            WheelControl.Save(input.FilletRadiusCoefficientWheel);
        }
    }

    /// <summary>
    /// Base for labelled pinion/wheel pairs laid out in one row: pinion in column 0, wheel in
    /// column 1. Subclasses set Parent.Label and HintText after this constructor runs.
    /// </summary>
    internal class GearsNumericGroup
    {
        /// <summary>
        /// Kept only so that applied edits in either input can be reported through
        /// TriggerInputChanged.
        /// </summary>
        private IControlsData _data;

        public GridControl Parent { get; }
        public NumericInputControl PinionControl { get; }
        public NumericInputControl WheelControl { get; }

        public GearsNumericGroup(IControlsData data)
        {
            _data = data;
            Parent = new GridControl
            {
                RowCount = 1,
                ColumnCount = 2,
                LabelPosition = LabelPosition.Left
            };

            PinionControl = new NumericInputControl { AllowVariable = true };
            WheelControl = new NumericInputControl { AllowVariable = true };

            Parent.SetControl(0, 0, PinionControl);
            Parent.SetControl(0, 1, WheelControl);

            PinionControl.ChangesApplied += OnChangesApplied;
            WheelControl.ChangesApplied += OnChangesApplied;
        }

        private void OnChangesApplied(object sender, BaseEventArgs e)
        {
            _data.TriggerInputChanged();
        }
    }

    /// <summary>
    /// Backlash value in millimetres next to a selector for how the backlash is given. A change to
    /// either one reports an input change.
    /// </summary>
    class BacklashGroup
    {
        public GridControl Parent { get; }
        public NumericInputControl BacklashControl { get; }
        public BevelTypeBacklashInputSelectControl TypeBacklashSelectControl { get; }


        public BacklashGroup(IControlsData data)
        {
            Parent = new GridControl("BacklashGrid", 1, 2)
            {
                Label = Properties.Resources.IDS_Backlash,
                LabelPosition = LabelPosition.Left,
            };

            BacklashControl = new NumericInputControl { Unit = StandardUnits.Length.Millimeter, AllowVariable = true };
            Parent.SetControl(0, 0, BacklashControl);
            TypeBacklashSelectControl = new BevelTypeBacklashInputSelectControl();
            Parent.SetControl(0, 1, TypeBacklashSelectControl);
            Parent.SetAutoWidth(1);

            BacklashControl.ChangesApplied += (sender, args) => data.TriggerInputChanged();
            TypeBacklashSelectControl.SelectedItemChanged += (sender, args) => data.TriggerInputChanged();
        }

        internal void Load(MainGearingInput input)
        {
            BacklashControl.Load(input.Backlash);
            TypeBacklashSelectControl.Load(input.BevelTypeBacklashInput);
        }

        /// <summary>
        /// The numeric value goes through the control's own Save, while the backlash kind is
        /// assigned directly from the selected enum.
        /// </summary>
        internal void Save(MainGearingInput input)
        {
            BacklashControl.Save(input.Backlash);
            input.BevelTypeBacklashInput = TypeBacklashSelectControl.SelectedEnum;
        }
    }

    class GeneralParamInputTypeGostSelectControl : EnumSelectControl<BevelGeneralParamInputTypeGost>
    {
        public GeneralParamInputTypeGostSelectControl()
            : base(it => it.GetDescription())
        {
            Label = Properties.Resources.IDS_BevelGearing_Main_GostInputType;
        }

        internal void Load(BevelGearPair bevelGear)
        {
            var input = bevelGear.Parameters;

            Load(input.MainGearingInput.GeneralParamInputTypeGost);
            // Disables the ByTable choice when IsEnableByTable is false. The value loaded just
            // before is not changed here, even if it is ByTable.
            enumPairs[BevelGeneralParamInputTypeGost.ByTable].IsEnabled = input.GeometryCalcInput.IsEnableByTable;
        }
    }

    class BevelTypeBacklashInputSelectControl : EnumSelectControl<BevelTypeBacklashInput>
    {
        public BevelTypeBacklashInputSelectControl()
            : base(it => it.GetDescription())
        {

        }
    }

    class BevelModuleSelectControl : EnumerableSelectControl
    {

        /// <summary>
        /// The list items come from the GOST 19326 module table held by
        /// StandardValuesLoader.Instance.
        /// </summary>
        public BevelModuleSelectControl()
            : base(StandardValuesLoader.Instance.BevelModulesGost19326)
        {

        }

        /// <summary>
        /// Parses the selected item's text with the invariant culture, so "2.5" gives 2.5 whatever
        /// the UI culture is. With no selection (index -1) or text that does not parse, it returns
        /// false and sets value to 0.
        /// </summary>
        public bool TryGetSelectedModule(out double value)
        {
            if (SelectedIndex != -1 && double.TryParse(SelectedItem.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out double r))
            {
                value = r;
                return true;
            }
            else
            {
                value = 0;
                return false;
            }
        }
    }

    class ModuleGroup
    {
        public GridControl Parent { get; }
        public NumericInputControl Module { get; }
        public BevelModuleSelectControl BevelModuleSelectControl { get; }
        public ModuleTypeSelectControl ModuleType { get; }

        /// <summary>
        /// Used by OnParentLockedChanged to report a lock toggle after the two module controls have
        /// been brought into step.
        /// </summary>
        private readonly IControlsData _controlsData;

        public ModuleGroup(IControlsData data)
        {
            _controlsData = data;
            Parent = new GridControl("ModuleGrid", 1, 2)
            {
                Label = Properties.Resources.IDS_Module,
                LabelPosition = LabelPosition.Left,
                LockMode = ToolVisibility.Visible
            };

            // Column 0 holds both the numeric module and the standard-list selector. Load makes
            // only one of them visible at a time.
            var group = new GroupControl();
            // The initial value of 3 is only a default until Load sets the module.
            Module = new NumericInputControl { Value = 3, AllowVariable = true };
            BevelModuleSelectControl = new BevelModuleSelectControl();
            group.Add(Module);
            group.Add(BevelModuleSelectControl);
            ModuleType = new ModuleTypeSelectControl();
            Parent.SetControl(0, 0, group);
            Parent.SetControl(0, 1, ModuleType);
            Parent.SetAutoWidth(1);

            Module.ChangesApplied += (sender, args) => data.TriggerInputChanged();
            ModuleType.SelectedItemChanged += (sender, args) => data.TriggerInputChanged();
            BevelModuleSelectControl.SelectedItemChanged += (sender, args) => data.TriggerInputChanged();
            Parent.LockedChanged += OnParentLockedChanged;
        }

        /// <summary>
        /// Unchecked means pick from the list: the list item whose text matches the current numeric
        /// module is selected, or the first item if none matches. Checked means free entry: the
        /// selected list value, if it parses, is copied into Module. This handler does not change
        /// which control is visible, and it raises one input change at the end in both cases.
        /// </summary>
        private void OnParentLockedChanged(object sender, LockedChangedEventArgs e)
        {
            if (e.Arg == CheckState.Unchecked)
            {
                // The selection is made inside the selector's SuppressEvents scope. The single
                // TriggerInputChanged at the end of the handler reports it.
                using (BevelModuleSelectControl.SuppressEvents())
                {
                    // Matching compares exact text: a module of 3.0 formats as "3", so it matches
                    // an item "3" but not "3.0". It falls back to the first item when nothing
                    // matches.
                    string m = Module.Value.ToString(CultureInfo.InvariantCulture);
                    if (!BevelModuleSelectControl.TrySetSelectedEnum(m))
                    {
                        var defaultVal = BevelModuleSelectControl.Items.FirstOrDefault();
                        defaultVal?.Select();
                    }
                }
            }
            else if (e.Arg == CheckState.Checked)
            {
                // The numeric field is written inside Module.SuppressEvents(), and is left
                // unchanged when nothing is selected or the text does not parse.
                using (Module.SuppressEvents())
                {
                    var selectedItem = BevelModuleSelectControl.SelectedItem;
                    if (selectedItem != null && double.TryParse(selectedItem.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out double value))
                    {
                        Module.Value = value;
                    }
                }
            }

            _controlsData.TriggerInputChanged();
        }

        /// <summary>
        /// Shows the lock check box only when a module may be picked from the list, and shows the
        /// whole group only in Module mode. The lock state and the visible module control are then
        /// derived from UserModule.
        /// </summary>
        internal void Load(GeometryCalcInput input)
        {
            using (Parent.SuppressEvents())
            {
                Parent.LockMode = input.CanModuleBeSelectable ? ToolVisibility.Visible : ToolVisibility.Hidden;
                Parent.IsVisible = input.ModuleDiameterType == ModuleDiameterType.Module;
            }

            ModuleType.Load(input);

            if (input.CanModuleBeSelectable)
            {
                bool userModule = input.UserModule;
                // A module that is not marked as user-entered but has no matching list item is
                // treated as user-entered. For example, a stored 2.7 missing from the list is
                // shown in the numeric field rather than replaced.
                if (!userModule)
                {
                    string m = input.Module.Value.ToString(CultureInfo.InvariantCulture);
                    if (!BevelModuleSelectControl.TrySetSelectedEnum(m))
                    {
                        userModule = true;
                    }
                }


                using (Parent.SuppressEvents())
                {
                    // Checked stands for a user-entered module. The same meaning is read back in
                    // Save and in OnParentLockedChanged.
                    Parent.LockState = userModule ? CheckState.Checked : CheckState.Unchecked;
                }

                Module.IsVisible = userModule;
                BevelModuleSelectControl.IsVisible = !userModule;

                if (userModule)
                {
                    using (Module.SuppressEvents())
                    {
                        Module.Set(input.Module);
                    }
                }
            }
            else
            {
                // Without list selection the numeric field is always used, and the list stays
                // hidden.
                Module.IsVisible = true;

                using (Module.SuppressEvents())
                {
                    Module.Set(input.Module);
                }

                BevelModuleSelectControl.IsVisible = false;
            }
        }

        /// <summary>
        /// BevelModuleType is written only in Module mode, so DiameterGroup.Save sets it in
        /// Diameter mode.
        /// </summary>
        internal void Save(GeometryCalcInput input)
        {
            if (input.ModuleDiameterType == ModuleDiameterType.Module)
            {
                input.BevelModuleType = ModuleType.SelectedEnum;
            }

            if (input.CanModuleBeSelectable && Parent.LockMode == ToolVisibility.Visible)
            {
                input.UserModule = Parent.LockState == CheckState.Checked;
                // The list value is used only when the lock is unchecked and the selection parses.
                // Otherwise the numeric field wins and UserModule is forced to true. For example,
                // unchecked with no selection saves Module's value and marks it as user-entered.
                if (!input.UserModule && BevelModuleSelectControl.TryGetSelectedModule(out double module))
                {
                    input.Module.Set(module);
                }
                else
                {
                    input.UserModule = true;
                    input.Module.SetValue(Module);
                }
            }
            else
            {
                // When list selection is not possible, or the lock is hidden, UserModule is left
                // as it is and only the numeric value is written.
                input.Module.SetValue(Module);
            }
        }
    }

    /// <summary>
    /// Diameter counterpart of ModuleGroup: a millimetre diameter input plus a type selector, shown
    /// only when ModuleDiameterType is Diameter.
    /// </summary>
    class DiameterGroup
    {
        public GridControl Parent { get; }
        public NumericInputControl Diameter { get; }
        public DiameterTypeSelectControl DiameterType { get; }

        public DiameterGroup(IControlsData data)
        {
            Parent = new GridControl("DiameterGrid", 1, 2)
            {
                Label = Properties.Resources.IDS_BevelGearing_Main_Diameter,
                LabelPosition = LabelPosition.Left
            };

            Diameter = new NumericInputControl { AllowVariable = true, Unit = StandardUnits.Length.Millimeter };
            DiameterType = new DiameterTypeSelectControl();
            Parent.SetControl(0, 0, Diameter);
            Parent.SetControl(0, 1, DiameterType);
            Parent.SetAutoWidth(1);

            Diameter.ChangesApplied += (sender, args) => data.TriggerInputChanged();
            DiameterType.SelectedItemChanged += (sender, args) => data.TriggerInputChanged();
        }


        public void Load(GeometryCalcInput input)
        {
            bool showDiameter = input.ModuleDiameterType == ModuleDiameterType.Diameter;
            Parent.IsVisible = showDiameter;

            // The diameter is loaded even while the group is hidden. The type selector is loaded
            // only when the group is shown.
            Diameter.Load(input.Diameter);

            if (showDiameter)
            {
                DiameterType.Load(input);
            }
        }

        public void Save(GeometryCalcInput input)
        {
            // The diameter is always saved. BevelModuleType is taken from this group only in
            // Diameter mode, which mirrors ModuleGroup.Save.
            Diameter.Save(input.Diameter);
            if (input.ModuleDiameterType == ModuleDiameterType.Diameter)
            {
                input.BevelModuleType = DiameterType.SelectedEnum;
            }
        }
    }
}
