/*
 * Text drop-down of manufacturing tool types. Its list depends on the pairing type control: an
 * External pairing offers milling cutter, rounded rack, gear cutter and at-standard, and any other
 * pairing offers gear cutter and at-standard. PopulateItems rebuilds the list and keeps the
 * current choice when it is still offered. Load falls back to a default when the stored type is
 * not in the list.
 */
using System;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class ToolTypeSelectControl : EnumSelectControl<GearManufacturingType>
    {
        private readonly PairingTypeSelectControl _pairing;
        private Type _lastType;

        public ToolTypeSelectControl(PairingTypeSelectControl pairing): base()
        {
            _pairing = pairing;
            Label = Resources.IDS_ToolSelectionLabel;
            Mode = Dialogs.SelectControlMode.Text;

            _lastType = Type.External;
            PopulateItems();
        }

        internal override void Load(GearManufacturingType selectedValue)
        {
            // enumPairs holds exactly the tool types that the current list offers.
            if (enumPairs.ContainsKey(selectedValue))
            {
                base.Load(selectedValue);
                return;
            }

            // Fallback with events suppressed: MillingCutter for an External pairing, otherwise
            // GearCutter. For example, a stored RoundedRack with a non-external pairing becomes
            // GearCutter.
            using (SuppressEvents())
                this.SelectedEnum = _pairing.SelectedEnum == Type.External ? GearManufacturingType.MillingCutter : GearManufacturingType.GearCutter;
        }

        internal void PopulateItems()
        {
            // The whole rebuild runs with events suppressed, so clearing the list and selecting
            // again raises no selection-changed event.
            using (SuppressEvents())
            {
                // The selection is captured before the items are cleared, so it can be restored if
                // the new list still contains it.
                var selectedEnum = SelectedEnum;
                _lastType = _pairing.SelectedEnum;
                Items.Clear();
                enumPairs.Clear();
                if (_pairing.SelectedEnum == Type.External)
                {
                    AddItem(GearManufacturingType.MillingCutter, Resources.IDS_MillingCutterToolName);
                    AddItem(GearManufacturingType.RoundedRack, Resources.IDS_RackToolName);
                    AddItem(GearManufacturingType.GearCutter, Resources.IDS_GearCutterToolName);
                    AddItem(GearManufacturingType.AtStandard, Resources.IDS_ToolType_AtStandard);
                    if (enumPairs.ContainsKey(selectedEnum))
                    {
                        SelectedEnum = selectedEnum;
                        return;
                    }
                    SelectedEnum = GearManufacturingType.MillingCutter;
                }
                else
                {
                    AddItem(GearManufacturingType.GearCutter, Resources.IDS_GearCutterToolName);
                    AddItem(GearManufacturingType.AtStandard, Resources.IDS_ToolType_AtStandard);
                    if (enumPairs.ContainsKey(selectedEnum))
                    {
                        SelectedEnum = selectedEnum;
                        return;
                    }
                    SelectedEnum = GearManufacturingType.GearCutter;
                }
            }
        }
    }
}
