/*
 * Selector for the four models of a three-pinion chain, each shown with a resource label. Any
 * change of selection makes the controls data recompute which controls are available.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class ThreeTypeChainModelSelectControl : EnumSelectControl<ThreePinionChainTypeModel>
    {
        public ThreeTypeChainModelSelectControl(IControlsData controlsData)
        {
            Label = Resources.IDS_ModelRadioBtnsLbl;
            AddItem(ThreePinionChainTypeModel.TwoCentralDistance, Resources.IDS_ModelTwoCenterDistance);
            AddItem(ThreePinionChainTypeModel.CentralDistanceTeethNumber, Resources.IDS_ModelCenterDistanceTeeth);
            AddItem(ThreePinionChainTypeModel.TeethNumberCetralDistance, Resources.IDS_ModelTeethCenterDistance);
            AddItem(ThreePinionChainTypeModel.TwoTeethNumber, Resources.IDS_ModelTeethTeeth);
            // The handler is attached after all items are added, so adding items does not trigger
            // UpdateAvailability.
            SelectedItemChanged += (s, e) =>
                {
                    controlsData.UpdateAvailability();
                };
        }
    }
}
