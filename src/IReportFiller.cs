/*
 * Base for report fillers: supplies a title and says whether it can fill the given chapters.
 */
namespace SelroLia.Gears.Plugin
{
    interface IReportFiller
    {
		string GetTitle();

		bool CanFill(ReportChapters chapters);
    }
}
