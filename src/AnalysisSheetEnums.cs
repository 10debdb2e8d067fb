/*
 * Enumerations for contact pattern figures A to F and for the direction variants of contact
 * pattern and torque position.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum ContactPatternPosition
    {
        FigureA,
        FigureB,
        FigureC,
        FigureD,
        FigureE,
        FigureF
    }

    internal enum ContactPatternPositionVariants
    {
        InTowardsMidBearingSpan,
        InAwayFromMidBearingSpan,
        /// <summary>
        /// This alias has the same value, zero, as InTowardsMidBearingSpan, so the two cannot be
        /// told apart at runtime.
        /// </summary>
        InMidBearingSpan = InTowardsMidBearingSpan
    }

    internal enum TorquePositionVariants
    {
        InTowardsPinion,
        InAwayFromPinion,
        InDirectionFromPinionToGear = InTowardsPinion
    }
}
