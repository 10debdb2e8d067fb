/*
 * Puts the pinion, gear and meshing groups into the ISO operational analysis tabs. Each load, save
 * and availability call is passed to the groups in that order. All three share one controlsData,
 * so their events reach a single coordinator.
 */
using SelroLia.Dialogs;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    class OperationalIsoAnalysisControls : BaseOperationalAnalysisControls
    {
        public PinionOperationalIsoAnalysisGroup Pinion { get; private set; }
        public GearOperationalIsoAnalysisGroup Gear { get; private set; }
        public GearingOperationalIsoAnalysisGroup Gearing { get; private set; }

        public OperationalIsoAnalysisControls(StandardValuesLoader loader, IControlsData controlsData) : base(loader, controlsData)
        {
            // Each group is both kept in a property and set as its tab's content, so later calls
            // reach the same instance that is displayed.
            pinionTab.Control = Pinion = new PinionOperationalIsoAnalysisGroup(loader, controlsData);
            gearTab.Control = Gear = new GearOperationalIsoAnalysisGroup(loader, controlsData);
            gearingTab.Control = Gearing = new GearingOperationalIsoAnalysisGroup(_standardValuesLoader, controlsData);
            AddButtons();
            // Subscribed only after the gear group exists, since the same-as-pinion control
            // belongs to it.
            Gear.SameAsPinionControl.Checked += OnGearOperatingGroupChecked;
        }



        internal void LoadData(DialogData data)
        {
            IsoOperatingParameters isoParameters = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso;

            Pinion.LoadData(isoParameters);
            Gear.LoadData(isoParameters);
            Gearing.LoadData(isoParameters);
        }

        internal void LoadDialogDataFromControls(DialogData data)
        {
            IsoOperatingParameters isoParameters = data.OperatingCharacteristics.StandardizedOperatingParameters.Iso;

            Pinion.LoadDataFromControls(isoParameters);
            Gear.LoadDataFromControls(isoParameters);
            Gearing.LoadDataFromControls(isoParameters);
        }

        internal override void UpdateAvailability()
        {
            Pinion.UpdateAvailability();
            Gear.UpdateAvailability();
            Gearing.UpdateAvailability();
        }

        /// <summary>
        /// Only the pinion and gear groups take intermediate gear data; the meshing tab keeps its
        /// current values.
        /// </summary>
        internal void LoadfromIntermediate(GearData gearData, DialogData dialogData)
        {
            Pinion.LoadFromIntermediate(gearData);
            Gear.LoadFromIntermediate(gearData);
        }
    }
}
