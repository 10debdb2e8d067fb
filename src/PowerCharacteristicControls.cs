/*
 * Shows three read-only force values in newtons inside a labelled frame and refreshes them from
 * the gear's calculated power characteristics. The controls are created once in the constructor.
 * LoadFromIntermediate runs the base load first and then overwrites the three values.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    internal class PowerCharacteristicControls : BaseControls
    {
        public FrameControl ForceGroup { get; private set; }

        public NumericInputControl CircumferentialTransverseForce { get; private set; }
        public NumericInputControl NormalTransverseForce { get; private set; }
        public NumericInputControl RadialTransverseForce { get; private set; }

        public PowerCharacteristicControls(IControlsData controlsData) : base(controlsData)
        {
            ForceGroup = Add(new FrameControl
            {
                Label = Resources.IDS_PowerCharacteristicControls
            });

            CircumferentialTransverseForce  = ForceGroup.Add(AddForce(Resources.IDS_PowerCharacteristicControls_Circumferential));
            NormalTransverseForce           = ForceGroup.Add(AddForce(Resources.IDS_PowerCharacteristicControls_Normal));
            RadialTransverseForce           = ForceGroup.Add(AddForce(Resources.IDS_PowerCharacteristicControls_Radial));
        }

        /// <summary>
        /// Every force field is built the same way: read-only, with newtons as its unit.
        /// </summary>
        private NumericInputControl AddForce(string label)
        {
            return new NumericInputControl() { Label = label, IsReadOnly = true, Unit = StandardUnits.Force.Newton};
        }

        internal override void LoadFromIntermediate(GearData gearData, DialogData data)
        {
            base.LoadFromIntermediate(gearData, data);

            var powerCharacteristics = gearData.PowerCharacteristics;

            // Forces are rounded to two decimals for display, e.g. 1234.5678 N becomes 1234.57 N.
            // gearData.PowerCharacteristics must not be null.
            CircumferentialTransverseForce.Value = Math.Round(powerCharacteristics.CircumferentialTransverseForce, 2);
            NormalTransverseForce.Value          = Math.Round(powerCharacteristics.NormalTransverseForce, 2);
            RadialTransverseForce.Value          = Math.Round(powerCharacteristics.RadialTransverseForce, 2);
        }

    }
}
