/*
 * Carries the inputs of one flank calculation: the gear pair, a flag for a repeated pass, and four
 * option groups. Each option group starts as a new default instance, so it is non-null until a
 * caller assigns null.
 */
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Reporting;

namespace SelroLia.Gears.Plugin
{
	internal class CalculationInput
	{
		public GearPair GearPair { get; set; }

		/// <summary>
		/// используется при поиске оптимального смещения
		/// </summary>
		public bool IsSecondCalculation { get; set; }   //для перерасчета

		public NominalOffsets NominalOffsets { get; set; } = new NominalOffsets( );
		public MiddleToleranceRanges MiddleToleranceRanges { get; set; } = new MiddleToleranceRanges( );
		public OffsetOptimisation OffsetOptimisation { get; set; } = new OffsetOptimisation( );
		public CalculationOptions CalculationOptions { get; set; } = new CalculationOptions( );
	}
}
