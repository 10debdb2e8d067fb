/*
 * Holds the sampling and tolerance settings for the worm gear model: how many sections and flank
 * or fillet points are generated, the loft and sweep tolerances, and the spline degrees for worm
 * and wheel profiles. Assign copies only the integer counts from another instance.
 */
using SelroLia.Model.ExchangeWithSelroLia.MODEL2011;
using SelroLia.Model.Units;
using SelroLia.Model.Units.StandardUnits;

namespace SelroLia.Gears.Plugin.Worm
{
    public class PrecisionInput
    {

        public int GearSectionCount { get; set; } = 31;
        public int WormLeftEvolventPointCount { get; set; } = 40;
        public int WheelLeftEvolventPointCount { get; set; } = 40;
        public int WormRightEvolventPointCount { get; set; } = 40;
        public int WheelRightEvolventPointCount { get; set; } = 40;
        public int WheelLeftThrohoidPointCount { get; set; } = 40;
        public int RightWheelThrohoidPointCount { get; set; } = 40;
        public DoubleParameter LoftPrecision { get; set; } = new DoubleParameter(0.00001);
        public DoubleParameter SweepPrecision { get; set; } = new DoubleParameter(0.0000001);
        /// <summary>
        /// XML serialization reads and writes this value under the element name
        /// WormProfileSplineDegree2, not the property name, so a document must use that element for
        /// the value to round-trip.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "WormProfileSplineDegree2")]
        public DoubleParameter WormProfileSplineDegree { get; set; } = new DoubleParameter(3);
        [System.Xml.Serialization.XmlElement(ElementName = "WheelProfileSplineDegree2")]
        public DoubleParameter WheelProfileSplineDegree { get; set; } = new DoubleParameter(3);

        /// <summary>
        /// Copies the seven integer counts from other. LoftPrecision, SweepPrecision and both
        /// spline degrees keep this instance's current objects and values. other must not be null,
        /// because its members are read directly.
        /// </summary>
        public void Assign(PrecisionInput other)
        {
            GearSectionCount = other.GearSectionCount;
            WormLeftEvolventPointCount = other.WormLeftEvolventPointCount;
            WheelLeftEvolventPointCount = other.WheelLeftEvolventPointCount;
            WormRightEvolventPointCount = other.WormRightEvolventPointCount;
            WheelRightEvolventPointCount = other.WheelRightEvolventPointCount;
            WheelLeftThrohoidPointCount = other.WheelLeftThrohoidPointCount;
            RightWheelThrohoidPointCount = other.RightWheelThrohoidPointCount;
        }
    }
}
