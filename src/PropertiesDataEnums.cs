/*
 * Enumerations for animation speed and 3D build type; several aliases, such as None and Both,
 * equal PinionAndGear.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum AnimationSpeed { HalfSpeed, Regular, Double, Half = HalfSpeed, Natural = Regular }

    internal enum BuildType3D { PinionAndGear, Pinion, Gear, Both = PinionAndGear, None = PinionAndGear, GearInternal = Gear, GearExternal = Pinion }
}
