/*
 * Model dialog enumerations; GearRatio has the same value as None, so a switch can list only one
 * of them.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum IncludeNonToleranceSolution
    { Include, NonInclude };

    internal enum GearJointMode { None, HasJoint };

    internal enum CenterDistanceOffsetModel { Pinion, Gear };

    internal enum CenterDistanceToothSelectedModel {None, Pinion, Gear, GearRatio = None };
}
