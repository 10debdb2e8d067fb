/*
 * Carries two report export options: use of a temporary path, and the file extension.
 */
namespace SelroLia.Gears.Plugin
{
	class ReportExportInfo
	{
		public bool UseTempPath { get; set; }
		public string Extension { get; set; }
	}
}
