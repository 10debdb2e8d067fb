/*
 * Base for nominal-parameter panels laid out as a coefficient grid whose two columns carry the
 * worm and wheel labels given to BaseCoefficientControls; GetParent hands that grid to the owning
 * tab. Subclasses implement UpdateData and add rows through helpers that hide the lock toggles.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Gears.Plugin.Worm;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
    internal abstract class WormNominalControlsBase : BaseCoefficientControls, IWormDialog
    {
        public abstract void UpdateData(WormDialogHandler dialogHandler);
        protected WormNominalControlsBase() 
            : base(SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Worm, SelroLia.Gears.Plugin.Properties.Resources.IDS_WormGearing_Wheel)
        {
        }
        public BaseControl GetParent() => CoeffGrid;

        protected NumericInputControl AddNumeric(Constants.ParameterNameInfo info,
            ColumnPosition columnPosition = ColumnPosition.BothColumns,
            string customUnits = "")
        {
            // The worm column stays editable here (readonlyWorm is false), and the lock toggle on
            // the returned control is hidden.
            var result = AddSingleParameter(info, warmParam: true, readonlyWorm: false, customUnits, columnPosition);
            result.LockMode = ToolVisibility.Hidden;

            return result;
        }
        protected NumericControlPair AddPairReadonly(Constants.ParameterNameInfo info)
        {
            // The worm side is read-only and the wheel side is not, and both locks are hidden.
            var result = AddPair(info, readonlyWorm: true, readonlyWheel: false);
            result.Pinion.LockMode = ToolVisibility.Hidden;
            result.Gear.LockMode = ToolVisibility.Hidden;
            return result;
        }

        /// <summary>
        /// The value is written in the control's current unit, then the validity is replaced by the
        /// parameter's own range check.
        /// </summary>
        protected void Set(NumericInputControl control, StandardizedParameter parameter)
        {
            Set(control, parameter.Value, control.Unit);
            control.IsValid = parameter.IsInRange();
        }
    }
}
