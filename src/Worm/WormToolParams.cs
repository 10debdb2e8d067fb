/*
 * Builds the worm-gearing dialog pages for the tool contour, tool, binding, correction and
 * chamfer, and accuracy settings. Each class creates its controls in its constructor, registers
 * the editable ones with the shared DialogEvents and exposes a Parent container for the host
 * dialog. Each UpdateData(WormDialogHandler) runs in one of two passes chosen by
 * dialogHandler.IsSaved. In the saved pass, control values go into dialogHandler.Input. In the
 * other pass, the controls are loaded from the input and their visibility, enabled state and
 * limits are refreshed from the input, the gear and ComputedWormData when that data is present.
 * WormToolParams owns a WormToolContourGroup and updates it last; WormAccuracyDialog hands its
 * handler to the GOST and DIN sub-dialogs.
 */
using System.Collections.Generic;
using System.Linq;

using SelroLia.Dialogs;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
    using Resources = Properties.Resources;

    /// <summary> 
    /// Общие данные профиля инструмента для Червяка и Червячного колеса 
    /// </summary> 
    internal class WormToolContourGroup
    {
        /// <summary>
        /// When true, every control made by AddNumeric is disabled and auto-set, and UpdateData
        /// does nothing in the saved pass.
        /// </summary>
        private readonly bool _isReadonly;

        internal FrameControl ParentFrame { get; }

        internal NumericInputControl DepthCoeff { get; }
        internal NumericInputControl AddendumCoeff { get; }
        internal NumericInputControl DedendumCoeff { get; }
        internal NumericInputControl ThicknessCoeff { get; }
        internal NumericInputControl CurvatureCoeff { get; }
        internal NumericInputControl DiameterQuotient { get; }
        internal NumericInputControl TeethNumber { get; }
        internal NumericInputControl Module { get; }
        internal NumericInputControl ReferenceLeadAngle { get; }

        /// <summary>
        /// The nine controls are added to ParentFrame in the order of the AddNumeric calls below.
        /// </summary>
        internal WormToolContourGroup(bool isReadonly)
        {
            _isReadonly = isReadonly;

            ParentFrame = new FrameControl
            {
                Label = Resources.IDS_WormGearing_Nominal_ToolContour
            };

            DepthCoeff = AddNumeric(Constants.WormNominalToolSourceContour.DepthCoeff);
            AddendumCoeff = AddNumeric(Constants.WormNominalToolSourceContour.AddendumCoeff);
            // DedendumCoeff, Module and ReferenceLeadAngle are always passed isReadOnly true,
            // whatever the group flag. UpdateData fills them from computed geometry with Set and
            // never syncs them with ToolInput.
            DedendumCoeff = AddNumeric(Constants.WormNominalToolSourceContour.DedendumCoeff, true);
            ThicknessCoeff = AddNumeric(Constants.WormNominalToolSourceContour.ThicknessCoeff);
            CurvatureCoeff = AddNumeric(Constants.WormNominalToolSourceContour.CurvatureCoeff);
            DiameterQuotient = AddNumeric(Constants.WormNominalToolSourceContour.DiameterQuotient);
            TeethNumber = AddNumeric(Constants.WormNominalToolSourceContour.TeethNumber);
            // Marks the tooth count as a whole number, unlike the other coefficients in this
            // group.
            TeethNumber.IsIntegral = true;
            Module = AddNumeric(Constants.WormNominalToolSourceContour.Module, true);
            ReferenceLeadAngle = AddNumeric(Constants.WormNominalToolSourceContour.ReferenceLeadAngle, true);
        }

        /// <summary>
        /// The per-field flag is combined with the group flag by OR. For example, group false and
        /// field true gives a disabled control with LockMode Nothing and LockBehavior AutoSet; both
        /// false gives an enabled control with InMacro and UserDefined. The control returned by
        /// ParentFrame.Add is what the property stores.
        /// </summary>
        private NumericInputControl AddNumeric(Constants.ParameterNameInfo info, bool isReadOnly = false)
        {
            isReadOnly = isReadOnly || _isReadonly;
            return ParentFrame.Add(new NumericInputControl
            {
                Unit = info.Unit,
                HintText = info.Name,
                Label = info.Symbol,
                AllowVariable = true,
                IsEnabled = !isReadOnly,
                LockMode = isReadOnly ? ToolVisibility.Nothing : ToolVisibility.InMacro,
                LockBehavior = isReadOnly ? ControlLockBehavior.AutoSet : ControlLockBehavior.UserDefined
            });
        }

        internal void UpdateData(WormDialogHandler dialogHandler)
        {
            // A read-only group never writes back in the saved pass, so its six synced fields are
            // left out of the input.
            if (dialogHandler.IsSaved && _isReadonly)
                return;

            WormGearInput input = dialogHandler.Input;
            // Only the load pass shows the frame, and only for the Gost19650 calculation standard;
            // for any other standard the whole frame is hidden.
            if (!dialogHandler.IsSaved)
            {
                bool visible = input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;
                ParentFrame.IsVisible = visible;
                if (visible)
                {
                    // ComputedWormData can be null, for example before any calculation. The
                    // null-conditional then gives null, and the three derived fields keep their
                    // last values.
                    WormStandardGeometricalParameters geometricalParameters =
                        dialogHandler.ComputedWormData?.WormGearData.WormStandardGeometricalParameters;
                    if (geometricalParameters != null)
                    {
                        DedendumCoeff.Set(geometricalParameters.ToolGost.DedendumCoeff_star_hf1);
                        Module.Set(geometricalParameters.ToolGost.Module_m0);
                        ReferenceLeadAngle.Set(geometricalParameters.AngleInDg.ReferenceLeadAngle_gamma0);
                    }
                }
            }

            // The six editable fields get the IsSaved flag in both passes, and each control
            // decides which way the value flows.
            ToolInput toolInput = input.ToolInput;
            DepthCoeff.UpdateData(toolInput.DepthCoeff, dialogHandler.IsSaved);
            AddendumCoeff.UpdateData(toolInput.AddendumCoeff, dialogHandler.IsSaved);
            ThicknessCoeff.UpdateData(toolInput.ThicknessCoeff, dialogHandler.IsSaved);
            CurvatureCoeff.UpdateData(toolInput.CurvatureCoeff, dialogHandler.IsSaved);
            DiameterQuotient.UpdateData(toolInput.DiameterQuotient, dialogHandler.IsSaved);
            TeethNumber.UpdateData(toolInput.TeethNumber, dialogHandler.IsSaved);
        }
    }

    /// <summary>
    /// Tool page: the contour frame first, then four angle and grinding-wheel controls, all
    /// registered for change notification.
    /// </summary>
    internal class WormToolParams
    {
        public GroupControl Parent { get; }
        internal WormToolContourGroup ContourGroup { get; }
        public NumericInputControl ToolNormalPressureAngle { get; }
        public NumericInputControl ToolTransversePressureAngle { get; }
        public NumericInputControl GrindingWheelOutsideDiameter { get; }
        public NumericInputControl GrindingWheelCurvatureRadius { get; }

        public WormToolParams(DialogEvents dialogEvents)
        {
            Parent = new GroupControl();

            // The contour group here is editable. Only its six fields that map to ToolInput are
            // subscribed; the three computed, always read-only fields are not.
            ContourGroup = new WormToolContourGroup(isReadonly: false);
            Parent.Add(ContourGroup.ParentFrame);

            foreach (var numericInputControl in new[]
            {
                ContourGroup.DepthCoeff, ContourGroup.AddendumCoeff, ContourGroup.ThicknessCoeff,
                ContourGroup.CurvatureCoeff, ContourGroup.DiameterQuotient, ContourGroup.TeethNumber
            })
            {
                dialogEvents.SubscribeToChanges(numericInputControl);
            }

            // Angles are entered in degrees and may be given as variables.
            ToolNormalPressureAngle = Parent.Add(new NumericInputControl
            {
                Unit = StandardUnits.Angle.Degree,
                HintText = Constants.WormNominalTool.ToolNormalPressureAngle.Name,
                Label = Constants.WormNominalTool.ToolNormalPressureAngle.Symbol,
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(ToolNormalPressureAngle);

            ToolTransversePressureAngle = Parent.Add(new NumericInputControl
            {
                Unit = StandardUnits.Angle.Degree,
                HintText = Constants.WormNominalTool.ToolTransversePressureAngle.Name,
                Label = Constants.WormNominalTool.ToolTransversePressureAngle.Symbol,
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(ToolTransversePressureAngle);

            // The grinding-wheel outside diameter takes its hint and label from the TipDiameter
            // constants, in millimetres.
            GrindingWheelOutsideDiameter = Parent.Add(new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                HintText = Constants.WormNominalTool.TipDiameter.Name,
                Label = Constants.WormNominalTool.TipDiameter.Symbol,
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(GrindingWheelOutsideDiameter);

            GrindingWheelCurvatureRadius = Parent.Add(new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                HintText = Constants.WormNominalTool.CurvatureRadius.Name,
                Label = Constants.WormNominalTool.CurvatureRadius.Symbol,
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(GrindingWheelCurvatureRadius);

        }

        /// <summary>
        /// Each tool control is synced first, and then its visibility is set from the input by a
        /// Constants predicate. Both steps run in the saved pass as well as the load pass.
        /// </summary>
        public void UpdateData(WormDialogHandler dialogHandler)
        {
            WormGearInput input = dialogHandler.Input;
            ToolInput toolInput = input.ToolInput;

            ToolNormalPressureAngle.UpdateData(toolInput.ToolNormalPressureAngle, dialogHandler.IsSaved);
            ToolNormalPressureAngle.IsVisible = Constants.WormNominalTool.IsNormalPressureAngleVisible(input);

            ToolTransversePressureAngle.UpdateData(toolInput.ToolTransversePressureAngle, dialogHandler.IsSaved);
            ToolTransversePressureAngle.IsVisible = Constants.WormNominalTool.IsTransversePressureAngleVisible(input);

            GrindingWheelOutsideDiameter.UpdateData(toolInput.GrindingWheelOutsideDiameter, dialogHandler.IsSaved);
            GrindingWheelOutsideDiameter.IsVisible = Constants.WormNominalTool.IsOutsideDiameterVisible(input);

            GrindingWheelCurvatureRadius.UpdateData(toolInput.GrindingWheelCurvatureRadius, dialogHandler.IsSaved);
            GrindingWheelCurvatureRadius.IsVisible = Constants.WormNominalTool.IsCurvatureRadiusVisible(input);

            // Runs last. The contour group has its own rules for the saved pass and for showing
            // itself only under GOST 19650.
            ContourGroup.UpdateData(dialogHandler);
        }
    }

    /// <summary>
    /// Binding page: a toggle that centres the teeth, plus a frame with selectors for the worm and
    /// wheel binding objects.
    /// </summary>
    internal class WormBindingParams
    {
        public GroupControl Parent { get; }
        public ToggleControl CenteredTeeth { get; }
        public ObjectSelectControl WormBindingSelect { get; }
        public ObjectSelectControl WheelBindingSelect { get; }

        public WormBindingParams(DialogEvents dialogEvents)
        {
            Parent = new GroupControl();

            CenteredTeeth = Parent.Add(new ToggleControl
            {
                Text = Resources.IDS_WormGearing_Binding_Binding_CenterTeeth
            });
            dialogEvents.SubscribeToChanges(CenteredTeeth);

            FrameControl frame = Parent.Add(new FrameControl
            {
                Label = Resources.IDS_WormGearing_Binding_Binding
            });

            WormBindingSelect = frame.Add(new ObjectSelectControl
            {
                Label = Resources.IDS_WormGearing_Binding_Binding_Worm,
                HintText = Resources.IDS_WormGearing_Binding_Binding_Hint
            });
            dialogEvents.SubscribeToChanges(WormBindingSelect);

            WheelBindingSelect = frame.Add(new ObjectSelectControl
            {
                Label = Resources.IDS_WormGearing_Binding_Binding_Wheel,
                HintText = Resources.IDS_WormGearing_Binding_Binding_Hint
            });
            dialogEvents.SubscribeToChanges(WheelBindingSelect);
        }


        public void UpdateData(WormDialogHandler dialogHandler)
        {
            PositioningInput input = dialogHandler.Input.PositioningInput;

            if (dialogHandler.IsSaved)
            {
                // GetValueOrDefault turns an unset (null) toggle state into false before it is
                // stored.
                input.CenterGearTeethByToothCavity = CenteredTeeth.IsChecked.GetValueOrDefault();
            }
            else
            {
                // The model value is assigned inside SuppressEvents. This programmatic load is
                // then kept apart from the change notification registered for this toggle in the
                // constructor.
                using (CenteredTeeth.SuppressEvents())
                {
                    CenteredTeeth.IsChecked = input.CenterGearTeethByToothCavity;
                }
            }

            // The binding selectors sync with dialogHandler.Gear and not with dialogHandler.Input.
            WormBindingSelect.UpdateData(dialogHandler.Gear.WormBinding, dialogHandler.IsSaved);
            WheelBindingSelect.UpdateData(dialogHandler.Gear.WheelBinding, dialogHandler.IsSaved);

            // With either "and shift" input type, only one binding may be chosen: each selector is
            // disabled while the other binding has a value. For example, with
            // ByReferenceDiameterAndShift and only the wheel bound, the worm selector is disabled
            // and the wheel selector stays enabled. Other input types leave both enabled.
            if (!dialogHandler.IsSaved)
            {
                var inputType = dialogHandler.Input.MainParamsInput.InputType;
                bool shifted =
                    inputType == BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift ||
                    inputType == BasicRelativeParametersInputType.ByReferenceDiameterAndShift;
                WormBindingSelect.IsEnabled = !shifted || !dialogHandler.Gear.WheelBinding.HasValue();
                WheelBindingSelect.IsEnabled = !shifted || !dialogHandler.Gear.WormBinding.HasValue();
            }
        }
    }

    /// <summary>
    /// Correction page: outside diameter and throat radius inputs, plus chamfer settings whose worm
    /// part starts with an auto-chamfer toggle.
    /// </summary>
    internal class WormCorrectionParams
    {
        public GroupControl Parent { get; }
        public NumericInputControl WormOutsideDiameter { get; }
        public NumericInputControl ThroatFormRadius { get; }
        public ChamferParams ChamferParams { get; }
        public ToggleControl AutoChamferToggle { get; }

        public WormCorrectionParams(DialogEvents dialogEvents)
        {
            Parent = new GroupControl();

            // Both numeric inputs are lockable in macros and user-defined, unlike the computed
            // contour fields.
            WormOutsideDiameter = Parent.Add(new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                Label = Resources.IDS_WormGearing_Tool_WormOutsideDiameter,
                AllowVariable = true,
                LockMode = ToolVisibility.InMacro,
                LockBehavior = ControlLockBehavior.UserDefined
            });
            dialogEvents.SubscribeToChanges(WormOutsideDiameter);

            ThroatFormRadius = Parent.Add(new NumericInputControl
            {
                Unit = StandardUnits.Length.Millimeter,
                Label = Resources.IDS_WormGearing_Tool_ThroatFormRadiush,
                AllowVariable = true,
                LockMode = ToolVisibility.InMacro,
                LockBehavior = ControlLockBehavior.UserDefined
            });
            dialogEvents.SubscribeToChanges(ThroatFormRadius);

            ChamferParams = new ChamferParams(dialogEvents)
            {
                TabLabel = Resources.IDS_WormGearing_Correction_Chamfer,
                FirstGroupLabel = Resources.IDS_WormGearing_Correction_ChamferWorm,
                SecondTabLabel = Resources.IDS_WormGearing_Correction_ChamferWheel,
                SameAsFirstTabLabel = Resources.IDS_WormGearing_Correction_ChamferWheelSameAsWorm
            };
            // The auto-chamfer toggle is registered for changes here, before it is placed inside
            // the chamfer controls below.
            AutoChamferToggle = new ToggleControl
            {
                Text = Resources.IDS_WormGearing_Correction_AutoChamfer
            };
            dialogEvents.SubscribeToChanges(AutoChamferToggle);
            // LeftGear's children are replaced so that the auto-chamfer toggle comes before the
            // worm's left/right chamfer tabs. Only ChamferParams.Parent is then added to this
            // page, which brings the toggle with it.
            ChamferParams.LeftGear.Children.Clear();
            ChamferParams.LeftGear.Children.Add(AutoChamferToggle);
            ChamferParams.LeftGear.Children.Add(ChamferParams.LeftGear.LeftRightTabControl);
            Parent.Add(ChamferParams.Parent);
        }

        public void UpdateData(WormDialogHandler dialogHandler)
        {
            CorrectionInput input = dialogHandler.Input.CorrectionInput;

            WormOutsideDiameter.UpdateData(input.WheelOutsideDiameter, dialogHandler.IsSaved);
            ThroatFormRadius.UpdateData(input.ThroatFormRadius, dialogHandler.IsSaved);

            if (dialogHandler.IsSaved)
            {
                input.IsAutoChamfer = AutoChamferToggle.IsChecked.GetValueOrDefault();
            }
            else
            {
                // The toggle is shown only when chamfering is enabled in the input and the gear
                // reports that it can have an auto chamfer.
                AutoChamferToggle.IsVisible = input.ChamferParameters.Enabled && dialogHandler.Gear.CanHaveAutoChamfer();
                using (AutoChamferToggle.SuppressEvents())
                {
                    AutoChamferToggle.IsChecked = input.IsAutoChamfer;
                }

                WormStandardGeometricalParameters geometricalParameters =
                    dialogHandler.ComputedWormData?.WormGearData.WormStandardGeometricalParameters;
                // Limits come from computed geometry and are applied with isOutLimit true. Without
                // computed data, the limits are left as they were.
                if (geometricalParameters != null)
                {
                    WormOutsideDiameter.UpdateLimits(geometricalParameters.DiameterAndRadius.OutsideDiameter_de2,
                        isOutLimit: true);
                    ThroatFormRadius.UpdateLimits(geometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2,
                        isOutLimit: true);
                }
            }

            // Order matters: the worm tabs are re-enabled before ChamferParams.UpdateData and
            // disabled again after it. ChamferParams cannot then undo the disabling, and switching
            // auto-chamfer off frees the tabs on the next load.
            if (!dialogHandler.IsSaved)
            {
                SetWormChamferTabsEnabled(true);
            }
            ChamferParams.UpdateData(input.ChamferParameters, dialogHandler.IsSaved);
            // The tabs are disabled only in the load pass, when the gear can auto-chamfer,
            // chamfering is enabled and auto-chamfer is on.
            if (!dialogHandler.IsSaved && dialogHandler.Gear.CanHaveAutoChamfer() &&
                input.ChamferParameters.Enabled && input.IsAutoChamfer)
            {
                SetWormChamferTabsEnabled(false);
            }
        }

        /// <summary>
        /// Goes through the direct children of the Left and Right tab pages of the worm chamfer
        /// group as one sequence. Only those children change; the two tab pages keep their own
        /// enabled state.
        /// </summary>
        private void SetWormChamferTabsEnabled(bool isEnabled)
        {
            foreach (BaseControl control in ((IEnumerable<BaseControl>)((BaseControl)ChamferParams.LeftGear.Left).Children).Concat(
                                                (IEnumerable<BaseControl>)((BaseControl)ChamferParams.LeftGear.Right).Children))
            {
                control.IsEnabled = isEnabled;
            }
        }
    }

    /// <summary>
    /// Accuracy page: a standard selector followed by the GOST and DIN sub-dialogs, each sub-dialog
    /// adding its own Parent.
    /// </summary>
    internal class WormAccuracyDialog
    {
        internal GroupControl Parent { get; } = new GroupControl();
        internal AccuracyStandardSelect AccuracyStandardSelect { get; }
        internal WormAccuracyGostDialog Gost { get; }
        internal WormAccuracyDinDialog Din { get; }

        public WormAccuracyDialog(DialogEvents dialogEvents)
        {
            AccuracyStandardSelect = Parent.Add(new AccuracyStandardSelect());
            dialogEvents.SubscribeToChanges(AccuracyStandardSelect);

            Gost = new WormAccuracyGostDialog(dialogEvents);
            Parent.Add(Gost.Parent);

            Din = new WormAccuracyDinDialog(dialogEvents);
            Parent.Add(Din.Parent);
        }

        internal void UpdateData(WormDialogHandler handler)
        {
            // The tolerance type is checked in both passes, but it matters only in the load pass:
            // the selector is editable only for Nominal tolerance calculation.
            var isNominal = handler.Input.GeometryInput.ToleranceCalcType == ToleranceCalcType.Nominal;
            if (handler.IsSaved)
            {
                // The chosen standard is stored before the sub-dialogs run, so in the saved pass
                // they see the newly selected standard in the input.
                handler.Input.AccuracyInput.AccuracyStandard = AccuracyStandardSelect.SelectedEnum;
            }
            else
            {
                AccuracyStandardSelect.Load(handler.Input.AccuracyInput.AccuracyStandard);
                if (isNominal)
                {
                    AccuracyStandardSelect.IsEnabled = true;
                }
                else
                {
                    AccuracyStandardSelect.IsEnabled = false;
                }
            }

            // Both sub-dialogs are updated on every call, whichever standard is selected.
            Gost.UpdateData(handler);
            Din.UpdateData(handler);
        }
    }
}
