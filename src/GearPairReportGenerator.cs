/*
 * Produces a report for a gear pair. Material parameters are reloaded, and the fillers that match
 * the requested chapters set the calculation options. The pair is recalculated once, and each
 * filler then writes its section into a template builder in list order. In gearing edit mode eight
 * fillers are registered; otherwise only main parameters, accuracy and geometric analysis, and
 * table columns are narrowed to the part or parts that are built.
 */
using FastReport;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Expression;

namespace SelroLia.Gears.Plugin
{
	internal class GearPairReportGenerator : IReportGenerator
	{
		private readonly GearPair _gearPair;
		private readonly MaterialLoader _materialLoader;
		private readonly List<IGearPairReportFiller> _reportFillers;

		public GearPairReportGenerator(Document document, GearPair gearPair)
		{
			_gearPair = gearPair;
			_materialLoader = new MaterialLoader(document);
			if (gearPair.Parameters.GearEditMode == GearEditMode.Gearing)
			{
				_reportFillers = new List<IGearPairReportFiller>
				{
					new MainParametersReportFiller(),
					new AccuracyReportFiller(),
					new ControlGeomAnalysisReportFiller(),
					new StrengthTitleReportFiller(),
					new StrengthMaterialReportFiller(),
					new StrengthStressingReportFiller(),
					new StrengthCoefficientsReportFiller(),
					new StrengthResultsReportFiller()
				};
			}
			else
			{
				_reportFillers = new List<IGearPairReportFiller>
				{
					new MainParametersReportFiller(),
					new AccuracyReportFiller(),
					new ControlGeomAnalysisReportFiller()
				};
			}
		}

		public Report MakeReport(ReportChapters chapters)
		{
			// Materials are reloaded before the calculation object is built, so the calculation is
			// constructed with the pair's current material data.
			_materialLoader.ReloadMaterialParameters(_gearPair);
			CalculatedGearData calculatedGearData = new CalculatedGearData(_gearPair, _materialLoader);
			List<IGearPairReportFiller> activeFillers = _reportFillers.Where(filler => filler.CanFill(chapters)).ToList();
			CalculationOptions options = PrepareOptions(activeFillers);
			calculatedGearData.Recalculate(options);
			ReportTemplateBuilder builder = ReportTemplateBuilder.NewInstance();
			var input = _gearPair.Parameters;
			// Column visibility is set only outside gearing mode; in gearing mode, or for a
			// BuildType3D value not listed, the builder keeps its own setting.
			if (input.GearEditMode != GearEditMode.Gearing)
			{
				switch (input.BuildType3D)
				{
					case BuildType3D.PinionAndGear:
						builder.ColumnVisibility = ReportColumnVisibility.Both;
						break;
					case BuildType3D.Pinion:
						builder.ColumnVisibility = ReportColumnVisibility.Pinion;
						break;
					case BuildType3D.Gear:
						builder.ColumnVisibility = ReportColumnVisibility.Gear;
						break;
				}
			}
			FillReport(_gearPair, calculatedGearData, activeFillers, builder);
			return builder.Build();
		}

		protected void FillReport(GearPair gearPair, CalculatedGearData calculatedGearData,
			IEnumerable<IGearPairReportFiller> activeFillers, ReportTemplateBuilder builder)
		{
			foreach (IGearPairReportFiller filler in activeFillers)
			{
				if (!string.IsNullOrEmpty(filler.GetTitle()))
				{
					builder.AddTitle(filler.GetTitle());
				}

				// Every filler gets the same parameters and calculated data, so sections never
				// trigger extra calculations of their own.
				filler.FillReport(builder, gearPair.Parameters, calculatedGearData);
			}
		}

		/// <summary>
		/// Each active filler adds its needs to one shared options object, so the single
		/// Recalculate call covers all chosen sections at once.
		/// </summary>
		private static CalculationOptions PrepareOptions(IEnumerable<IGearPairReportFiller> activeFillers)
		{
			CalculationOptions options = new CalculationOptions();
			foreach (IGearPairReportFiller filler in activeFillers)
			{
				filler.PrepareOptions(options);
			}

			return options;
		}
	}
}
