/*
 * Provides pinion/wheel pairs of numeric inputs, stacked vertically under one symbol label with a
 * hint. BasePairGroup builds the two inputs and reports any applied edit through
 * TriggerInputChanged. Subclasses set the label and hint. CoefficientKaGroup and AddendumAnglePair
 * also add a lock check box to each input, report lock toggles, and show themselves only under a
 * given calculation standard. The label-only subclasses have no Load or Save; their values go
 * through the Pinion and Wheel properties.
 */
using SelroLia.Calculation.BevelGearing.Data;
using SelroLia.Dialogs;
using SelroLia.Model;
using SelroLia.Gears.Plugin.Bevel.Data;

namespace SelroLia.Gears.Plugin.Bevel
{
    /// <summary>
    /// Each side has its own lock, and locking disables that input. The lock state mirrors the
    /// UserPinionCoefficientKa and UserWheelCoefficientKa flags.
    /// </summary>
    class CoefficientKaGroup : BasePairGroup
    {
        public CoefficientKaGroup(IControlsData data) : base(data)
        {
            _parent.Label = "Kₐ₁,₂";
            _parent.HintText = Properties.Resources.IDS_BevelGearing_Main_CoefficientKa;

            _pinion.LockBehavior = ControlLockBehavior.Disable;
            _wheel.LockBehavior = ControlLockBehavior.Disable;
            _pinion.LockMode = ToolVisibility.Visible;
            _wheel.LockMode = ToolVisibility.Visible;

            _pinion.LockedChanged += OnLockedChanged;
            _wheel.LockedChanged += OnLockedChanged;
        }

        private void OnLockedChanged(object sender, LockedChangedEventArgs e)
        {
            _controlsData.TriggerInputChanged();
        }

        internal void Load(BevelGearPair bevelGear)
        {
            // Shown only when the GOST 19624-74/19326-73 standard is combined with depthwise taper
            // form II. Values and lock states are loaded even when the group is hidden.
            bool isUser = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73 &&
                          bevelGear.Parameters.StandardizedInput.BevelDepthwiseTaperGost == BevelDepthwiseTaperGost.FormII;
            _parent.IsVisible = isUser;

            bool isUserPinion = bevelGear.Parameters.MainGearingInput.UserPinionCoefficientKa;
            bool isUserWheel = bevelGear.Parameters.MainGearingInput.UserWheelCoefficientKa;
            var input = bevelGear.Parameters.MainGearingInput;

            _pinion.Load(input.PinionCoefficientKa);
            _wheel.Load(input.WheelCoefficientKa);

            _pinion.LockState = isUserPinion ? CheckState.Checked : CheckState.Unchecked;
            _wheel.LockState = isUserWheel ? CheckState.Checked : CheckState.Unchecked;            
        }

        /// <summary>
        /// Writes only the sides whose flag the caller passes as true. For example, (true, false)
        /// saves the pinion and leaves the wheel parameter unchanged. The method does not read the
        /// lock states itself.
        /// </summary>
        internal void Save(DoubleParameter pinion, DoubleParameter wheel, bool isUserPinion, bool isUserWheel)
        {
            if (isUserPinion)
            {
                _pinion.Save(pinion);
            }

            if (isUserWheel)
            {
                _wheel.Save(wheel);
            }
        }
    }



    internal class AddendumAnglePair : BasePairGroup
    {
        public AddendumAnglePair(IControlsData data) : base(data)
        {
            _parent.Label = "υₐ₁,₂";
            _parent.HintText = Properties.Resources.IDS_BevelGearing_Main_AddendumAngle;

            _pinion.LockBehavior = ControlLockBehavior.Disable;
            _wheel.LockBehavior = ControlLockBehavior.Disable;
            _pinion.LockMode = ToolVisibility.Visible;
            _wheel.LockMode = ToolVisibility.Visible;

            _pinion.LockedChanged += OnLockedChanged;
            _wheel.LockedChanged += OnLockedChanged;
        }

        private void OnLockedChanged(object sender, LockedChangedEventArgs e)
        {
            _controlsData.TriggerInputChanged();
        }

        internal void Load(BevelGearPair bevelGear)
        {
            // Shown only under DIN 3971. Unlike CoefficientKaGroup, Load sets no lock state.
            bool isUser = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Din3971;
            _parent.IsVisible = isUser;

            var input = bevelGear.Parameters.MainGearingInput.AddendumAngle;

            _pinion.Load(input.Pinion, true);
            _wheel.Load(input.Gear, true);
        }

        /// <summary>
        /// Saves both sides unconditionally, regardless of lock state or visibility.
        /// </summary>
        internal void Save(DoubleDefaultUnitPair parameters)
        {
            _pinion.Save(parameters.Pinion);
            _wheel.Save(parameters.Gear);
        }
    }

    /// <summary>
    /// Label-only pair: it differs from BasePairGroup only by its symbol and hint.
    /// </summary>
    internal class OffsetCoefPinionGostGroup : BasePairGroup
    {
        public OffsetCoefPinionGostGroup(IControlsData data) : base(data)
        {
            _parent.Label = "xₙ₁,₂";
            _parent.HintText = Properties.Resources.IDS_BevelGearing_Main_OffsetCoefPinionGost_Hint;
        }
    }

    internal class OffsetCoefPinionDinGroup : BasePairGroup
    {
        public OffsetCoefPinionDinGroup(IControlsData data) : base(data)
        {
            _parent.Label = "xₕ₁,₂";
            _parent.HintText = Properties.Resources.IDS_BevelGearing_Main_OffsetCoefPinionDin_Hint;
        }
    }

    internal class ThicknessCorrectionCoefPinion : BasePairGroup
    {
        public ThicknessCorrectionCoefPinion(IControlsData data) : base(data)
        {
            _parent.Label = "xτ₁,₂";
            _parent.HintText = Properties.Resources.IDS_BevelGearing_Main_ThicknessCorrectionCoefPinion_Hint;
        }
    }
    internal class XsCoefficientPair : BasePairGroup
    {
        public XsCoefficientPair(IControlsData data) : base(data)
        {
            _parent.Label = Constants.BevelSourceContour.DinXsCoefficient.Symbol;
            _parent.HintText = Constants.BevelSourceContour.DinXsCoefficient.Name;
        }
    }
    /// <summary>
    /// Shared layout: a vertical GroupControl with the label on the left, holding a pinion input
    /// and then a wheel input, both able to take variables. The controls are exposed read-only so
    /// that callers can load and save values.
    /// </summary>
    internal class BasePairGroup
    {
        protected readonly IControlsData _controlsData;
        protected readonly GroupControl _parent;
        protected readonly NumericInputControl _pinion;
        protected readonly NumericInputControl _wheel;

        public GroupControl Parent => _parent;
        public NumericInputControl Pinion => _pinion;
        public NumericInputControl Wheel => _wheel;

        public BasePairGroup(IControlsData data)
        {
            _controlsData = data;
            _parent = new GroupControl
            {
                LabelPosition = LabelPosition.Left,
                Orientation = GroupControlOrientation.Vertical
            };

            // The result of Add is kept as the pinion input, so the same control is the one later
            // loaded, saved and locked.
            _pinion = _parent.Add(new NumericInputControl 
            { 
                Label = Properties.Resources.IDS_PinionLabel, 
                AllowVariable = true
            });

            _wheel = _parent.Add(new NumericInputControl
            { 
                Label = Properties.Resources.IDS_GearLabel, 
                AllowVariable = true
            });

            _pinion.ChangesApplied += OnChangesApplied;
            _wheel.ChangesApplied += OnChangesApplied;
        }

        /// <summary>
        /// Both inputs share this handler, so an edit on either side raises the same input-changed
        /// notification.
        /// </summary>
        private void OnChangesApplied(object sender, BaseEventArgs e)
        {
            _controlsData.TriggerInputChanged();
        }
    }
}
