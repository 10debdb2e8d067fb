/*
 * Lays out the ISO bending-stress coefficient inputs for a bevel gear pair and copies their values
 * between these controls and a StrengthIsoBendingCoefficients object. The constructor creates the
 * controls. LoadInput fills them from stored input plus defaults taken from the bending-stress
 * calculation output, and SaveInput writes the edited values back. KFBeta is one value spanning
 * both columns; the other entries are pinion/gear pairs.
 */
using SelroLia.Dialogs;
using static SelroLia.Gears.Plugin.Bevel.BevelSideDependentParameter;

namespace SelroLia.Gears.Plugin.Interface.Bevel
{
	using SelroLia.Gears.Plugin.Bevel;

	internal class IsoBendingCoefficientControls : BaseCoefficientControls
	{
		/// <summary>Динамический коэффициент KFBeta.</summary>
		public NumericInputControl KFBetaDynamicFactor { get; }

		/// <summary>Предельное действующее напряжение изгиба передачи, МПа.</summary>
		public NumericControlPair SigmaFlim { get; }

		/// <summary>Твердость, HRC, HB при расчете на изгибную выносливость.</summary>
		public HardnessGroupPair BendingHardness { get; }

		/// <summary>Коэффициент YST.</summary>
		public NumericControlPair YSTFactor { get; }

		/// <summary>Коэффициент YRRelT.</summary>
		public NumericControlPair YRRelTFactor { get; }

		/// <summary>Коэффициент YX.</summary>
		public NumericControlPair YXFactor { get; }

		/// <summary>Коэффициент YNT.</summary>
		public NumericControlPair YNTFactor { get; }

		public IsoBendingCoefficientControls() : base()
		{
			KFBetaDynamicFactor = AddSingleParameter(Constants.BevelStrengthStressCoeffsIso.KFBetaDynamicFactor, false, false, "", ColumnPosition.BothColumns);
			SigmaFlim = AddPair(Constants.BevelStrengthStressCoeffsIso.SigmaFlim, false, false);
			// Hardness needs both a number and a unit selector for each gear, so it gets its own
			// group built from the constant's name and symbol rather than going through AddPair.
			BendingHardness = AddHardnessPair(Constants.BevelStrengthStressCoeffsIso.BendingHardness.Name, Constants.BevelStrengthStressCoeffsIso.BendingHardness.Symbol);
			YSTFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YSTFactor, false, false);
			YRRelTFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YRRelTFactor, false, false);
			YXFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YXFactor, false, false);
			YNTFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YNTFactor, false, false);
		}

		#region LoadSave

		/// <summary>
		/// Each Set call pairs the stored value with the matching default from the bending-stress
		/// output; every default here comes from that one object.
		/// </summary>
		internal void LoadInput(StrengthIsoBendingCoefficients bendingCoefficients, BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.BendingStress defaults)
		{
			Set(KFBetaDynamicFactor, bendingCoefficients.KFBetaDynamicFactor, defaults.KFBetaDynamicFactor);
			Set(SigmaFlim, bendingCoefficients.SigmaFlim, defaults.SigmaFlim);
			// Hardness is loaded in a single call with six values: the stored pinion/wheel
			// hardness and its two units, then the same three from defaults.
			Set(BendingHardness, bendingCoefficients.BendingHardness, bendingCoefficients.BendingHardnessUnitPinion, bendingCoefficients.BendingHardnessUnitWheel, defaults.BendingHardness, defaults.BendingHardnessUnitPinion, defaults.BendingHardnessUnitWheel);
			Set(YSTFactor, bendingCoefficients.YSTFactor, defaults.YSTFactor);
			Set(YRRelTFactor, bendingCoefficients.YRRelTFactor, defaults.YRRelTFactor);
			Set(YXFactor, bendingCoefficients.YXFactor, defaults.YXFactor);
			Set(YNTFactor, bendingCoefficients.YNTFactor, defaults.YNTFactor);
		}

		/// <summary>
		/// Writes back the same entries LoadInput reads. UpdateParameter is handed the target
		/// field, while the hardness units are plain enum assignments.
		/// </summary>
		internal void SaveInput(StrengthIsoBendingCoefficients bendingCoefficients)
		{
			UpdateParameter(KFBetaDynamicFactor, bendingCoefficients.KFBetaDynamicFactor);
			UpdateParameter(SigmaFlim, bendingCoefficients.SigmaFlim);
			// Hardness is split by hand: each side's NumericControl goes through UpdateParameter,
			// and its unit is read from that side's SelectControl. The control's Gear slot feeds
			// the Wheel unit field.
			UpdateParameter(BendingHardness.Pinion.NumericControl, bendingCoefficients.BendingHardness.Pinion);
			bendingCoefficients.BendingHardnessUnitPinion = BendingHardness.Pinion.SelectControl.SelectedEnum;
			UpdateParameter(BendingHardness.Gear.NumericControl, bendingCoefficients.BendingHardness.Gear);
			bendingCoefficients.BendingHardnessUnitWheel = BendingHardness.Gear.SelectControl.SelectedEnum;
			UpdateParameter(YSTFactor, bendingCoefficients.YSTFactor);
			UpdateParameter(YRRelTFactor, bendingCoefficients.YRRelTFactor);
			UpdateParameter(YXFactor, bendingCoefficients.YXFactor);
			UpdateParameter(YNTFactor, bendingCoefficients.YNTFactor);
		}
		#endregion
	}
}
