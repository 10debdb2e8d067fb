/*
 * Enumerations for the three-pinion chain model, planetary gear elements and limit conditions;
 * CentralDistance is an alias of TwoCentralDistance.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum ThreePinionChainTypeModel
    {
        TwoCentralDistance,
        CentralDistanceTeethNumber,
        TeethNumberCetralDistance,
        TwoTeethNumber,
        CentralDistance = TwoCentralDistance
    }

    internal enum ElementOfPlanetaryGear { SunPinion, SatellitGear, CrownInternalGear }

    internal enum LimitCondition { Less, Greater, LessOrEqual, GreaterOrEqual, Default }
}
