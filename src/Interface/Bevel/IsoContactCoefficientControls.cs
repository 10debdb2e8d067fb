/*
 * Lays out the ISO contact-stress coefficient inputs for a bevel gear pair and copies them between
 * the controls and a StrengthIsoContactCoefficients object. The constructor adds KHBeta, the limit
 * stress and the hardness, then a header followed by the pitting-permissibility selectors, then
 * the Z factors together with the elasticity modulus and Poisson ratio. LoadInput and SaveInput
 * walk the same entries. Most values are loaded through Set with a default from the contact-stress
 * output, while the pitting choices and hardness units are enums copied by hand.
 */
using SelroLia.Dialogs;
using static SelroLia.Gears.Plugin.Bevel.BevelSideDependentParameter;

namespace SelroLia.Gears.Plugin.Interface.Bevel
{
	using SelroLia.Gears.Plugin.Bevel;

	internal class IsoContactCoefficientControls : BaseCoefficientControls
	{
		/// <summary>Динамический коэффициент KHBeta.</summary>
		public NumericInputControl KHBetaDynamicFactor { get; }

		// Вкладка "Контактные напряжения"

		/// <summary>Предельное контактное напряжение передачи, МПа.</summary>
		public NumericControlPair SigmaHlim { get; }

		/// <summary>Контактная твердость, HRC, HB.</summary>
		public HardnessGroupPair ContactHardness { get; }

		/// <summary>Коэффициент ZK.</summary>
		public NumericInputControl ZKFactor { get; }

		/// <summary>Коэффициент ZX.</summary>
		public NumericControlPair ZXFactor { get; }

		/// <summary>Модуль упругости</summary>
		public NumericControlPair ElasticityModulusControl { get; private set; }

		/// <summary>Коэффициент Пуассона</summary>
		public NumericControlPair PoissonRatioControl { get; private set; }

		/// <summary>Коэффициент ZE.</summary>
		public NumericInputControl ZEFactor { get; }

		/// <summary>Коэффициент смазки ZL.</summary>
		public NumericControlPair ZLFactor { get; }

		/// <summary>Коэффициент скорости ZV.</summary>
		public NumericControlPair ZVFactor { get; }

		/// <summary>Коэффициент шероховатости ZW.</summary>
		public NumericControlPair ZWFactor { get; }

		/// <summary>Коэффициент долговечности ZNT.</summary>
		public NumericControlPair ZNTFactor { get; }

		/// <summary>Допустимость питтинга по ISO со стороны шестерни и колеса.</summary>
		public IsoPitsPermissableGroupPair IsoPitsPermissableGroupPair { get; }

		public IsoContactCoefficientControls() : base()
		{
			KHBetaDynamicFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.KHBetaDynamicFactor, false, false, "", ColumnPosition.BothColumns);
			SigmaHlim = AddPair(Constants.BevelStrengthContactCoeffsIso.SigmaHlim, false, false);
			// Contact hardness needs both a value and a unit for each gear, so it uses the
			// dedicated hardness group instead of AddPair.
			ContactHardness = AddHardnessPair(Constants.BevelStrengthContactCoeffsIso.ContactHardness.Name, Constants.BevelStrengthContactCoeffsIso.ContactHardness.Symbol);
			// The header is added between the hardness and the pitting selectors, so it introduces
			// those selectors; keep the two calls together.
			AddHeader(Properties.Resources.IDS_IsoPitsBrief);
			IsoPitsPermissableGroupPair = AddIsoPitSelectControls();
			ZKFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.ZKFactor, false, false, "", ColumnPosition.BothColumns);
			ZXFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZXFactor, false, false);
			// These two pairs take their constants from the general strength-analysis set rather
			// than the bevel contact set, but they load and save like any other pair.
			ElasticityModulusControl = AddPair(Constants.StrengthAnalysis.ElasticityModulus, false, false);
			PoissonRatioControl = AddPair(Constants.StrengthAnalysis.PoissonRatio, false, false);
			ZEFactor = AddSingleParameter(Constants.BevelStrengthContactCoeffsIso.ZEFactor, false, false, "", ColumnPosition.BothColumns);
			ZLFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZLFactor, false, false);
			ZVFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZVFactor, false, false);
			ZWFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZWFactor, false, false);
			ZNTFactor = AddPair(Constants.BevelStrengthContactCoeffsIso.ZNTFactor, false, false);
		}

		#region LoadSave

		/// <summary>
		/// Entries are loaded in constructor order, and all but pitting permissibility get a
		/// fallback from defaults.
		/// </summary>
		internal void LoadInput(StrengthIsoContactCoefficients contactCoefficients, BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients.ContactStress defaults)
		{
			Set(KHBetaDynamicFactor, contactCoefficients.KHBetaDynamicFactor, defaults.KHBetaDynamicFactor);
			Set(SigmaHlim, contactCoefficients.SigmaHlim, defaults.SigmaHlim);
			Set(ContactHardness, contactCoefficients.ContactHardness, contactCoefficients.ConactHardnessUnitPinion, contactCoefficients.ConactHardnessUnitWheel, defaults.ContactHardness, defaults.ConactHardnessUnitPinion, defaults.ConactHardnessUnitWheel);
			// Pitting permissibility has no default: each side's selector loads the stored value
			// directly through Load.
			IsoPitsPermissableGroupPair.Pinion.Load(contactCoefficients.PinionPitsPermissible);
			IsoPitsPermissableGroupPair.Gear.Load(contactCoefficients.GearPitsPermissible);
			Set(ZKFactor, contactCoefficients.ZKFactor, defaults.ZKFactor);
			Set(ZXFactor, contactCoefficients.ZXFactor, defaults.ZXFactor);
			Set(ElasticityModulusControl, contactCoefficients.ElasticityModulus, defaults.ElasticityModulus);
			Set(PoissonRatioControl, contactCoefficients.PoissonRatio, defaults.PoissonRatio);
			Set(ZEFactor, contactCoefficients.ZEFactor, defaults.ZEFactor);
			Set(ZLFactor, contactCoefficients.ZLFactor, defaults.ZLFactor);
			Set(ZVFactor, contactCoefficients.ZVFactor, defaults.ZVFactor);
			Set(ZWFactor, contactCoefficients.ZWFactor, defaults.ZWFactor);
			Set(ZNTFactor, contactCoefficients.ZNTFactor, defaults.ZNTFactor);
		}

		internal void SaveInput(StrengthIsoContactCoefficients contactCoefficients)
		{
			UpdateParameter(KHBetaDynamicFactor, contactCoefficients.KHBetaDynamicFactor);
			UpdateParameter(SigmaHlim, contactCoefficients.SigmaHlim);
			// Hardness is saved as in the bending controls: the numbers go through
			// UpdateParameter, and the units are read from each side's SelectControl. The
			// control's Gear side maps to the Wheel unit field.
			UpdateParameter(ContactHardness.Pinion.NumericControl, contactCoefficients.ContactHardness.Pinion);
			contactCoefficients.ConactHardnessUnitPinion = ContactHardness.Pinion.SelectControl.SelectedEnum;
			UpdateParameter(ContactHardness.Gear.NumericControl, contactCoefficients.ContactHardness.Gear);
			contactCoefficients.ConactHardnessUnitWheel = ContactHardness.Gear.SelectControl.SelectedEnum;
			// The pitting choices are read straight from each selector's SelectedEnum, with no
			// UpdateParameter step.
			contactCoefficients.PinionPitsPermissible = IsoPitsPermissableGroupPair.Pinion.SelectedEnum;
			contactCoefficients.GearPitsPermissible = IsoPitsPermissableGroupPair.Gear.SelectedEnum;
			UpdateParameter(ZKFactor, contactCoefficients.ZKFactor);
			UpdateParameter(ZXFactor, contactCoefficients.ZXFactor);
			UpdateParameter(ElasticityModulusControl, contactCoefficients.ElasticityModulus);
			UpdateParameter(PoissonRatioControl, contactCoefficients.PoissonRatio);
			UpdateParameter(ZEFactor, contactCoefficients.ZEFactor);
			UpdateParameter(ZLFactor, contactCoefficients.ZLFactor);
			UpdateParameter(ZVFactor, contactCoefficients.ZVFactor);
			UpdateParameter(ZWFactor, contactCoefficients.ZWFactor);
			UpdateParameter(ZNTFactor, contactCoefficients.ZNTFactor);
		}
		#endregion
	}
}
