/*
 * Enumerations for backlash kind, shaft binding, accuracy codes named after GOST 1643, surface
 * material characteristic and ISO lubricant viscosity class.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum TypeBackLash { Zero, NonZero }

    internal enum TypeBinding { None, Pinion, Gear, TwoShafts }

    internal enum BacklashAccuracyTypeGost1643
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 of this enum names no member; the same
        /// holds for the next two enums.
        /// </summary>
        h = 1,
        d = 2,
        c = 3,
        b = 4,
        a = 5,
        z = 6,
        y = 7,
        x = 8
    }

    internal enum PairingsTypeGost1643
    {
        H = 1,
        E = 2,
        D = 3,
        C = 4,
        B = 5,
        A = 6
    }

    internal enum CenterDistanceAccuracyClassGost1643
    {
        I = 1,
        II = 2,
        III = 3,
        IV = 4,
        V = 5,
        VI = 6
    }

    internal enum SurfaceMaterialСharacteristic { WithoutHardening, SurfaceHardening, Nothing = WithoutHardening, Bulky = WithoutHardening }

    internal enum ISOLubricantViscosityClass { VG32, VG46, VG68, VG100, VG150, VG220, VG320 }
}
