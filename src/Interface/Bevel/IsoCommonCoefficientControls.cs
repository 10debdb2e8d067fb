/*
 * Holds the ISO coefficients shared by the bending and contact calculations of a bevel pair. KA is
 * a single value with a list of suggested values, and Kv is split into a drive-side and a
 * coast-side value. The base constructor gets the drive-side and coast-side captions. On both load
 * and save, the Kv pair's Pinion slot maps to the drive side and its Gear slot to the coast side.
 */
using SelroLia.Dialogs;
using static SelroLia.Gears.Plugin.Bevel.BevelSideDependentParameter;

namespace SelroLia.Gears.Plugin.Interface.Bevel
{
	using SelroLia.Gears.Plugin.Bevel;

	internal class IsoCommonCoefficientControls : BaseCoefficientControls
	{
		/// <summary>Коэффициент KA.</summary>
		public NumericInputControl KADynamicFactor { get; }

		/// <summary>Динамический коэффициент Kv.</summary>
		public NumericControlPair KvDynamicFactor { get; }

		public IsoCommonCoefficientControls() : base(Properties.Resources.IDS_BevelStandardStrength_IsoResults_DriveSide, Properties.Resources.IDS_BevelStandardStrength_IsoResults_CoastSide)
		{
			KADynamicFactor = AddSingleParameter(Constants.BevelStrengthCommonCoeffsIso.KADynamicFactor, false, false, "", ColumnPosition.BothColumns);
			KADynamicFactor.ValueListMode = ValueListMode.HintWithoutStatus;
			// Suggestions come in four groups of four, with separator items between the groups.
			// Each group starts 0.25 above the previous one (1.00, 1.25, 1.50, 1.75) and rises by
			// 0.10, 0.15 and 0.25 inside the group; for example, the first group is 1.00, 1.10,
			// 1.25, 1.50.
			AddColumnValues(KADynamicFactor, "1.00", "1.10", "1.25", "1.50");
			KADynamicFactor.ValueList.Add(new ValueListItem(ValueListItemType.Separator));
			AddColumnValues(KADynamicFactor, "1.25", "1.35", "1.50", "1.75");
			KADynamicFactor.ValueList.Add(new ValueListItem(ValueListItemType.Separator));
			AddColumnValues(KADynamicFactor, "1.50", "1.60", "1.75", "2.00");
			KADynamicFactor.ValueList.Add(new ValueListItem(ValueListItemType.Separator));
			AddColumnValues(KADynamicFactor, "1.75", "1.85", "2.00", "2.25");

			KvDynamicFactor = AddPair(Constants.BevelStrengthCommonCoeffsIso.KvDynamicFactor, false, false);
		}

		/// <summary>
		/// Appends each string as a value-list item in argument order and adds no separator, so the
		/// caller inserts separators between groups.
		/// </summary>
		private static void AddColumnValues(NumericInputControl control, params string[] values)
		{
			foreach (var value in values)
				control.ValueList.Add(new ValueListItem(value));
		}
		#region LoadSave

		internal void LoadInput(StrengthIsoCommonCoefficients commonCoefficients, BevelStandardOperationalСharacteristicsIso.OutputParameters.Coefficients defaults)
		{
			Set(KADynamicFactor, commonCoefficients.KADynamicFactor, defaults.KADynamicFactor);
			// The Pinion slot stores the drive-side Kv and the Gear slot the coast-side Kv;
			// SaveInput must keep the same mapping.
			Set(KvDynamicFactor.Pinion, commonCoefficients.KvDynamicFactorDrive, defaults.KvDynamicFactor.DriveSide);
			Set(KvDynamicFactor.Gear, commonCoefficients.KvDynamicFactorCoast, defaults.KvDynamicFactor.CoastSide);
		}

		internal void SaveInput(StrengthIsoCommonCoefficients commonCoefficients)
		{
			UpdateParameter(KADynamicFactor, commonCoefficients.KADynamicFactor);
			UpdateParameter(KvDynamicFactor.Pinion, commonCoefficients.KvDynamicFactorDrive);
			UpdateParameter(KvDynamicFactor.Gear, commonCoefficients.KvDynamicFactorCoast);
		}
		#endregion
	}
}
