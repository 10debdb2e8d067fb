/*
 * Builds a bevel gear pair report in two passes over one filler list. The fillers that match the
 * chosen chapters first adjust a single options value, starting from None. The pair is then
 * recalculated once with those options. Each filler then writes an optional title and its section
 * into a shared template builder. The list order sets the order of sections in the output.
 */
using System.Collections.Generic;
using System.Linq;
using FastReport;
using SelroLia.Model;
using SelroLia.Model.Expression;

namespace SelroLia.Gears.Plugin
{
	internal class BevelGearPairReportGenerator : IReportGenerator
	{
		private readonly BevelGearPair _bevelGear;
		private readonly List<IBevelGearReportFiller> _reportFillers;

		public BevelGearPairReportGenerator(BevelGearPair bevelGear)
		{
			_bevelGear = bevelGear;
			_reportFillers = new List<IBevelGearReportFiller>
			{
				new BevelMainParamsReportFiller(),
				new BevelAccuracyReportFiller(),
				new BevelGeomAnalysisReportFiller(),
				new BevelStrengthTitleReportFiller(),
				new BevelStrengthMaterialReportFiller(),
				new BevelStrengthStressingReportFiller(),
				new BevelStrengthCoefficientsReportFiller(),
				new BevelStrengthResultsReportFiller()
			};
		}

		public Report MakeReport(ReportChapters chapters)
		{
			// Filtering happens before options are gathered, so chapters left out of the report
			// add nothing to the calculation options.
			List<IBevelGearReportFiller> activeFillers = _reportFillers.Where(filler => filler.CanFill(chapters)).ToList();
            var computedBevelData = new Bevel.CalculatedBevelGearData(_bevelGear, null);
            Bevel.BevelCalcOptions options = Bevel.BevelCalcOptions.None;
			foreach (var filler in activeFillers)
			{
				// Options are passed by reference, so each filler sees the value left by the
				// fillers before it.
				filler.PrepareOptions(ref options, _bevelGear);
			}

			computedBevelData.Recalculate(options, true);
			ReportTemplateBuilder builder = ReportTemplateBuilder.NewInstance();
			foreach (var filler in activeFillers)
			{
				if (!string.IsNullOrEmpty(filler.GetTitle()))
				{
					builder.AddTitle(filler.GetTitle());
				}

				filler.FillReport(builder, _bevelGear.Parameters, computedBevelData.ComputedBevelData);
			}

			return builder.Build();
		}
	}
}
