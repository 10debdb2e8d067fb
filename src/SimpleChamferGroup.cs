/*
 * Left and right chamfer side groups for one wheel, placed on two tabs, with load, save and
 * availability passed to both sides. The static SaveInput saves a whole pinion-and-gear chamfer
 * setup. Each right side's Symmetrical toggle decides whether its values come from the left or the
 * right controls. The same-as-pinion toggle decides whether gear values come from the pinion group
 * or the gear group.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    internal class SimpleChamferGroup : GroupControl
    {
        protected readonly IControlsData _controlsData;

        public ChamferLeftSideGroup Left { get; }
        public ChamferRightSideGroup Right { get; }
        public TabControl LeftRightTabControl { get; }

        public SimpleChamferGroup(IControlsData controlsData)
        {
            _controlsData = controlsData;
            Left = new ChamferLeftSideGroup(controlsData);
            Right = new ChamferRightSideGroup(controlsData);

            // The side groups are reached through the tab control; they are not added to this
            // group directly.
            LeftRightTabControl = this.Add(new TabControl());

            LeftRightTabControl.Tabs.Add(new Tab { Control = Left });
            LeftRightTabControl.Tabs.Add(new Tab { Control = Right });
        }

        internal void LoadInput(ChamferToothParameters left, ChamferToothSideParameters right)
        {
            Left.LoadData(left);
            Right.LoadData(right);
        }

        internal void SaveInput(ChamferToothParameters left, ChamferToothSideParameters right)
        {
            Left.LoadDataFromControls(left);

            // A null toggle state counts as not symmetrical.
            right.IsSymmetrical = Right.Symmetrical.IsChecked.GetValueOrDefault();
            // When symmetrical, the right-side parameters are filled from the left controls, so
            // the left and right values end up equal.
            if (right.IsSymmetrical) Left.LoadDataFromControls(right.Parameters);
            else Right.LoadDataFromControls(right.Parameters);
        }

        internal virtual void UpdateAvailability()
        {
            Left.UpdateAvailability();
            Right.UpdateAvailability();
        }

        /// <summary>
        /// A null same-as-pinion toggle counts as off.
        /// </summary>
        internal static void SaveInput(SimpleChamferGroup pinion, SimpleChamferGroup gear, ToggleControl sameAsPinionToggle, ChamferParameters input)
        {
            input.SameAsPinionGearParameters = sameAsPinionToggle.IsChecked ?? false;
            if (input.SameAsPinionGearParameters)
            {
                input.GearRight.IsSymmetrical = input.PinionRight.IsSymmetrical;
            }

            pinion.Left.LoadDataFromControls(input.Pinion);

            var pRight = input.PinionRight;
            pRight.IsSymmetrical = pinion.Right.Symmetrical.IsChecked.GetValueOrDefault();
            if (pRight.IsSymmetrical) pinion.Left.LoadDataFromControls(pRight.Parameters);
            else pinion.Right.LoadDataFromControls(pRight.Parameters);


            var gearR = input.Gear;
            // With same-as-pinion on, the gear's left side is read from the pinion's left
            // controls, and the gear group's controls are ignored.
            if (input.SameAsPinionGearParameters) pinion.Left.LoadDataFromControls(gearR);
            else gear.Left.LoadDataFromControls(gearR);

            var gearRight = input.GearRight;
            // With same-as-pinion on, the gear takes the pinion's symmetry flag that was just
            // saved, not the gear toggle.
            gearRight.IsSymmetrical = input.SameAsPinionGearParameters ? input.PinionRight.IsSymmetrical : gear.Right.Symmetrical.IsChecked.GetValueOrDefault();
            var gearRightP = input.GearRight.Parameters;

            // Picks one of four control sets. Example: same-as-pinion on and pinion symmetrical
            // means the gear's right side comes from pinion.Left. Same-as-pinion off with the gear
            // toggle unchecked means it comes from gear.Right.
            if (input.SameAsPinionGearParameters && input.GearRight.IsSymmetrical) pinion.Left.LoadDataFromControls(gearRightP);
            else if (input.SameAsPinionGearParameters && !input.GearRight.IsSymmetrical) pinion.Right.LoadDataFromControls(gearRightP);
            else if (!input.SameAsPinionGearParameters && input.GearRight.IsSymmetrical) gear.Left.LoadDataFromControls(gearRightP);
            else gear.Right.LoadDataFromControls(gearRightP);
        }
    }
}
