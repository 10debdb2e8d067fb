/*
 * Does the same load/save job as the bending-coefficient controls, but for the side-dependent ISO
 * bending coefficients of a bevel pair. Each instance is bound to one BevelSideType, fixed at
 * construction. Four coefficients are single values spanning both columns, and four are
 * pinion/gear pairs. LoadInput takes defaults from the by-side bending output for every entry
 * except the root radius. That default is read from the geometric strength parameters for this
 * instance's side.
 */
using SelroLia.Dialogs;
using static SelroLia.Gears.Plugin.Bevel.BevelSideDependentParameter;

namespace SelroLia.Gears.Plugin.Interface.Bevel
{
	using SelroLia.Gears.Plugin.Bevel;

	internal class IsoBendingCoefficientSideControls : BaseCoefficientControls
	{
		/// <summary>
		/// Set once in the constructor and used only in LoadInput, to choose which side's fillet
		/// radius coefficients become the RootRadius default.
		/// </summary>
		private readonly BevelSideType _sideType;

		/// <summary>Динамический коэффициент KFAlpha.</summary>
		public NumericInputControl KFAlfaDynamicFactor { get; }

		/// <summary>Коэффициент YEpsilon.</summary>
		public NumericInputControl YEpsilonFactor { get; }

		/// <summary>Коэффициент YBS.</summary>
		public NumericInputControl YBSFactor { get; }

		/// <summary>Коэффициент YLS.</summary>
		public NumericInputControl YLSFactor { get; }

		/// <summary>Коэффициент закругления переходной кривой.</summary>
		public NumericControlPair RootRadius { get; }

		/// <summary>Коэффициент YFa.</summary>
		public NumericControlPair YFAFactor { get; }

		/// <summary>Коэффициент Ysa.</summary>
		public NumericControlPair YSaFactor { get; }

		/// <summary>Коэффициент YDeltaRelT.</summary>
		public NumericControlPair YDeltaRelTFactor { get; }

		public IsoBendingCoefficientSideControls(BevelSideType sideType)
		{
			_sideType = sideType;
			KFAlfaDynamicFactor = AddSingleParameter(Constants.BevelStrengthStressCoeffsIso.KFAlfaDynamicFactor, false, false, "", ColumnPosition.BothColumns);
			YEpsilonFactor = AddSingleParameter(Constants.BevelStrengthStressCoeffsIso.YEpsilonFactor, false, false, "", ColumnPosition.BothColumns);
			YBSFactor = AddSingleParameter(Constants.BevelStrengthStressCoeffsIso.YBSFactor, false, false, "", ColumnPosition.BothColumns);
			YLSFactor = AddSingleParameter(Constants.BevelStrengthStressCoeffsIso.YLSFactor, false, false, "", ColumnPosition.BothColumns);
			RootRadius = AddPair(Constants.BevelStrengthStressCoeffsIso.RootRadius, false, false);
			YFAFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YFAFactor, false, false);
			YSaFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YSaFactor, false, false);
			YDeltaRelTFactor = AddPair(Constants.BevelStrengthStressCoeffsIso.YDeltaRelTFactor, false, false);
		}

		#region LoadSave

		internal void LoadInput(StrengthIsoBendingSideParameters sideParameters, BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.BendingStress.BySideParameters defaults, BevelStandardGeometricalParameters.ForCalcStrengthIso forStrengthIso)
		{
			Set(KFAlfaDynamicFactor, sideParameters.KFAlfaDynamicFactor, defaults.KFAlfaDynamicFactor);
			Set(YEpsilonFactor, sideParameters.YEpsilonFactor, defaults.YEpsilonFactor);
			Set(YBSFactor, sideParameters.YBSFactor, defaults.YBSFactor);
			Set(YLSFactor, sideParameters.YLSFactor, defaults.YLSFactor);
			// RootRadius has no entry in defaults. Its fallback is built here from the pinion and
			// wheel fillet radius coefficients, each read with GetValue for this instance's side.
			// Controls built for different sides can therefore show different defaults from the
			// same forStrengthIso object.
			Set(RootRadius, sideParameters.RootRadius, new BevelDoublePair { Pinion = forStrengthIso.FilletRadiusCoefficientPinion.GetValue(_sideType), Wheel = forStrengthIso.FilletRadiusCoefficientWheel.GetValue(_sideType) });
			Set(YFAFactor, sideParameters.YFAFactor, defaults.YFAFactor);
			Set(YSaFactor, sideParameters.YSaFactor, defaults.YSaFactor);
			Set(YDeltaRelTFactor, sideParameters.YDeltaRelTFactor, defaults.YDeltaRelTFactor);
		}

		/// <summary>
		/// Saving needs only sideParameters; neither the side type nor the geometric defaults take
		/// part here.
		/// </summary>
		internal void SaveInput(StrengthIsoBendingSideParameters sideParameters)
		{
			UpdateParameter(KFAlfaDynamicFactor, sideParameters.KFAlfaDynamicFactor);
			UpdateParameter(YEpsilonFactor, sideParameters.YEpsilonFactor);
			UpdateParameter(YBSFactor, sideParameters.YBSFactor);
			UpdateParameter(YLSFactor, sideParameters.YLSFactor);
			UpdateParameter(RootRadius, sideParameters.RootRadius);
			UpdateParameter(YFAFactor, sideParameters.YFAFactor);
			UpdateParameter(YSaFactor, sideParameters.YSaFactor);
			UpdateParameter(YDeltaRelTFactor, sideParameters.YDeltaRelTFactor);
		}
		#endregion
	}
}
