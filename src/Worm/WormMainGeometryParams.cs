/*
 * Builds the main worm-gear geometry input panel and moves values between its controls and the
 * dialog's input model. The constructor adds the controls to one GroupControl in display order and
 * registers them with the dialog's change events. The ratio, center distance and diameter quotient
 * use NumericOrSelectGroup, which pairs a number with a list of standard values. UpdateData runs
 * in one of two directions, chosen by dialogHandler.IsSaved: when true it copies control state
 * into MainParamsInput, otherwise it loads the controls from it and refreshes visibility, enabled
 * state, validity and limits from the chosen calculation standard and the computed results. The
 * two teeth-number controls have lock toggles that are kept in opposite states.
 */
using System.Windows;

using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Worm;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
    /// <summary>
    /// Parent is the only container built here, and every other control sits inside it, either
    /// directly or through a nested wrap panel or grid.
    /// </summary>
    internal class WormMainGeometryParams
    {
        public GroupControl Parent { get; }
        public WormModelTypeSelectControl ModelTypeSelectControl { get; }
        public NumericOrSelectGroup RatioNumericSelect { get; }
        public NumericInputControl WormTeeth { get; }
        public NumericInputControl WheelTeeth { get; }
        public WormBasicRelativeParametersInputType InputType { get; }
        public WormInputTypeGostSelect InputTypeGost { get; }
        internal NumericOrSelectGroup CenterDistanceNumericSelect { get; }
        public NumericInputControl WheelProfileShiftCoefficient { get; }
        public NumericInputControl GostProfileShiftCoefficient { get; }
        public NumericInputControl WormReferenceDiameter { get; }
        internal NumericOrSelectGroup DiameterQuotientNumericSelect { get; }
        public NumericInputControl WormReferenceLeadAngle { get; }
        public WormAngleTiltSelect WormAngleTiltSelect { get; }
        public NumericInputControl WormDepth { get; }
        public NumericInputControl WheelDepth { get; }
        public NumericInputControl AxialBacklash { get; }

        public WormMainGeometryParams(DialogEvents dialogEvents)
        {
            Parent = new GroupControl();

            ModelTypeSelectControl = Parent.Add(new WormModelTypeSelectControl());
            // Plain controls are registered with dialogEvents one by one, while each
            // NumericOrSelectGroup receives dialogEvents through its constructor.
            dialogEvents.SubscribeToChanges(ModelTypeSelectControl);

            // Standard ratio values come from the loader's WormRatioGost2144 list. Whether that
            // list can be picked from is set later, in UpdateData, from the ratio's enabled state
            // and the GOST standard.
            RatioNumericSelect = new NumericOrSelectGroup(dialogEvents, StandardValuesLoader.Instance.WormRatioGost2144)
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Main_Ratio,
                Numeric =
                {
                    AllowVariable = true
                }
            };
            Parent.Add(RatioNumericSelect.Parent);

            // The worm and wheel teeth counts sit side by side under one label placed on the left.
            var wrapPanelControl = Parent.Add(new WrapPanelControl
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_TeethNumberLabel,
                LabelPosition = LabelPosition.Left
            });

            // The lock toggle starts shown and enabled; UpdateData hides it while the model type
            // is TeethNumber.
            WormTeeth = wrapPanelControl.Add(new NumericInputControl
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Worm,
                IsIntegral = true,
                AllowVariable = true,
                LockMode = ToolVisibility.VisibleAndEnabled,
                LockBehavior = ControlLockBehavior.SuppressEvents,
                MinWidth = 120
            });
            // Changing the lock on either teeth control flips the lock on the other one, through
            // the two handlers below.
            WormTeeth.LockedChanged += OnWormTeethLockedChanged;
            dialogEvents.SubscribeToChanges(WormTeeth);

            WheelTeeth = wrapPanelControl.Add(new NumericInputControl
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Wheel,
                IsIntegral = true,
                AllowVariable = true,
                LockMode = ToolVisibility.VisibleAndEnabled,
                LockBehavior = ControlLockBehavior.SuppressEvents,
                MinWidth = 120
            });
            WheelTeeth.LockedChanged += OnWheelTeethLockedChanged;
            dialogEvents.SubscribeToChanges(WheelTeeth);

            // There are two input-type selectors, one for GOST and one for the other standards,
            // and UpdateData shows only the one that matches the chosen standard.
            InputType = Parent.Add(new WormBasicRelativeParametersInputType());
            dialogEvents.SubscribeToChanges(InputType);
            InputTypeGost = Parent.Add(new WormInputTypeGostSelect());
            dialogEvents.SubscribeToChanges(InputTypeGost);

            // The default center distance is 100 mm, and its standard values come from the
            // loader's WormCenterDistanceGost2144 list.
            CenterDistanceNumericSelect = new NumericOrSelectGroup(dialogEvents, StandardValuesLoader.Instance.WormCenterDistanceGost2144)
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Main_CenterDistance,
                DefaultValue = 100,
                Numeric =
                {
                    Unit = StandardUnits.Length.Millimeter,
                    AllowVariable = true
                }
            };
            Parent.Add(CenterDistanceNumericSelect.Parent);
            WheelProfileShiftCoefficient = Parent.Add(new NumericInputControl
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Main_ProfileShiftCoefficientWheel,
                AllowVariable = true
            });

            dialogEvents.SubscribeToChanges(WheelProfileShiftCoefficient);
            // The GOST coefficient is a separate control from the wheel coefficient; UpdateData
            // shows exactly one of the two, depending on isGost.
            GostProfileShiftCoefficient = Parent.Add(new NumericInputControl
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Main_GostProfileShiftCoefficient,
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(GostProfileShiftCoefficient);

            WormReferenceDiameter = Parent.Add(new NumericInputControl
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Main_WormReferenceDiameter,
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(WormReferenceDiameter);

            // The default quotient is 9 and its standard list can be picked from at once.
            // UpdateData never resets CanSelectValue here, unlike for ratio and center distance;
            // it only hides the whole group outside GOST.
            DiameterQuotientNumericSelect = new NumericOrSelectGroup(dialogEvents, StandardValuesLoader.Instance.WormDiameterQuotientGost19672)
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Main_DiameterQuotient,
                DefaultValue = 9,
                CanSelectValue = true,
                Numeric =
                {
                    AllowVariable = true
                }
            };
            Parent.Add(DiameterQuotientNumericSelect.Parent);

            // A one-row, two-column grid holds the lead-angle number in column 0 and the
            // tilt-direction buttons in column 1, whose width follows their content.
            var angleGrid = Parent.Add(new GridControl("ReferenceAngleGrid", 1, 2)
            {
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Main_WormReferenceLeadAngle,
                LabelPosition = LabelPosition.Left
            });

            WormReferenceLeadAngle = new NumericInputControl
            {
                AllowVariable = true
            };
            angleGrid.SetControl(0, 0, WormReferenceLeadAngle);
            dialogEvents.SubscribeToChanges(WormReferenceLeadAngle);

            WormAngleTiltSelect = new WormAngleTiltSelect();
            angleGrid.SetControl(0, 1, WormAngleTiltSelect);
            angleGrid.SetAutoWidth(1);
            dialogEvents.SubscribeToChanges(WormAngleTiltSelect);

            // Both depth controls get their limits from computed face widths in UpdateData, but
            // only when computed data exists.
            WormDepth = Parent.Add(new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Main_WormDepth,
                AllowVariable = true,
                LockMode = ToolVisibility.VisibleAndEnabled,
                LockBehavior = ControlLockBehavior.SuppressEvents,
            });
            dialogEvents.SubscribeToChanges(WormDepth);

            WheelDepth = Parent.Add(new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Main_WheelDepth,
                AllowVariable = true,
                LockMode = ToolVisibility.VisibleAndEnabled,
                LockBehavior = ControlLockBehavior.SuppressEvents,
            });
            dialogEvents.SubscribeToChanges(WheelDepth);

            // Axial backlash is shown only for the IsoTr10828 standard; this is set in UpdateData.
            AxialBacklash = Parent.Add(new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                Label = SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Main_AxialBacklash,
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(AxialBacklash);
        }

        /// <summary>
        /// Keeps the two teeth locks opposite: when WormTeeth becomes Checked, WheelTeeth is set to
        /// Unchecked, and the other way round. The change is made inside WheelTeeth's
        /// SuppressEvents scope, the same guard UpdateData uses when it writes both locks.
        /// </summary>
        private void OnWormTeethLockedChanged(object sender, LockedChangedEventArgs e)
        {
            using (WheelTeeth.SuppressEvents())
            { 
                WheelTeeth.LockState = (WormTeeth.LockState == CheckState.Checked) ? CheckState.Unchecked : CheckState.Checked;
            }
        }
        /// <summary>
        /// Mirror of the handler above: when WheelTeeth becomes Unchecked, WormTeeth becomes
        /// Checked.
        /// </summary>
        private void OnWheelTeethLockedChanged(object sender, LockedChangedEventArgs e)
        {
            using (WormTeeth.SuppressEvents())
            {
                WormTeeth.LockState = (WheelTeeth.LockState == CheckState.Checked) ? CheckState.Unchecked : CheckState.Checked;
            }
        }

        /// <summary>
        /// When dialogHandler.IsSaved is true, selections and values flow from the controls into
        /// mainParamsInput; otherwise the controls are loaded from it and their visibility, enabled
        /// state and validity are refreshed. The same flag is passed to each control's UpdateData
        /// call, so every field moves in the same direction.
        /// </summary>
        public void UpdateData(WormDialogHandler dialogHandler)
        {
            var mainParamsInput = dialogHandler.Input.MainParamsInput;
            // isGost is true only for the Gost19650 standard, and most of the visibility choices
            // below depend on it.
            var isGost = dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;

            // Enum selections are copied one way or the other here, and visibility and item
            // availability change only when loading.
            if (dialogHandler.IsSaved)
            {
                mainParamsInput.WormRatioInputType = ModelTypeSelectControl.SelectedEnum;
                mainParamsInput.InputType = InputType.SelectedEnum;
                mainParamsInput.InputTypeGost = InputTypeGost.SelectedEnum;
                mainParamsInput.LeadAngleTilt = WormAngleTiltSelect.SelectedEnum;
            }
            else
            {
                ModelTypeSelectControl.Load(mainParamsInput.WormRatioInputType);
                
                InputType.Load(mainParamsInput.InputType);
                InputType.IsVisible = !isGost;
                InputTypeGost.Load(mainParamsInput.InputTypeGost);
                InputTypeGost.IsVisible = isGost;
                // active is true only when both the wheel and worm bindings hold values; in that
                // case the two input types based on lead angle or diameter plus shift cannot be
                // chosen.
                var active = dialogHandler.Gear.WheelBinding.HasValue() && dialogHandler.Gear.WormBinding.HasValue();
                InputType.SetEnumItemEnabled(BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift, !active);
                InputType.SetEnumItemEnabled(BasicRelativeParametersInputType.ByReferenceDiameterAndShift, !active);
                WormAngleTiltSelect.Load(mainParamsInput.LeadAngleTilt);
            }

            if (!dialogHandler.IsSaved)
            {
                // The standard ratio list can be picked from only when the ratio is enabled and
                // the standard is GOST.
                RatioNumericSelect.IsEnabled = mainParamsInput.IsRatioEnabled;
                RatioNumericSelect.CanSelectValue = RatioNumericSelect.IsEnabled & isGost;
            }
            // The user-value flag is passed by ref, so the group may change it, and the result is
            // written back to the model in both directions.
            var isUserValue = mainParamsInput.IsUserRatio;
            RatioNumericSelect.UpdateData(mainParamsInput.Ratio, ref isUserValue, dialogHandler.IsSaved);
            mainParamsInput.IsUserRatio = isUserValue;

            WormTeeth.UpdateData(mainParamsInput.WormTeethNumber, dialogHandler.IsSaved);
            WheelTeeth.UpdateData(mainParamsInput.WheelTeethNumber, dialogHandler.IsSaved);

            if (dialogHandler.IsSaved)
            {
                // The unlocked teeth control names the selected model: if WormTeeth is Unchecked
                // the model is Worm, otherwise Wheel. The load branch reverses this, so Worm gives
                // WormTeeth Unchecked and WheelTeeth Checked.
                mainParamsInput.RatioToothSelectedModel = WormTeeth.LockState == CheckState.Unchecked
                    ? WormRatioToothSelectedModel.Worm
                    : WormRatioToothSelectedModel.Wheel;
            }
            else
            {
                // Lock mode and state are written inside both controls' SuppressEvents scopes.
                // Both states are set explicitly as opposites, so the result does not rely on the
                // LockedChanged handlers.
                using (WormTeeth.SuppressEvents())
                using (WheelTeeth.SuppressEvents())
                {
                    var ratioRadio = mainParamsInput.WormRatioInputType == WormRatioInputType.TeethNumber;
                    // Lock toggles are hidden in TeethNumber mode and shown and enabled in Ratio
                    // mode.
                    WormTeeth.LockMode = ratioRadio ? ToolVisibility.Hidden : ToolVisibility.VisibleAndEnabled;
                    WheelTeeth.LockMode = ratioRadio ? ToolVisibility.Hidden : ToolVisibility.VisibleAndEnabled;

                    var wormInput = mainParamsInput.RatioToothSelectedModel == WormRatioToothSelectedModel.Worm;
                    WormTeeth.LockState = wormInput ? CheckState.Unchecked : CheckState.Checked;
                    WheelTeeth.LockState = wormInput ? CheckState.Checked : CheckState.Unchecked;
                }
            }

            if (!dialogHandler.IsSaved)
            {
                // Center-distance enablement depends on the gear as well as the input; the
                // standard list is offered only when the field is enabled and the standard is
                // GOST.
                CenterDistanceNumericSelect.IsEnabled =
                    mainParamsInput.IsCenterDistanceEnabled(dialogHandler.Gear);
                CenterDistanceNumericSelect.CanSelectValue =
                    CenterDistanceNumericSelect.IsEnabled & isGost;
            }
            isUserValue = mainParamsInput.IsUserCenterDistance;
            CenterDistanceNumericSelect.UpdateData(mainParamsInput.CenterDistance, ref isUserValue, dialogHandler.IsSaved);
            mainParamsInput.IsUserCenterDistance = isUserValue;

            WheelProfileShiftCoefficient.UpdateData(mainParamsInput.WheelProfileShiftCoefficient, dialogHandler.IsSaved);
            GostProfileShiftCoefficient.UpdateData(mainParamsInput.GostProfileShiftCoefficient, dialogHandler.IsSaved);

            WormReferenceDiameter.UpdateData(mainParamsInput.ReferenceDiameter, dialogHandler.IsSaved);
            WormReferenceLeadAngle.UpdateData(mainParamsInput.ReferenceLeadAngle, dialogHandler.IsSaved);

            DiameterQuotientNumericSelect.Parent.IsVisible = isGost;
            isUserValue = mainParamsInput.IsUserDiameterQuotient;
            DiameterQuotientNumericSelect.UpdateData(mainParamsInput.DiameterQuotient, ref isUserValue,  dialogHandler.IsSaved);
            // Unlike the ratio and center-distance flags, the diameter-quotient user flag is
            // written back only when saving, so on load any change the group makes to it is
            // dropped.
            if (dialogHandler.IsSaved)
            {
                mainParamsInput.IsUserDiameterQuotient = isUserValue;
            }

            if (!dialogHandler.IsSaved)
            {
                // ISO 
                WheelProfileShiftCoefficient.IsEnabled = mainParamsInput.IsWheelProfileShiftCoefficientManual;
                WheelProfileShiftCoefficient.IsVisible = !isGost;
                // Gost
                GostProfileShiftCoefficient.IsVisible = isGost;
                GostProfileShiftCoefficient.IsEnabled = mainParamsInput.IsGostProfileShiftCoefficientManual(dialogHandler.Input);
                if (isGost)
                {
                    // If ComputedWormData or WormGearData is null, the whole chain yields null and
                    // the control counts as valid. Otherwise validity follows the computed worm
                    // profile-shift range check.
                    var param =
                        dialogHandler.ComputedWormData?.WormGearData?.WormStandardGeometricalParameters.Thickness.
                            ProfileShiftCoefficientWorm_x;
                    GostProfileShiftCoefficient.IsValid = param?.IsInRange() ?? true;
                }
                else
                {
                    // Outside GOST this coefficient is hidden and its validity is reset, so any
                    // invalid mark left from GOST mode is cleared.
                    GostProfileShiftCoefficient.IsValid = true;
                }
                
                // ISO and GOST
                WormReferenceDiameter.IsEnabled = mainParamsInput.IsWormReferenceDiameterManual;
                // This is the same test as !isGost, so the reference diameter is hidden under
                // GOST.
                WormReferenceDiameter.IsVisible = !(dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650);
                WormReferenceLeadAngle.IsEnabled = mainParamsInput.IsWormReferenceLeadAngleManual(dialogHandler.Input);
            }

            WormDepth.UpdateData(mainParamsInput.WormDepth, dialogHandler.IsSaved);
            WheelDepth.UpdateData(mainParamsInput.WheelDepth, dialogHandler.IsSaved);

            if (!dialogHandler.IsSaved)
            {
                // Limits need computed results; without WormGearData, neither depth control gets
                // new limits or hint text here.
                var computedWormData = dialogHandler.ComputedWormData;
                var wormGearData = computedWormData?.WormGearData;
                if (wormGearData != null)
                {
                    var faceWidth = wormGearData.WormStandardGeometricalParameters.FaceWidth;
                    // Outside GOST, the worm depth is limited by the computed worm face width b1;
                    // under GOST only its hint text is cleared. The wheel depth is always limited
                    // by the rim width b2R.
                    if (!isGost)
                    {
                        WormDepth.UpdateLimits(faceWidth.WormFaceWidth_b1);
                    }
                    else
                    {
                        WormDepth.HintText = "";
                    }
                    WheelDepth.UpdateLimits(faceWidth.WheelRimWidth_b2R);
                }
            }

            AxialBacklash.UpdateData(mainParamsInput.AxialBacklash, dialogHandler.IsSaved);
            if (!dialogHandler.IsSaved)
            {
                // Axial backlash is visible only when the standard is IsoTr10828.
                AxialBacklash.IsVisible = dialogHandler.Input.GeometryInput.WormCalcStandard ==
                                          WormCalcStandard.IsoTr10828;
            }
        }
    }
    /// <summary>
    /// An icon-only selector with two items, ratio input or teeth-number input, which starts at
    /// TeethNumber.
    /// </summary>
    internal class WormModelTypeSelectControl : EnumSelectControl<WormRatioInputType>
    {
        public WormModelTypeSelectControl()
        {
            Label = Properties.Resources.IDS_ModelRadioBtnsLbl;
            LabelPosition = LabelPosition.Left;
            SetupIconOnlyMode();
            AddIconItem(WormRatioInputType.Ratio, "ModelRatio", Properties.Resources.IDS_GearRatioItem);
            AddIconItem(WormRatioInputType.TeethNumber, "ModelTeethNumber", Properties.Resources.IDS_TeethNumberItem);
            SelectedEnum = WormRatioInputType.TeethNumber;
        }
    }
    /// <summary>
    /// Left and Right tilt switch buttons; SelectedIndex 0 picks the first item added, which is
    /// Left.
    /// </summary>
    internal class WormAngleTiltSelect : EnumSelectControl<WormLeadAngleTilt>
    {
        public WormAngleTiltSelect()
        {
            Mode = SelectControlMode.SwitchButtons;
            AddIconItem(WormLeadAngleTilt.Left, "TiltLeft", Properties.Resources.IDS_WormGearing_Main_WormReferenceLeadAngle_Left);
            AddIconItem(WormLeadAngleTilt.Right, "TiltRight", Properties.Resources.IDS_WormGearing_Main_WormReferenceLeadAngle_Right);
            SetupIconOnlyMode();
            SelectedIndex = 0;

        }
    }
    /// <summary>
    /// Items are labelled with each enum value's GetDescription text, and the GOST selector below
    /// does the same for its own enum.
    /// </summary>
    internal class WormBasicRelativeParametersInputType 
        : EnumSelectControl<BasicRelativeParametersInputType>
    {
        public WormBasicRelativeParametersInputType()
            : base(x => x.GetDescription())
        {
            Label = Properties.Resources.IDS_WormGearing_Main_InputType;
        }
    }
    internal class WormInputTypeGostSelect : EnumSelectControl<BasicRelativeParametersInputTypeGost>
    {
        public WormInputTypeGostSelect()
            : base(x => x.GetDescription())
        {
            Label = Properties.Resources.IDS_WormGearing_Main_InputType;
        }
    }
}
