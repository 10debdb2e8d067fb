/*
 * Option enums used by the gear calculations. Every enum starts at 0 except TypeRotation. Alias
 * names reuse an existing member's value.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum TypeCalculateCoefficientKFbeta
    {
        AsGostFormula = 0,
        AsGostGraf,
        Approximately = AsGostFormula
    }

    internal enum TypeRotation
    {
        /// <summary>
        /// Right is -1 and Left is 1, so default(TypeRotation) is 0, which matches neither member.
        /// </summary>
        Right = -1,
        Left = 1
    }

    internal enum TypeTipRadiusFactor
    {
        Zero = 0,
        NonZero 
    }

    internal enum TypeMeasuringTooth
    {
        AtTooth = 0,
        AtSpace
    }

    internal enum TypeMeasuringDimension
    {
        DimensionW = 0,
        DimensionM,
        NormalChord,
        TransverseChord
    }

    /// <summary>
    /// Типы упрочнения поверхности
    /// </summary>
    internal enum TypeOfSurfaceHardening
    {
        Harding = 0,
        Cementation,
        NitroCementation,
        Nitration,
        /// <summary>
        /// MediumCarbonSteels and Nothing both equal Harding (0), so ToString on any of the three
        /// may return any of their names.
        /// </summary>
        MediumCarbonSteels = Harding,
        Nothing = Harding
    }

    internal enum TypeHardnessUnit
    {
        HB = 0,
        HRC,
        HV
    }
    internal enum TypeGearsChamers
    {
        LengthAngle = 0,
        Offsets,
        Angular = LengthAngle
    }
}
