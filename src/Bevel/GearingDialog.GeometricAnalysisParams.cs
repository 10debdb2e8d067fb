/*
 * Builds pinion/wheel field groups for the standardized geometric analysis and a wrapper that puts
 * them on a tab. Each cone-distance group fills its pair from the gear pair's input model in
 * LoadInput and writes the pair back in SaveInput. It fills computed values in LoadIntermediate.
 * Each group reads those values from a different standard's parameter set: the measure-section
 * distance from GOST, the cone distance to the measure section from DIN, and the cone distance to
 * the checked section from ISO. GeometricAnalysisParams forwards load, save and intermediate calls
 * to a single StandardizedGeomAnalysisControls instance, whose Parent it adds as a tab.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Bevel
{
	partial class GearingDialog
	{
		internal partial class MeasureSectionDistanceGroup : BaseDefaultPairGroup
		{
			internal void LoadIntermediate(BevelGearData gearData)
			{
				var gost = gearData.BevelStandardGeometricalParameters.StandardParametersGost;
				// The pinion value goes first and the wheel value second to the two-argument
				// LoadIntermediate overload.
				LoadIntermediate(gost.DistanceToMeasureSectionPinion, gost.DistanceToMeasureSectionWheel);
			}
		}

		internal class ConeDistanceToMeasureSectionGroup : BaseDefaultPairGroup
		{
			public ConeDistanceToMeasureSectionGroup(IControlsData data)
				: base(data)
			{
				Parent.Label = "R₁,₂";
				Parent.HintText = Resources.IDS_BevelGearing_StandardGeomAnalysis_ConeDistanceToMeasureSection;
			}

			public void LoadInput(BevelGearPair gear)
			{
				var analysis = gear.Parameters.GeometryAnalysis;
				Pinion.Load(analysis.ConeDistanceToMeasureSection.Pinion, true);
				// The input model calls the wheel side Gear, while the control calls it Wheel.
				// Keep this mapping the same in SaveInput.
				Wheel.Load(analysis.ConeDistanceToMeasureSection.Gear, true);
			}

			public void SaveInput(BevelGearPair gear)
			{
				var analysis = gear.Parameters.GeometryAnalysis;
				// This writes back into the same Pinion/Gear pair that LoadInput read, so a load
				// followed by a save round-trips the value.
				Pinion.Save(analysis.ConeDistanceToMeasureSection.Pinion);
				Wheel.Save(analysis.ConeDistanceToMeasureSection.Gear);
			}

			internal void LoadIntermediate(BevelGearData gearData)
			{
				// The computed value comes from the DIN set, although the measure-section group
				// above reads GOST.
				BevelStandardGeometricalParameters.ForCalcStandardParametersDin
					din = gearData.BevelStandardGeometricalParameters.StandardParametersDin;
				LoadIntermediate(din.ConeDistanceToMeasureSectionPinion, din.ConeDistanceToMeasureSectionWheel);
			}
		}

		internal class ConeDistanceToCheckedSectionGroup : BaseDefaultPairGroup
		{
			public ConeDistanceToCheckedSectionGroup(IControlsData data)
				: base(data)
			{
				Parent.Label = "Rₓ₁,₂";
				Parent.HintText = Resources.IDS_BevelGearing_StandardGeomAnalysis_ConeDistanceToCheckedSection;
			}

			public void LoadInput(BevelGearPair gear)
			{
				var analysis = gear.Parameters.GeometryAnalysis;
				Pinion.Load(analysis.ConeDistanceToCheckedSection.Pinion, true);
				Wheel.Load(analysis.ConeDistanceToCheckedSection.Gear, true);
			}

			public void SaveInput(BevelGearPair gear)
			{
				var analysis = gear.Parameters.GeometryAnalysis;
				Pinion.Save(analysis.ConeDistanceToCheckedSection.Pinion);
				Wheel.Save(analysis.ConeDistanceToCheckedSection.Gear);
			}

			internal void LoadIntermediate(BevelGearData gearData)
			{
				// The computed value comes from the ISO set, so each of the three groups draws on
				// a different standard.
				BevelStandardGeometricalParameters.ForCalcStandardParametersIso
					iso = gearData.BevelStandardGeometricalParameters.StandardParametersIso;
				LoadIntermediate(iso.ConeDistanceToCheckedSectionPinion, iso.ConeDistanceToCheckedSectionWheel);
			}
		}

		private class GeometricAnalysisParams
		{
			private readonly StandardizedGeomAnalysisControls _standardizedControls;
			public TabControl Tabs { get; }

			/// <summary>
			/// The start button of the standardized controls is exposed at this level, so callers
			/// need not reach into the private field.
			/// </summary>
			public ButtonControl StartStandardizedButton => _standardizedControls.StartButton;

			public GeometricAnalysisParams(IControlsData data)
			{
				Tabs = new TabControl();

				_standardizedControls = new StandardizedGeomAnalysisControls(data);

				// The standardized group's Parent becomes the tab content, and the TabControl is
				// what the dialog places in its layout.
				Tabs.Tabs.Add(new Tab { Control = _standardizedControls.Parent });
			}

			public void LoadInput(BevelGearPair gear)
			{
				_standardizedControls.LoadInput(gear);
			}

			public void SaveInput(BevelGearPair gear)
			{
				_standardizedControls.SaveInput(gear);
			}

			internal void LoadIntermediate(BevelGearData gearData)
			{
				_standardizedControls.LoadIntermediate(gearData);
			}
		}

		internal class BevelHypoidSolutionConvergenceSelect : EnumSelectControl<BevelHypoidSolutionConvergence>
		{
			/// <summary>
			/// Each enum value is listed by its description rather than by its identifier.
			/// </summary>
			public BevelHypoidSolutionConvergenceSelect() : base(it => it.GetDescription())
			{
				Label = Resources.IDS_BevelPrecision_HypoidSolutionConvergenceType;
			}
		}
	}
}
