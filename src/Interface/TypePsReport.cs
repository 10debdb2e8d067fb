/*
 * Report type enum; Brief is 0, so an unset field holds Brief.
 */
namespace SelroLia.Gears.Plugin.Interface
{
    internal enum PsReportType
    {
        Brief = 0,
        Full
    }
}
