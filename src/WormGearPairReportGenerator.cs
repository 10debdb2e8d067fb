/*
 * Builds a worm gear pair report. Fillers that match the chapters each adjust one options value
 * that starts at Intermediate. The pair is recalculated once with it, and every filler then adds
 * an optional title and its section, in list order, from the worm input and the returned data.
 */
using System.Collections.Generic;
using System.Linq;
using FastReport;
using SelroLia.Model;
using SelroLia.Model.Expression;

namespace SelroLia.Gears.Plugin
{
	internal class WormGearPairReportGenerator : IReportGenerator
	{
		private readonly Worm.WormGearPair _wormGear;
		private readonly List<IWormGearReportFiller> _reportFillers;

		public WormGearPairReportGenerator(Worm.WormGearPair wormGear)
		{
			_wormGear = wormGear;
			_reportFillers = new List<IWormGearReportFiller>
			{
				new WormMainParamsReportFiller(),
				new WormAccuracyReportFiller(),
				new WormGeomAnalysisReportFiller(),
				new WormStrengthTitleReportFiller(),
				new WormStrengthMaterialReportFiller(),
				new WormStrengthStressingReportFiller(),
				new WormStrengthCoefficientsReportFiller(),
				new WormStrengthResultsReportFiller()
			};
		}

		public Report MakeReport(ReportChapters chapters)
		{
			List<IWormGearReportFiller> activeFillers = _reportFillers.Where(filler => filler.CanFill(chapters)).ToList();
            var computedData = new Worm.CalculatedWormGearData(_wormGear, null);
            var options = Worm.WormCalculationOptions.Intermediate;
			foreach (var filler in activeFillers)
			{
				// Options are passed by reference, so each filler sees the value left by the
				// fillers before it.
				filler.PrepareOptions(ref options, _wormGear);
			}

			// Fillers get the data returned by Recalculate, not a property of the calculation
			// object.
			var computedWormData = computedData.Recalculate(options, false);
			ReportTemplateBuilder builder = ReportTemplateBuilder.NewInstance();
			foreach (var filler in activeFillers)
			{
				if (!string.IsNullOrEmpty(filler.GetTitle()))
				{
					builder.AddTitle(filler.GetTitle());
				}

				filler.FillReport(builder, _wormGear.Input, computedWormData);
			}

			return builder.Build();
		}
	}
}
