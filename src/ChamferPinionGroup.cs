/*
 * Pinion chamfer settings. It adds to the left/right chamfer tabs a chevron groove diameter input
 * in millimetres. The input is shown only while the leaning group's chevron toggle is checked.
 */
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units.StandardUnits;

namespace SelroLia.Gears.Plugin
{
    internal class ChamferPinionGroup : SimpleChamferGroup
    {
        private readonly LeaningGroupControl _leaningGroup;

        public SelroLia.Dialogs.NumericInputControl ChevronDiameter { get; private set; }
        
        public ChamferPinionGroup(IControlsData controlsData, LeaningGroupControl leaningGroup) : base(controlsData)
        {
            _leaningGroup = leaningGroup;

            ChevronDiameter = this.AddLockNumericControl(Resources.IDS_CorrectionParams_ChevronDiameter, "");
            ChevronDiameter.AllowVariable = true;
            ChevronDiameter.Unit = Length.Millimeter;
        }

        internal void LoadData(ChamferToothParameters left, ChamferToothSideParameters right, ChevronGearInput chevron)
        {
            LoadInput(left, right);
            // With no chevron input, the diameter control keeps whatever value it already shows.
            if (chevron != null)
            {
                ChevronDiameter.Load(chevron.GrooveDiameter);
            }
        }

        internal void LoadDataFromControls(ChamferToothParameters left, ChamferToothSideParameters right)
        {
            // Only the chamfer sides are written; the chevron diameter is not saved by this
            // method.
            SaveInput(left, right);
        }

        internal override void UpdateAvailability()
        {
            base.UpdateAvailability();
            // A null IsChecked counts as unchecked and hides the diameter field.
            ChevronDiameter.IsVisible = _leaningGroup.ChevronButton.IsChecked.GetValueOrDefault();
        }
    }
}
