/*
 * Holds which report chapters are requested; only Gost starts as true, and every other chapter
 * starts as false.
 */
namespace SelroLia.Gears.Plugin
{
	internal class ReportChapters
	{
		public bool? Gost { get; set; } = true;
		public bool? Accuracy { get; set; } = false;
		public bool? GeometricalAnalysis { get; set; } = false;
		public bool? Materials { get; set; } = false;
		public bool? Stressing { get; set; } = false;
		public bool? StrengthCalculation { get; set; } = false;
		public bool? StrengthAnalysis { get; set; } = false;
	}
}
