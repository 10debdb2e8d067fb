/*
 * Combo box that lists four offset-calculation methods in a fixed order, each with its resource
 * caption; equally distributed offsets are selected at start.
 */
using SelroLia.Gears.Plugin.Properties;


namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Control for selection offset calculation method. "CalcOffsetsComboBoxLbl"
    /// </summary>
    class CalcOffsetSelectControl : EnumSelectControl<ShiftModel>
    {
        public CalcOffsetSelectControl()
        {
            Mode = Dialogs.SelectControlMode.Combo;
            AddItem(ShiftModel.EquallyDistributed, Resources.IDS_EquallyDistributedItem);
            AddItem(ShiftModel.Defined, Resources.IDS_GivenItem);
            AddItem(ShiftModel.ContactStressOptimisation, Resources.IDS_ContactStressItem);
            AddItem(ShiftModel.BendingStressOptimisation, Resources.IDS_BendingStressItem);
            SelectedEnum = ShiftModel.EquallyDistributed;
        }
    }
}
