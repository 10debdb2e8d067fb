/*
 * Holds standard control values for the worm pair in a GOST branch and a DIN branch, next to a
 * Standard selection. LoadIntermediate passes both branches the computed StandardControl section,
 * which refills their roll diameters and chord heights. The DIN wheel tooth count is the only
 * value a user can keep, because it is refreshed from the computed data only while
 * UserTeethNumber_k is false. Assign copies the Standard choice and, of the branch data, only that
 * flag.
 */
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
    public class StandardControllInput
    {
        public WormStandardParametersType Standard { get; set; }

        public StandardControllInputGost Gost { get; set; } = new StandardControllInputGost();

        public StandardControllInputDin Din { get; set; } = new StandardControllInputDin();

        internal void Assign(StandardControllInput other)
        {
            Standard = other.Standard;

            Gost.Assign(other.Gost);
            Din.Assign(other.Din);
        }

        /// <summary>
        /// Both branches load regardless of the selected Standard.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            Gost.LoadIntermediate(computedWormData);
            Din.LoadIntermediate(computedWormData);
        }
    }

    public class StandardControllInputGost
    {
        public DoubleDefaultUnitParameter RollDiameter_D { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Length.Millimeter);

        public void Assign(StandardControllInputGost other)
        {
        }

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            WormGearData wgldgis = computedWormData.WormGearData;

            RollDiameter_D.Load(wgldgis.WormStandardGeometricalParameters.StandardControl.GostRollDiameter_D);
        }
    }

    public class StandardControllInputDin
    {
        /// <summary>
        /// All four DIN lengths start at 1 mm and are passed their computed counterparts on each
        /// load.
        /// </summary>
        public DoubleDefaultUnitParameter HeightChord_h { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter HeightChordWheel_h { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter RollDiameter_D { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter RollDiameterWheel_D { get; set; } = new DoubleDefaultUnitParameter(1, StandardUnits.Length.Millimeter);

        public bool UserTeethNumber_k { get; set; } = false;

        /// <summary>
        /// Starts at 3. Once UserTeethNumber_k is true, later loads leave the current count in
        /// place.
        /// </summary>
        public Model.IntParameter WheelMeasureTeethNumber_k { get; set; } = new Model.IntParameter(3);

        public void Assign(StandardControllInputDin other)
        {
            UserTeethNumber_k = other.UserTeethNumber_k;
        }

        internal void LoadIntermediate(ComputedWormData computedWormData)
        {
            WormGearData wgldgis = computedWormData.WormGearData;

            HeightChord_h.Load(wgldgis.WormStandardGeometricalParameters.StandardControl.DinHeightChord_h);
            HeightChordWheel_h.Load(wgldgis.WormStandardGeometricalParameters.StandardControl.DinHeightChordWheel_h);
            RollDiameter_D.Load(wgldgis.WormStandardGeometricalParameters.StandardControl.DinRollDiameter_D);
            RollDiameterWheel_D.Load(wgldgis.WormStandardGeometricalParameters.StandardControl.DinRollDiameterWheel_D);

            // Example: with the flag false and a computed count of 4, the default 3 becomes 4.
            // With the flag true, the value stays at whatever it was.
            if (!UserTeethNumber_k)
            {
                WheelMeasureTeethNumber_k.Set(wgldgis.WormStandardGeometricalParameters.StandardControl.WheelMeasureTeethNumber_k);
            }
        }
    }
}
