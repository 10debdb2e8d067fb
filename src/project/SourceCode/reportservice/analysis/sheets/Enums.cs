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
        InAwayFromMidBearingSpan
    }

    internal enum TorquePositionVariants
    {
        InTowardsPinion,
        InAwayFromPinion
    }
}
