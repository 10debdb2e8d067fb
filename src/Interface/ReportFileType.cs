/*
 * Two report output formats: HTML or PDF.
 */
namespace SelroLia.Gears.Plugin.Interface
{
	enum ReportFileType
	{
		Html,

		Pdf
	}
}
