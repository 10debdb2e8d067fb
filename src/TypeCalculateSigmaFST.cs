/*
 * Two option enums; Methodical aliases Specified, so both names hold 0, the default.
 */
namespace SelroLia.Gears.Plugin
{
    enum TypeCalculateSigmaFST
    {
        Specified = 0,
        Approximately,
        Methodical = Specified
    }

    enum TypeGostStressCalculation
    {
        Contact = 0,
        Bending
    }
}
