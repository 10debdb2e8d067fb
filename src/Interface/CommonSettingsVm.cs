/*
 * Holds thin view models for settings pages. Two of them wrap a settings object, and the worm one
 * also exposes the enum option lists for its choice boxes. The product-structure view models each
 * pass their base class a list of table parameters, taken from the drawing table that matches the
 * gear type; for spur gears the list also depends on whether the plugin runs as the Russian
 * version.
 */
using System.Collections.Generic;
using SelroLia.Reporting.Generator;

namespace SelroLia.Gears.Plugin.Interface
{
	public class CommonSettingsVm
	{
		public Settings Settings { get; }

		public CommonSettingsVm(Settings settings)
		{
			Settings = settings;
		}
	}

	/// <summary>
	/// All four option lists are fetched once in the constructor and are not refreshed while this
	/// view model lives.
	/// </summary>
	public class WormSettingsVm
	{
		public WormSettings WormSettings { get; }
		public IEnumerable<WormCalcStandard> CalculationStandards { get; }
		public IEnumerable<SelroLia.Gears.Plugin.Worm.AccuracyStandard> AccuracyStandards { get; }
		public IEnumerable<WormStandardParametersType> StandardParameters { get; }
		public IEnumerable<WormStrengthStandard> StrengthStandards { get; }

		public WormSettingsVm(WormSettings wormSettings)
		{
			WormSettings = wormSettings;
			CalculationStandards = EnumItemUtils.GetWormCalcStandards();
			AccuracyStandards = EnumItemUtils.GetWormAccuracyStandards();
			StandardParameters = EnumItemUtils.GetWormStandardParameters();
			StrengthStandards = EnumItemUtils.GetWormStrengthStandards();
		}
	}

	public class SpurPSSettingsVM : ProductStructureSettingsVM
	{
		public SpurPSSettingsVM(ProductStructureSettings productStructure)
			: base(productStructure, GetChosenParams())
		{
		}

		/// <summary>
		/// Static because it runs inside the base-constructor argument, before the instance exists.
		/// </summary>
		private static IEnumerable<PsTableParameter> GetChosenParams()
		{
			// The Russian version uses the GOST drawing table, and any other version uses the ISO
			// table.
			return TFGearsPlugin.CurrentInstance.IsRussianVersion
				? GostDrawingTable.GetContourChosenParameters()
				: IsoDrawingTable.GetContourChosenParameters();
		}
	}

	public class BevelPSSettingsVM : ProductStructureSettingsVM
	{
		public BevelPSSettingsVM(ProductStructureSettings productStructure)
			: base(productStructure, BevelGostDrawingTable.GetContourChosenParameters())
		{
		}
	}

	public class WormPSSettingsVM : ProductStructureSettingsVM
	{
		public WormPSSettingsVM(ProductStructureSettings productStructure) :
			base(productStructure, WormDrawingTable.GetWormControlChosenParameters())
		{
		}
	}

	public class WormWheelPSSettingsVM : ProductStructureSettingsVM
	{
		public WormWheelPSSettingsVM(ProductStructureSettings productStructure) :
			base(productStructure, WormDrawingTable.GetWheelControlChosenParameters())
		{
		}
	}
}
