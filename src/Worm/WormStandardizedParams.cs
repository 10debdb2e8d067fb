/*
 * Builds the group of basic-rack coefficient inputs for the worm dialog and switches between two
 * sets of them by calculation standard. Outside GOST 19650 the user edits worm addendum and
 * dedendum coefficients, with read-only wheel counterparts beside them. Under GOST 19650 those two
 * groups are hidden and seven GOST controls are shown instead. The constructor creates every
 * control once and subscribes all but the two disabled ones to DialogEvents. UpdateData then loads
 * StandardizedInput into the inputs and fills the two disabled controls from computed results.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm {
    
    /// <summary>
    /// Owns its controls through Parent instead of deriving from the nominal base classes. Its
    /// UpdateData is a plain method, not an override.
    /// </summary>
    internal class WormStandardizedParams {
        public GroupControl Parent { get; }
        public NumericInputControl WormHaCoefficient { get; }
        public NumericInputControl WheelHaCoefficient { get; }
        public NumericInputControl WormHfCoefficient { get; }
        public NumericInputControl WheelHfCoefficient { get; }
        public NumericInputControl PressureAngleNumeric { get; }
        public NumericInputControl ThreadDepthCoefficientNumeric { get; }
        public NumericInputControl TipThreadDepthCoefficientNumeric { get; }
        public NumericInputControl RootThreadDepthCoefficientNumeric { get; }
        public NumericInputControl RadialGapNumeric { get; }
        public NumericInputControl ThreadCalcDepthCoefficientNumeric { get; }
        public NumericInputControl CurvatureCoeffNumeric { get; }

        /// <summary>
        /// The wrap panels are kept as fields so UpdateData can hide a whole worm/wheel pair,
        /// together with its shared label, in one assignment.
        /// </summary>
        readonly WrapPanelControl _haCoefficientGroup;
        readonly WrapPanelControl _hfCoefficientGroup;
        
        /// <summary>
        /// Both pressure-angle symbols are stored so UpdateData can swap PressureAngleNumeric's
        /// label by profile type. The axial symbol also serves as the initial label.
        /// </summary>
        string _pressureAngleSymbolZA = WormNominalSourceContour.AxialPressureAngle.Symbol;
        string _pressureAngleSymbol = WormNominalSourceContour.NormalPressureAngle.Symbol;
        
        public WormStandardizedParams(DialogEvents dialogEvents) {
            Parent = new GroupControl();

            _haCoefficientGroup = Parent.Add(new WrapPanelControl {
                Label = WormNominalSourceContour.HaCoefficient.Symbol,
                HintText = WormNominalSourceContour.HaCoefficient.Name,
                LabelPosition = LabelPosition.Left
            });
            
            // The worm coefficient is editable. The wheel coefficient beside it is read-only but
            // is still subscribed to changes. Both accept variables, and the same layout is
            // repeated for the hf pair below.
            WormHaCoefficient =
                _haCoefficientGroup.Add(new NumericInputControl {
                    Label = Resources.IDS_WormGearing_Worm, AllowVariable = true, MinWidth = 120
                });
            dialogEvents.SubscribeToChanges(WormHaCoefficient);
            WheelHaCoefficient =
                _haCoefficientGroup.Add(new NumericInputControl {
                    Label = Resources.IDS_WormGearing_Wheel, AllowVariable = true, IsReadOnly = true, MinWidth = 120
                });
            dialogEvents.SubscribeToChanges(WheelHaCoefficient);

            _hfCoefficientGroup = Parent.Add(new WrapPanelControl {
                Label = WormNominalSourceContour.HfCoefficient.Symbol,
                HintText = WormNominalSourceContour.HfCoefficient.Name,
                LabelPosition = LabelPosition.Left
            });
            
            WormHfCoefficient =
                _hfCoefficientGroup.Add(new NumericInputControl {
                    Label = Resources.IDS_WormGearing_Worm, AllowVariable = true, MinWidth = 120
                });
            dialogEvents.SubscribeToChanges(WormHfCoefficient);
            WheelHfCoefficient =
                _hfCoefficientGroup.Add(new NumericInputControl {
                    Label = Resources.IDS_WormGearing_Wheel, AllowVariable = true, IsReadOnly = true, MinWidth = 120
                });
            dialogEvents.SubscribeToChanges(WheelHfCoefficient);
            
            // Entered in degrees. Its label starts as the axial symbol and is reassigned on each
            // UpdateData.
            PressureAngleNumeric = Parent.Add(new NumericInputControl {
                Label = _pressureAngleSymbolZA,
                HintText = WormNominalSourceContour.AxialPressureAngle.Name,
                AllowVariable = true,
                Unit = StandardUnits.Angle.Degree
            });
            dialogEvents.SubscribeToChanges(PressureAngleNumeric);

            ThreadDepthCoefficientNumeric = Parent.Add(new NumericInputControl {
                Label = WormNominalSourceContour.ThreadDepthCoefficient.Symbol,
                HintText = WormNominalSourceContour.ThreadDepthCoefficient.Name,
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(ThreadDepthCoefficientNumeric);

            TipThreadDepthCoefficientNumeric = Parent.Add(new NumericInputControl {
                Label = WormNominalSourceContour.TipThreadDepthCoeff.Symbol,
                HintText = WormNominalSourceContour.TipThreadDepthCoeff.Name,
                AllowVariable = true
            });
            dialogEvents.SubscribeToChanges(TipThreadDepthCoefficientNumeric);

            // Root thread depth coefficient and radial gap are disabled and never subscribed. They
            // take no user input, and UpdateData fills them with Set from computed BasicRackGost
            // values.
            RootThreadDepthCoefficientNumeric = Parent.Add(new NumericInputControl {
                Label = WormNominalSourceContour.RootThreadDepthCoeff.Symbol,
                HintText = WormNominalSourceContour.RootThreadDepthCoeff.Name,
                IsEnabled = false
            });
            RadialGapNumeric = Parent.Add(new NumericInputControl {
                Label = WormNominalSourceContour.RadialGap.Symbol,
                HintText = WormNominalSourceContour.RadialGap.Name,
                IsEnabled = false
            });

            // Only this control and the curvature coefficient carry LockBehavior.Disable with
            // LockMode HideForGear.
            ThreadCalcDepthCoefficientNumeric = Parent.Add(new NumericInputControl {
                Label = WormNominalSourceContour.ThreadCalcDepthCoeff.Symbol,
                HintText = WormNominalSourceContour.ThreadCalcDepthCoeff.Name,
                AllowVariable = true,
                LockBehavior = ControlLockBehavior.Disable,
                LockMode = ToolVisibility.HideForGear,
            });
            dialogEvents.SubscribeToChanges(ThreadCalcDepthCoefficientNumeric);

            CurvatureCoeffNumeric = Parent.Add(new NumericInputControl {
                Label = WormNominalSourceContour.CurvatureCoeff.Symbol,
                HintText = WormNominalSourceContour.CurvatureCoeff.Name,
                AllowVariable = true,
                LockBehavior = ControlLockBehavior.Disable,
                LockMode = ToolVisibility.HideForGear,
            });
            dialogEvents.SubscribeToChanges(CurvatureCoeffNumeric);
        }
        

        /// <summary>
        /// Refreshes visibility and values. Input controls are loaded from StandardizedInput
        /// together with dialogHandler.IsSaved, whether or not computed data exists.
        /// </summary>
        public void UpdateData(WormDialogHandler dialogHandler) {
            var standardizedInput = dialogHandler.Input.StandardizedInput;
            
            // isStandardized is true only for GOST 19650. The ha/hf groups and the seven controls
            // below always receive opposite IsVisible values.
            bool isStandardized = (dialogHandler.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650);
            _haCoefficientGroup.IsVisible = !isStandardized;
            _hfCoefficientGroup.IsVisible = !isStandardized;
            
            // These loads run regardless of isStandardized, so hidden controls are filled as well.
            WormHaCoefficient.UpdateData(standardizedInput.WormHaCoefficient, dialogHandler.IsSaved);
            WheelHaCoefficient.UpdateData(standardizedInput.WheelHaCoefficient, dialogHandler.IsSaved);

            WormHfCoefficient.UpdateData(standardizedInput.WormHfCoefficient, dialogHandler.IsSaved);
            WheelHfCoefficient.UpdateData(standardizedInput.WheelHfCoefficient, dialogHandler.IsSaved);
            
            var controls = new[] {
                PressureAngleNumeric,
                ThreadDepthCoefficientNumeric,
                TipThreadDepthCoefficientNumeric,
                RootThreadDepthCoefficientNumeric,
                RadialGapNumeric,
                ThreadCalcDepthCoefficientNumeric,
                CurvatureCoeffNumeric
            };

            foreach (var numericControl in controls) {
                numericControl.IsVisible = isStandardized;
            }

            PressureAngleNumeric.UpdateData(standardizedInput.PressureAngle, dialogHandler.IsSaved);
            // The label follows the GOST profile type: Zct gets the axial-angle symbol, and every
            // other profile gets the normal-angle symbol.
            PressureAngleNumeric.Label = dialogHandler.Input.GeometryInput.WormProfilesTypeGost == WormProfilesTypeGost.Zct? _pressureAngleSymbolZA : _pressureAngleSymbol;

            ThreadDepthCoefficientNumeric.UpdateData(standardizedInput.ThreadDepthCoefficient, dialogHandler.IsSaved);
            TipThreadDepthCoefficientNumeric.UpdateData(standardizedInput.TipThreadDepthCoefficientNumeric, dialogHandler.IsSaved);
            // Root coefficient and radial gap come from the last computation. With no computed
            // data they are not touched and keep earlier values. The radial gap shows only the
            // worm side of RadialGapCoef_star_c.
            var geomParams = dialogHandler.ComputedWormData?.WormGearData.WormStandardGeometricalParameters;
            if(geomParams != null) {
                RootThreadDepthCoefficientNumeric.Set(geomParams.BasicRackGost.DedendumCoeff_star_hf1);
                RadialGapNumeric.Set(geomParams.BasicRackGost.RadialGapCoef_star_c.Worm);
            }

            ThreadCalcDepthCoefficientNumeric.UpdateData(standardizedInput.ThreadCalcDepthCoefficient, dialogHandler.IsSaved);
            CurvatureCoeffNumeric.UpdateData(standardizedInput.CurvatureCoeff, dialogHandler.IsSaved);
        }
    }
}
