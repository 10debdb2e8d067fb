/*
 * Builds the precision group of the worm dialog and moves its values to and from the model's
 * PrecisionInput. The constructor creates seven sliders and four numeric inputs, adds each to one
 * GroupControl and subscribes each to the shared DialogEvents. UpdateData takes a
 * WormDialogHandler whose IsSaved flag picks the direction: true copies control values into
 * dialogHandler.Input.PrecisionInput, and false loads that input back into the controls. The
 * finished group is exposed through Parent for the caller to place in the dialog.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Worm
{
    /// <summary>
    /// Keeps a reference to every control so UpdateData can read or write it after construction;
    /// each property is get-only and set once in the constructor.
    /// </summary>
    internal class WormPrecisionParams
    {
        public GroupControl Parent { get; }

        /// <summary>
        /// The section count slider is the only one with step 2 and an upper bound of 99; every
        /// other slider uses 7 to 100 with step 1.
        /// </summary>
        public SliderControl GearSectionCountSlider { get; }

        public SliderControl WormLeftEvolventCountSlider { get; }
        public SliderControl WheelLeftEvolventCountSlider { get; }
        public SliderControl WormRightEvolventCountSlider { get; }
        public SliderControl WheelRightEvolventCountSlider { get; }
        public SliderControl WheelLeftThrohoidCountControl { get; }
        public SliderControl RightWheelThrohoidCountControl { get; }

        /// <summary>
        /// Unlike the sliders, the four numeric inputs accept variables (AllowVariable) and move
        /// their own values through NumericInputControl.UpdateData.
        /// </summary>
        public NumericInputControl LoftPrecisionNumeric { get; }
        public NumericInputControl SweepPrecisionNumeric { get; }
        public NumericInputControl WormProfileDegreeControl { get; }
        public NumericInputControl WheelProfileDegreeControl { get; }

        public WormPrecisionParams(DialogEvents dialogEvents)
        {
            // Controls go into a local group, and Parent stays unset until the last line, after
            // every control has been added.
            var groupControl = new GroupControl();
            GearSectionCountSlider = groupControl.Add(new SliderControl
            {
                Label = Resources.IDS_WormGearing_Precision_GearSectionCount,
                Range = new Range(7, 99),
                Step = 2,
                LabelPosition = LabelPosition.Top
            });
            // Each control is registered with dialogEvents right after it is created; a new
            // control added here needs the same call to take part in the dialog's change
            // subscriptions.
            dialogEvents.SubscribeToChanges(GearSectionCountSlider);
            WormLeftEvolventCountSlider = groupControl.Add(new SliderControl
            {
                Label = Resources.IDS_WormGearing_Precision_WormLeftEvolvent,
                Range = new Range(7, 100),
                Step = 1,
                LabelPosition = LabelPosition.Top
            });
            dialogEvents.SubscribeToChanges(WormLeftEvolventCountSlider);
            WheelLeftEvolventCountSlider = groupControl.Add(new SliderControl
            {
                Label = Resources.IDS_WormGearing_Precision_WheelLeftEvolvent,
                Range = new Range(7, 100),
                Step = 1,
                LabelPosition = LabelPosition.Top
            });
            dialogEvents.SubscribeToChanges(WheelLeftEvolventCountSlider);
            WormRightEvolventCountSlider = groupControl.Add(new SliderControl
            {
                Label = Resources.IDS_WormGearing_Precision_WormRightEvolvent,
                Range = new Range(7, 100),
                Step = 1,
                LabelPosition = LabelPosition.Top
            });
            dialogEvents.SubscribeToChanges(WormRightEvolventCountSlider);
            WheelRightEvolventCountSlider = groupControl.Add(new SliderControl
            {
                Label = Resources.IDS_WormGearing_Precision_WheelRightEvolvent,
                Range = new Range(7, 100),
                Step = 1,
                LabelPosition = LabelPosition.Top
            });
            dialogEvents.SubscribeToChanges(WheelRightEvolventCountSlider);
            WheelLeftThrohoidCountControl = groupControl.Add(new SliderControl
            {
                Label = Resources.IDS_WormGearing_Precision_LeftWheelThrohoid,
                Range = new Range(7, 100),
                Step = 1,
                LabelPosition = LabelPosition.Top
            });
            dialogEvents.SubscribeToChanges(WheelLeftThrohoidCountControl);
            RightWheelThrohoidCountControl = groupControl.Add(new SliderControl
            {
                Label = Resources.IDS_WormGearing_Precision_RightWheelThrohoid,
                Range = new Range(7, 100),
                Step = 1,
                LabelPosition = LabelPosition.Top
            });
            dialogEvents.SubscribeToChanges(RightWheelThrohoidCountControl);
            // Loft and sweep precision share the range 0.000000001 to 0.0001 and are real-valued,
            // not integral.
            LoftPrecisionNumeric = groupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_WormGearing_Precision_LoftPrecision,
                Range = new Range(0.000000001, 0.0001),
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(LoftPrecisionNumeric);
            SweepPrecisionNumeric = groupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_WormGearing_Precision_SweepPrecision,
                Range = new Range(0.000000001, 0.0001),
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(SweepPrecisionNumeric);
            // The profile degree inputs are integral with an up/down spinner; their lower bound is
            // 3 and their upper bound is Range.AnyRealValue.Max, so only the minimum is
            // restricted.
            WormProfileDegreeControl = groupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_WormGearing_Precision_WormProfileDegree,
                Range = new Range(3, Range.AnyRealValue.Max),
                IsIntegral = true,
                HasUpDown = true,
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(WormProfileDegreeControl);
            WheelProfileDegreeControl = groupControl.Add(new NumericInputControl
            {
                Label = Resources.IDS_WormGearing_Precision_WheelProfileDegree,
                Range = new Range(3, Range.AnyRealValue.Max),
                IsIntegral = true,
                HasUpDown = true,
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(WheelProfileDegreeControl);
            Parent = groupControl;
        }

        /// <summary>
        /// Two-way sync keyed on dialogHandler.IsSaved: the sliders are handled by hand in each
        /// branch, while the four numeric inputs receive the flag and pick the direction themselves
        /// in the shared calls at the end.
        /// </summary>
        public void UpdateData(WormDialogHandler dialogHandler)
        {
            var precisionInput = dialogHandler.Input.PrecisionInput;
            if (dialogHandler.IsSaved)
            {
                // Slider values are rounded before the int cast so that a value just under a whole
                // number is not truncated: 8.9999 rounds to 9, where a plain cast would give 8.
                // Math.Round rounds halves to even, so 8.5 gives 8 and 9.5 gives 10.
                precisionInput.GearSectionCount = (int)Math.Round(GearSectionCountSlider.Value);
                precisionInput.WormLeftEvolventPointCount = (int)Math.Round(WormLeftEvolventCountSlider.Value);
                precisionInput.WheelLeftEvolventPointCount = (int)Math.Round(WheelLeftEvolventCountSlider.Value);
                precisionInput.WormRightEvolventPointCount = (int)Math.Round(WormRightEvolventCountSlider.Value);
                precisionInput.WheelRightEvolventPointCount = (int)Math.Round(WheelRightEvolventCountSlider.Value);
                precisionInput.WheelLeftThrohoidPointCount = (int)Math.Round(WheelLeftThrohoidCountControl.Value);
                precisionInput.RightWheelThrohoidPointCount = (int)Math.Round(RightWheelThrohoidCountControl.Value);
            }
            else
            {
                // On load, each assignment runs inside a SuppressEvents scope that the using block
                // closes right after, so values set from the model are kept apart from the change
                // subscriptions made in the constructor.
                using (GearSectionCountSlider.SuppressEvents()) { GearSectionCountSlider.Value = precisionInput.GearSectionCount; }
                using (WormLeftEvolventCountSlider.SuppressEvents()) { WormLeftEvolventCountSlider.Value = precisionInput.WormLeftEvolventPointCount; }
                using (WheelLeftEvolventCountSlider.SuppressEvents()) { WheelLeftEvolventCountSlider.Value = precisionInput.WheelLeftEvolventPointCount; }
                using (WormRightEvolventCountSlider.SuppressEvents()) { WormRightEvolventCountSlider.Value = precisionInput.WormRightEvolventPointCount; }
                using (WheelRightEvolventCountSlider.SuppressEvents()) { WheelRightEvolventCountSlider.Value = precisionInput.WheelRightEvolventPointCount; }
                using (WheelLeftThrohoidCountControl.SuppressEvents()) { WheelLeftThrohoidCountControl.Value = precisionInput.WheelLeftThrohoidPointCount; }
                using (RightWheelThrohoidCountControl.SuppressEvents()) { RightWheelThrohoidCountControl.Value = precisionInput.RightWheelThrohoidPointCount; }
            }
            // These calls run in both directions after the if/else; each numeric control reads or
            // writes its precisionInput member according to IsSaved.
            LoftPrecisionNumeric.UpdateData(precisionInput.LoftPrecision, dialogHandler.IsSaved);
            SweepPrecisionNumeric.UpdateData(precisionInput.SweepPrecision, dialogHandler.IsSaved);
            WormProfileDegreeControl.UpdateData(precisionInput.WormProfileSplineDegree, dialogHandler.IsSaved);
            WheelProfileDegreeControl.UpdateData(precisionInput.WheelProfileSplineDegree, dialogHandler.IsSaved);
        }
    }
}
