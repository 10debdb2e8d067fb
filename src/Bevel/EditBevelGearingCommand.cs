/*
 * Edit-mode gearing command. Its working pair is filled by DeepAssign from the pair stored in the
 * existing operation, and the dialog is locked for editing. On OK the diagnostics are cleared and
 * the dialog is saved into the working pair. That pair is then assigned into a fresh pair, which
 * is rebuilt onto the same operation if LongBuildGearChecker.Check allows it, and finally the
 * command terminates.
 */
using System.Windows.Controls;
using SelroLia.Model;
using SelroLia.Model.Model3D;


namespace SelroLia.Gears.Plugin.Bevel
{
    class EditBevelGearingCommand : BaseBevelGearingCommand
    {
        private readonly ExternalOperation _owner;

        public EditBevelGearingCommand(TFGearsPlugin gearsPlugin, ExternalOperation externalOperation, Model.Document document)
            :base(gearsPlugin, document)
        {
            _owner = externalOperation;
        }

        public override BevelGearPair CreateNewGearPair()
        {
            BevelGearPair gearFromData = new BevelGearPair();
            var constGear = _owner.ConstObject as BevelGearPair;
            gearFromData.DeepAssign(constGear);

            return gearFromData;
        }

        protected override void OnOk()
        {
            _propWindowHandler.Cleanup();
            EditGearing();
            Terminate();
        }

        protected override void UpdateSelection()
        {
            base.UpdateSelection();
            // Both fragments bound to the pair are selected after the base selection.
            SafeSelectObject(_bevelGear.PinionFragment.Value);
            SafeSelectObject(_bevelGear.WheelFragment.Value);
        }

        private void EditGearing()
        {
            _propWindowHandler.SaveInput();

            BevelGearPair gearFromUI = CreateNewGearPair();
            gearFromUI.DeepAssign(_bevelGear);

            if (LongBuildGearChecker.Check(gearFromUI))
            {
                new BevelGearsBuilder(gearFromUI, Document, Plugin).EditGearing(_owner);
            }
        }

        protected override GearingDialog NewControls()
        {
            var control = base.NewControls();
            control.LockForEditMode();

            return control;
        }
    }
}
