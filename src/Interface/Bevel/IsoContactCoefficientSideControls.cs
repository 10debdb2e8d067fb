/*
 * Holds the side-dependent ISO contact coefficients of a bevel pair: four single values spanning
 * both columns and the ZR pinion/gear pair. LoadInput fills each control from a
 * StrengthIsoContactSideParameters object, with defaults from the by-side contact output, and
 * SaveInput writes the same five entries back. Unlike the side bending controls, it takes no side
 * type, so which side it shows depends only on the objects the caller passes in.
 */
using SelroLia.Dialogs;
using static SelroLia.Gears.Plugin.Bevel.BevelSideDependentParameter;

namespace SelroLia.Gears.Plugin.Interface.Bevel
{
	using SelroLia.Gears.Plugin.Bevel;

	internal class IsoContactCoefficientSideControls : BaseCoefficientControls
	{
		/// <summary>Динамический коэффициент KHAlpha.</summary>
		public NumericInputControl KHAlfaDynamicFactor { get; }

		/// <summary>Коэффициент ZMB.</summary>
		public NumericInputControl ZMBFactor { get; }

		/// <summary>Коэффициент ZLS.</summary>
		public NumericInputControl ZLSFactor { get; }

		/// <summary>Коэффициент ZHyp.</summary>
		public NumericInputControl ZHypFactor { get; }

		/// <summary>Коэффициент ZR.</summary>
		public NumericControlPair ZRFactor { get; }

		public IsoContactCoefficientSideControls() : base()
		{
			KHAlfaDynamicFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.KHAlfaDynamicFactor, false, false, "", ColumnPosition.BothColumns);
			ZMBFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.ZMBFactor, false, false, "", ColumnPosition.BothColumns);
			ZLSFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.ZLSFactor, false, false, "", ColumnPosition.BothColumns);
			ZHypFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.ZHypFactor, false, false, "", ColumnPosition.BothColumns);
			ZRFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZRFactor, false, false);
		}

		#region LoadSave

		internal void LoadInput(StrengthIsoContactSideParameters sideParameters, BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.ContactStress.BySideParameters defaults)
		{
			Set(KHAlfaDynamicFactor, sideParameters.KHAlfaDynamicFactor, defaults.KHAlfaDynamicFactor);
			Set(ZMBFactor, sideParameters.ZMBFactor, defaults.ZMBFactor);
			Set(ZLSFactor, sideParameters.ZLSFactor, defaults.ZLSFactor);
			Set(ZHypFactor, sideParameters.ZHypFactor, defaults.ZHypFactor);
			// ZR is the only entry with separate pinion and gear values, so both its stored value
			// and its default have the pair shape.
			Set(ZRFactor, sideParameters.ZRFactor, defaults.ZRFactor);
		}

		internal void SaveInput(StrengthIsoContactSideParameters sideParameters)
		{
			UpdateParameter(KHAlfaDynamicFactor, sideParameters.KHAlfaDynamicFactor);
			UpdateParameter(ZMBFactor, sideParameters.ZMBFactor);
			UpdateParameter(ZLSFactor, sideParameters.ZLSFactor);
			UpdateParameter(ZHypFactor, sideParameters.ZHypFactor);
			UpdateParameter(ZRFactor, sideParameters.ZRFactor);
		}
		#endregion
	}
}
