/*
 * Radio-button selector over the sun, satellite and crown elements of a planetary gear, with a
 * static Link helper that keeps two selectors from holding the same element. When one selector
 * changes to the value the other already holds, the other is moved off that value. Its events are
 * suppressed during that move, so the correction does not bounce back into the first selector.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin.Mechanism
{
    internal class FixedElementGearSelectControl : EnumSelectControl<ElementOfPlanetaryGear>
    {
        public FixedElementGearSelectControl()
        {
            this.Mode = SelectControlMode.RadioButtons;
            this.LabelPosition = LabelPosition.Left;
            this.AddItem(ElementOfPlanetaryGear.SunPinion, Resources.IDS_SunGear);
            this.AddItem(ElementOfPlanetaryGear.SatellitGear, Resources.IDS_SatelliteAlias);
            this.AddItem(ElementOfPlanetaryGear.CrownInternalGear, Resources.IDS_CrownGear);
            // Each new instance starts on SatellitGear. Link does not reconcile current values, so
            // only a later change starts the clash check.
            this.SelectedEnum = ElementOfPlanetaryGear.SatellitGear;
        }

        internal static void Link(FixedElementGearSelectControl control1, FixedElementGearSelectControl control2)
        {
            control1.SelectedItemChanged += (s, e) => OnSelectedItemChanged(e, control1, control2);
            control2.SelectedItemChanged += (s, e) => OnSelectedItemChanged(e, control2, control1);
        }

        private static void OnSelectedItemChanged(
            SelectControlItemChangedEventArgs e,
            FixedElementGearSelectControl first,
            FixedElementGearSelectControl other)
        {
            var value = first.SelectedEnum;

            using (other.SuppressEvents())
            {
                if (value == other.SelectedEnum)
                {
                    // The other selector is moved to SunPinion unless it already holds SunPinion,
                    // in which case it moves to SatellitGear. For example, if both hold
                    // CrownInternalGear, the other becomes SunPinion; if both hold SunPinion, the
                    // other becomes SatellitGear.
                    if (other.SelectedEnum != ElementOfPlanetaryGear.SunPinion)
                        other.SelectedEnum = ElementOfPlanetaryGear.SunPinion;
                    else
                        other.SelectedEnum = ElementOfPlanetaryGear.SatellitGear;
                }
            }
        }
    }
}
