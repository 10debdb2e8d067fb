/*
 * Collects the operating inputs for a gear pair: load, materials, analysis settings, the selected
 * section and gearing position, and two standardized parameter groups. WriteToReport puts load and
 * material rows into a geometric-analysis report and lets the control group add its own rows.
 * Assign copies settings from another instance, and SetGraphPosition updates the current
 * selection. Defaults are 60 W, 60 revolutions, zero torque, 101 end sections and 31 gearing
 * positions.
 */
using System;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	[Serializable]
	class OperatingCharacteristics : IGearingReportable
	{
		public DoubleUnitParameter Power { get; set; } = new DoubleUnitParameter(60, StandardUnits.Power.Watt);

		public DoubleUnitParameter Revolutions { get; set; } = new DoubleUnitParameter(60, StandardUnits.Angle.Revolution);

		public DoubleUnitParameter Torque { get; set; } = new DoubleUnitParameter(0, StandardUnits.Torque.NewtonMeter);

		public double ContactQuality { get; set; } = 100;

		public int EndSectionsCount { get; set; } = 101;

		public int GearingPositionCount { get; set; } = 31;

		public GearMaterial PinionMaterial { get; set; } = new GearMaterial();

		public GearMaterial GearMaterial { get; set; } = new GearMaterial();

		public SelectedAnalysisParameters SelectedAnalysisParameters { get; set; }

		public int SelectedEndSection { get; set; }

		public int SelectedGearingPosition { get; set; }

		public SlipSpeedPlotType SlipSpeedPlotType { get; set; }

		/// <summary>
		/// Private setters keep outside code from replacing these two groups; Assign updates them
		/// in place instead.
		/// </summary>
		public StandardizedControlParameters StandardizedControlParameters { get; private set; } = new StandardizedControlParameters();

		public StandardizedOperatingParameters StandardizedOperatingParameters { get; private set; } = new StandardizedOperatingParameters();

		public AnalysisType AnalysisType { get; set; }

		/// <summary>
		/// The control group writes its rows between the load rows and the material rows, and
		/// material rows put the pinion value before the gear value.
		/// </summary>
		public void WriteToReport(GeometricalAnalysisReport report)
		{
			report.LoadParametersTable.AddRow(Properties.Resources.IDS_Power, Power);
			report.LoadParametersTable.AddRow(Properties.Resources.IDS_RevolutionsNumber, Revolutions);
			report.LoadParametersTable.AddRow(Properties.Resources.IDS_Torque, Torque);
			StandardizedControlParameters.WriteToReport(report);
			report.MaterialParametersTable.AddRow(Properties.Resources.IDS_Materials, PinionMaterial.Name, GearMaterial.Name);
			report.MaterialParametersTable.AddRow(Properties.Resources.IDS_PoissonRatio, PinionMaterial.PoissonRatio, GearMaterial.PoissonRatio);
			report.MaterialParametersTable.AddRow(Properties.Resources.IDS_YoungModulus, PinionMaterial.ElasticModulus, GearMaterial.ElasticModulus);
		}

		/// <summary>
		/// Materials and SelectedAnalysisParameters are taken by reference, so both instances then
		/// share those objects. The two standardized groups keep their own objects and take other's
		/// values through their Assign.
		/// </summary>
		internal void Assign(OperatingCharacteristics other)
		{
			SelectedAnalysisParameters = other.SelectedAnalysisParameters;
			ContactQuality = other.ContactQuality;
			EndSectionsCount = other.EndSectionsCount;
			SelectedEndSection = other.SelectedEndSection;
			GearingPositionCount = other.GearingPositionCount;
			SelectedGearingPosition = other.SelectedGearingPosition;
			SlipSpeedPlotType = other.SlipSpeedPlotType;
			PinionMaterial = other.PinionMaterial;
			GearMaterial = other.GearMaterial;
			AnalysisType = other.AnalysisType;
			AnalysisType = other.AnalysisType;
			StandardizedControlParameters.Assign(other.StandardizedControlParameters);
			StandardizedOperatingParameters.Assign(other.StandardizedOperatingParameters);
		}

		/// <summary>
		/// Copies the end-section and gearing-position indices from graphPosition into the two
		/// selection properties.
		/// </summary>
		internal void SetGraphPosition(GraphPosition graphPosition)
		{
			this.SelectedEndSection = graphPosition.EndSection;
			this.SelectedGearingPosition = graphPosition.GearingPosition;
        }
    }
}
