/*
 * Builds the precision panel. It has sliders for the section count and for the Evolvent and
 * Throhoid point counts, numeric fields for loft precision and the pinion and wheel spline
 * degrees, and selectors for section position, equivalent hypoid calculation and hypoid
 * convergence together with its value. Applied edits in the numeric fields and selection changes
 * in the selectors all raise the shared input-changed trigger. LoadInput copies the gear pair's
 * precision input into the controls and decides the hypoid-only visibility. SaveInput rounds the
 * slider and degree values to integers and writes everything back.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Bevel
{
	partial class GearingDialog
	{
		private class PrecisionParams
		{
			private readonly IControlsData _data;

			public GroupControl Parent
			{
				get;
			}

			public SliderControl SectionCountControl
			{
				get;
			}

			public SliderControl EvolventCountControl
			{
				get;
			}

			public SliderControl ThrohoidCountControl
			{
				get;
			}

			public NumericInputControl PinionProfileDegreeControl
			{
				get;
			}

			public NumericInputControl PinionSpiralDegreeControl
			{
				get;
			}

			public NumericInputControl WheelProfileDegreeControl
			{
				get;
			}

			public NumericInputControl WheelSpiralDegreeControl
			{
				get;
			}

			public NumericInputControl LoftPrecisionNumeric
			{
				get;
			}

			public BevelSectionPositionTypeSelectControl BevelSectionPositionTypeSelectControl
			{
				get;
			}

			public EquivalentHypoidCalculationTypeSelect EquivalentHypoidCalculationTypeSelect
			{
				get;
			}

			public BevelHypoidSolutionConvergenceSelect BevelHypoidSolutionConvergenceSelect
			{
				get;
			}

			public NumericInputControl SolutionConvergeanceNumeric
			{
				get;
			}

			public PrecisionParams(IControlsData data)
			{
				_data = data;

				Parent = new GroupControl();
				// The slider holds a double from 10 to 100 in steps of 1, and SaveInput rounds it
				// to an int.
				SectionCountControl = Parent.Add(new SliderControl
				{
					Label = Resources.IDS_BevelPrecision_SectionCount,
					Range = new Range(10, 100),
					Step = 1,
				});
				EvolventCountControl = Parent.Add(new SliderControl
				{
					Label = Resources.IDS_BevelPrecision_Evolvent,
					Range = new Range(7, 100),
					Step = 1,
				});
				ThrohoidCountControl = Parent.Add(new SliderControl
				{
					Label = Resources.IDS_BevelPrecision_Throhoid,
					Range = new Range(7, 100),
					Step = 1,
				});
				// The lower bound of 1e-9 keeps the loft precision strictly positive.
				// AllowVariable lets the field take a variable instead of a literal.
				LoftPrecisionNumeric = Parent.Add(new NumericInputControl
				{
					Label = Resources.IDS_BevelPrecision_LoftPrecision,
					AllowVariable = true,
					Range = new Range(1e-9, Range.AnyRealValue.Max),
				});
				// The spline degree is an integer of at least 3 with an up/down spinner. There is
				// no practical upper bound, and all four degree fields share this setup.
				PinionProfileDegreeControl = Parent.Add(new NumericInputControl
				{
					Label = Resources.IDS_BevelPrecision_PinionProfileDegree,
					IsIntegral = true,
					Range = new Range(3, Range.AnyRealValue.Max),
					HasUpDown = true,
				});
				PinionSpiralDegreeControl = Parent.Add(new NumericInputControl
				{
					Label = Resources.IDS_BevelPrecision_PinionSpiralDegree,
					IsIntegral = true,
					Range = new Range(3, Range.AnyRealValue.Max),
					HasUpDown = true,
				});
				WheelProfileDegreeControl = Parent.Add(new NumericInputControl
				{
					Label = Resources.IDS_BevelPrecision_WheelProfileDegree,
					IsIntegral = true,
					Range = new Range(3, Range.AnyRealValue.Max),
					HasUpDown = true,
				});
				WheelSpiralDegreeControl = Parent.Add(new NumericInputControl
				{
					Label = Resources.IDS_BevelPrecision_WheelSpiralDegree,
					IsIntegral = true,
					Range = new Range(3, Range.AnyRealValue.Max),
					HasUpDown = true,
				});
				// This selector is hidden from the start, yet LoadInput and SaveInput still load
				// and store its value.
				BevelSectionPositionTypeSelectControl = Parent.Add(new BevelSectionPositionTypeSelectControl
				{
					IsVisible = false,
				});
				EquivalentHypoidCalculationTypeSelect = Parent.Add(new EquivalentHypoidCalculationTypeSelect
				{
				});
				BevelHypoidSolutionConvergenceSelect = Parent.Add(new BevelHypoidSolutionConvergenceSelect());
				// The convergence value must be at least 1e-10. Its precision of 1e-11 is one
				// decade finer, so values near the lower bound keep a significant digit.
				SolutionConvergeanceNumeric = Parent.Add(new NumericInputControl
				{
					Label = Resources.IDS_BevelPrecision_HypoidSolutionConvergenceValue,
					AllowVariable = true,
					Range = new Range(1e-10, Range.AnyRealValue.Max),
					Precision = 1e-11,
				});

				// Only the numeric fields and the selectors are subscribed here. Moving the three
				// sliders raises no trigger from this class.
				PinionProfileDegreeControl.ChangesApplied += OnChangesApplied;
				PinionSpiralDegreeControl.ChangesApplied += OnChangesApplied;
				WheelProfileDegreeControl.ChangesApplied += OnChangesApplied;
				WheelSpiralDegreeControl.ChangesApplied += OnChangesApplied;
				LoftPrecisionNumeric.ChangesApplied += OnChangesApplied;
				SolutionConvergeanceNumeric.ChangesApplied += OnChangesApplied;
				BevelSectionPositionTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
				EquivalentHypoidCalculationTypeSelect.SelectedItemChanged += OnSelectedItemChanged;
				BevelHypoidSolutionConvergenceSelect.SelectedItemChanged += OnSelectedItemChanged;
			}

			private void OnChangesApplied(object sender, BaseEventArgs e)
			{
				_data.TriggerInputChanged(null);
			}

			private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
			{
				_data.TriggerInputChanged(null);
			}

			public void LoadInput(BevelGearPair bevelGear)
			{
				var precisionInput = bevelGear.Parameters.PrecisionInput;

				SectionCountControl.Value = precisionInput.SectionCount;
				EvolventCountControl.Value = precisionInput.EvolventPointsCount;
				ThrohoidCountControl.Value = precisionInput.ThrohoidPointsCount;
				LoftPrecisionNumeric.Set(precisionInput.LoftPrecision);
				BevelSectionPositionTypeSelectControl.Load(precisionInput.BevelSectionPositionType);
				PinionProfileDegreeControl.Value = precisionInput.Pinion.ProfileSplineDegree;
				PinionSpiralDegreeControl.Value = precisionInput.Pinion.SpiralSplineDegree;
				WheelProfileDegreeControl.Value = precisionInput.Wheel.ProfileSplineDegree;
				WheelSpiralDegreeControl.Value = precisionInput.Wheel.SpiralSplineDegree;

				EquivalentHypoidCalculationTypeSelect.Load(precisionInput.EquivalentHypoidCalculationType);
				// This is true only for the Global standard combined with the Hypoid tooth form. A
				// Hypoid form under any other standard gives false and hides all three hypoid
				// controls.
				var isHypoid = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Global && bevelGear.Parameters.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid;
				EquivalentHypoidCalculationTypeSelect.IsVisible = isHypoid;
				BevelHypoidSolutionConvergenceSelect.Load(precisionInput.HypoidSolutionConvergenceType);
				BevelHypoidSolutionConvergenceSelect.IsVisible = isHypoid;
				SolutionConvergeanceNumeric.Set(precisionInput.SolutionConvergence);
				// The value field appears only for hypoid gears whose stored convergence type is
				// ByValue. Visibility follows the loaded input, not a later change in the
				// selector.
				SolutionConvergeanceNumeric.IsVisible = isHypoid && precisionInput.HypoidSolutionConvergenceType == BevelHypoidSolutionConvergence.ByValue;
			}

			public void SaveInput(BevelGearPair bevelGear)
			{
				var precisionInput = bevelGear.Parameters.PrecisionInput;

				// Math.Round rounds midpoints to even, so 10.5 becomes 10 and 11.5 becomes 12
				// before the int cast. The degree fields below are rounded the same way.
				precisionInput.SectionCount = (int)Math.Round(SectionCountControl.Value);
				precisionInput.EvolventPointsCount = (int)Math.Round(EvolventCountControl.Value);
				precisionInput.ThrohoidPointsCount = (int)Math.Round(ThrohoidCountControl.Value);
				precisionInput.LoftPrecision.SetValue(LoftPrecisionNumeric);
				precisionInput.BevelSectionPositionType = BevelSectionPositionTypeSelectControl.SelectedEnum;
				precisionInput.Pinion.ProfileSplineDegree = (int)Math.Round(PinionProfileDegreeControl.Value);
				precisionInput.Pinion.SpiralSplineDegree = (int)Math.Round(PinionSpiralDegreeControl.Value);
				precisionInput.Wheel.ProfileSplineDegree = (int)Math.Round(WheelProfileDegreeControl.Value);
				precisionInput.Wheel.SpiralSplineDegree = (int)Math.Round(WheelSpiralDegreeControl.Value);
				precisionInput.EquivalentHypoidCalculationType = EquivalentHypoidCalculationTypeSelect.SelectedEnum;
				precisionInput.HypoidSolutionConvergenceType = BevelHypoidSolutionConvergenceSelect.SelectedEnum;
				// The convergence value is saved even while its field is hidden, so the stored
				// value survives when the type is not ByValue.
				SolutionConvergeanceNumeric.Save(precisionInput.SolutionConvergence);
			}
		}
	}
}
