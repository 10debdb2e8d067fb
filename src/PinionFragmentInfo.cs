/*
 * Builds drawing-table data for spur, bevel and worm gear pairs and turns it into
 * product-structure element records. FindAllFromPs loads settings from the product structure,
 * takes the external operations owned by the current plugin, and lets NewInstance choose a
 * subclass from each operation's ConstObject type. Unsupported operations are dropped. For each
 * instance, GetElementInfos calls the subclass's CalculateData. It then maps table rows to
 * ElementInfo entries only for the members that HasPinion and HasGear report as present.
 * GetFragmentPagesInfo separately yields one page item per fragment that exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model.Model3D;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Gears.Plugin.Worm;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Subclasses supply the pair-specific calculation and member checks. The base holds the
	/// operation, the language flag and a material loader built from the operation's document.
	/// </summary>
	internal abstract class BaseFragmentTableInfo
	{
		/// <summary>
		/// Each subclass constructor sets this from its settings. For worm pairs it comes from the
		/// worm settings, not the wheel settings.
		/// </summary>
		public string ReportTableName;

		/// <summary>
		/// Implementations skip a missing member and any item that FragmentPageItem.NewInstance
		/// returns as null, so the sequence holds zero, one or two items.
		/// </summary>
		public abstract IEnumerable<FragmentPageItem> GetFragmentPagesInfo();
		
		/// <summary>
		/// May return null, and GetElementInfos treats null as no data.
		/// </summary>
		public abstract BaseDrawingTable CalculateData();
		
		public abstract bool HasPinion();

		public abstract bool HasGear();
		
		protected readonly ExternalOperation Operation;
		protected readonly bool IsEngVersion;
		protected readonly MaterialLoader MaterialLoader;
		
		/// <summary>
		/// The operation must not be null, because its Document is read here to build the material
		/// loader.
		/// </summary>
		protected BaseFragmentTableInfo(ExternalOperation operation, bool isEngVersion)
		{
			Operation = operation;
			IsEngVersion = isEngVersion;
			MaterialLoader = new MaterialLoader(operation.Document);
		}
		
		/// <summary>
		/// Dispatches on the runtime type of operation.ConstObject. Spur and bevel pairs each get
		/// their own settings section, and worm pairs get both the worm and the wheel sections. Any
		/// other object yields null, which FindAllFromPs filters out.
		/// </summary>
		public static BaseFragmentTableInfo NewInstance(ExternalOperation operation, DocumentPsSettings settings, bool isEngVersion)
		{
			switch (operation.ConstObject)
			{
				case GearPair gearPair:
					return new SpurFragmentTableInfo(operation, gearPair, settings.Spur, isEngVersion);
				case BevelGearPair bevelGearPair:
					return new BevelFragmentTableInfo(operation, bevelGearPair, settings.Bevel, isEngVersion);
				case Worm.WormGearPair wormGearPair:
					return new WormFragmentTableInfo(operation, wormGearPair, settings.Worm, settings.WormWheel, isEngVersion);
			}

			return null;
		}

		/// <summary>
		/// Builds one element per table row. The id joins the object id, psId and parameter id with
		/// underscores, so object 7, suffix P and parameter m give 7_P_m. Pinion and gear rows for
		/// the same parameter therefore stay distinct as long as their suffixes differ.
		/// </summary>
		protected virtual ProductStructureUpdatingEventArgs.ElementInfo MapPsTableParameter(PsTableValueParameter parameter, ModelObject modelObject, string psId, string psName)
	    {
		    ProductStructureUpdatingEventArgs.ElementInfo elementInfo = new ProductStructureUpdatingEventArgs.ElementInfo($"{modelObject.ObjectId}_{psId}_{parameter.Id}");
		    elementInfo.ConnectedModelObjects.Add(modelObject.ObjectId);
		    elementInfo.Values[PsParameters.GearingName] = modelObject.DisplayName;
		    elementInfo.Values[PsParameters.GearType] = psName;
		    elementInfo.Values[PsParameters.ParameterName] = parameter.Name;
		    elementInfo.Values[PsParameters.ParameterSymbol] = parameter.Symbol;
		    elementInfo.Values[PsParameters.ParameterValue] = parameter.Value;
		    elementInfo.Values[PsParameters.IsRequired] = parameter.IsRequired;
		    elementInfo.Values[PsParameters.IsControlParameter] = parameter.IsControlParameter;
		    elementInfo.Values[PsParameters.IsReferenceParameter] = parameter.IsReferenceParameter;
		    elementInfo.Values[PsParameters.IncludeInReport] = parameter.IncludeInReport;
		    return elementInfo;
	    }

		public static IEnumerable<BaseFragmentTableInfo> FindAllFromPs(ProductStructure productStructure)
		{
			// The language flag comes from an attribute on the product structure, so every
			// instance built here shares it.
			bool isEngVersion = productStructure.GetAttributes().HaveAttribute(ProductStructureGenerator.PsEngVersionAttrib);
			Document document = productStructure.Document;
			DocumentPsSettings settings = new DocumentPsSettings();
			// If stored settings fail to load, defaults are used so that each operation still
			// receives a settings section.
			if (!settings.Load(productStructure))
			{
				settings.LoadDefaults();
			}

			// The query is deferred, so instances are created again each time the result is
			// enumerated.
			return document.GetExternalOperations()
				.Where(op => op.PluginGuid == TFGearsPlugin.CurrentInstance.ID)
				.Select(op => NewInstance(op, settings, isEngVersion))
				.Where(it => it != null);
		}

		public IEnumerable<ProductStructureUpdatingEventArgs.ElementInfo> GetElementInfos()
		{
			var elementInfos = new List<ProductStructureUpdatingEventArgs.ElementInfo>();
			// The calculation runs anew on each call, and nothing is cached between calls.
			BaseDrawingTable calculatedGearResult = CalculateData();
			if (calculatedGearResult == null)
			{
				return Enumerable.Empty<ProductStructureUpdatingEventArgs.ElementInfo>();
			}

			// Rows for a member whose fragment is absent are left out, even if the table holds
			// rows for it.
			if (HasPinion())
			{
				elementInfos.AddRange(calculatedGearResult.Pinion.Select(row => MapPsTableParameter(row, Operation, Constants.PinionPsIdSuffix, Constants.PinionPsNameSuffix)));
			}

			if (HasGear())
			{
				elementInfos.AddRange(calculatedGearResult.Gear.Select(row => MapPsTableParameter(row, Operation, Constants.GearPsIdSuffix, Constants.GearPsNameSuffix)));
			}

			return elementInfos;
		}
	}
	
	class SpurFragmentTableInfo : BaseFragmentTableInfo
	{
		private readonly ProductStructureSettings _settings;
		private readonly GearPair _gearPair;
		
		public SpurFragmentTableInfo(ExternalOperation operation, GearPair gearPair, ProductStructureSettings settings, bool isEngVersion)
			: base(operation, isEngVersion)
		{
			_settings = settings;
			_gearPair = gearPair;
			ReportTableName = _settings.ReportTableName;
		}
		
		/// <summary>
		/// The page names join the pair operation's display name with the pinion or gear suffix.
		/// </summary>
		public override IEnumerable<FragmentPageItem> GetFragmentPagesInfo()
		{
			Fragment3D pinion = _gearPair.Pinion.Value;
			if (pinion != null)
			{
				string pinionName = $"{_gearPair.Operation.DisplayName} {Constants.PinionPsNameSuffix}";
				FragmentPageItem pinionItem = FragmentPageItem.NewInstance(pinion, pinionName, ToothType.Pinion, this);
				if (pinionItem != null)
					yield return pinionItem;
			}
			
			Fragment3D gear = _gearPair.Gear.Value;
			if (gear != null)
			{
				string gearName = $"{_gearPair.Operation.DisplayName} {Constants.GearPsNameSuffix}";
				FragmentPageItem gearItem = FragmentPageItem.NewInstance(gear, gearName, ToothType.Gear, this);
				if (gearItem != null)
					yield return gearItem;
			}
		}

		public override bool HasPinion()
		{
			return _gearPair.Pinion.Value != null;
		}

		public override bool HasGear()
		{
			return _gearPair.Gear.Value != null;
		}

		/// <summary>
		/// Adds marker attributes on top of the base mapping, and both attributes store the
		/// parameter id. A row whose id is among the GOST table's contour input parameters gets the
		/// contour-input attribute. The source contour standard row gets the contour-input-standard
		/// attribute.
		/// </summary>
		protected override ProductStructureUpdatingEventArgs.ElementInfo MapPsTableParameter(PsTableValueParameter parameter, ModelObject modelObject, string psId, string psName)
		{
			var elementInfo = base.MapPsTableParameter(parameter, modelObject, psId, psName);
			if (GostDrawingTable.GetContourInputParameters().Any(param => param.Id == parameter.Id))
			{
				elementInfo.Attributes.Add(ProductStructureGenerator.ContourInputAttr, parameter.Id);
			}
			if (parameter.Id == PsTableParameter.SourceContourStandard.Id)
			{
				elementInfo.Attributes.Add(ProductStructureGenerator.ContourInputStandardAttr, parameter.Id);
			}
			return elementInfo;
		}

		public override BaseDrawingTable CalculateData()
		{
			CalculatedGearData calculatedGearData = new CalculatedGearData(_gearPair, MaterialLoader);
			
			// The English flag selects the ISO accuracy and DIN/ISO geometry analyses. Otherwise
			// the GOST analyses run, with norms and control parameter deviations.
			if (IsEngVersion)
			{
				calculatedGearData.Recalculate(new CalculationOptions()
				{
					Current = CalculationOption.ForceAccuracyIsoAnalysis | CalculationOption.ForceDinIsoGeomAnalysis
				});
			}
			else
			{
				calculatedGearData.Recalculate(new CalculationOptions()
				{
					Current =  CalculationOption.ForceAccuracyGostAnalysis | CalculationOption.ComputeAccuracyWithNorms | CalculationOption.ForceGostGeomAnalysis | CalculationOption.ForceGostControlParameterDeviations
				});
			}
			
			var data = _gearPair.Parameters;
			GearData gearData = calculatedGearData.GearData;
			// Intermediate values from the recalculation are assigned to the pair's parameters
			// before those parameters go to the table factory.
			data.AssignIntermediateParameters(gearData);
			
			StraightDrawingTable result = StraightDrawingTable.NewInstance(data, calculatedGearData.ComputedData, _settings, IsEngVersion);
			// If NewInstance returns null, filling is skipped and the null reaches
			// GetElementInfos, which treats it as no data.
			result?.FillTable();
			return result;
		}
	}
	
	class BevelFragmentTableInfo : BaseFragmentTableInfo
	{
		private readonly ProductStructureSettings _settings;
		private readonly BevelGearPair _bevelGearPair;
		
		public BevelFragmentTableInfo(ExternalOperation operation, BevelGearPair bevelGearPair, ProductStructureSettings settings, bool isEngVersion) : base(operation, isEngVersion)
		{
			_settings = settings;
			_bevelGearPair = bevelGearPair;
			ReportTableName = _settings.ReportTableName;
		}
		
		public override IEnumerable<FragmentPageItem> GetFragmentPagesInfo()
		{
			Fragment3D pinion = _bevelGearPair.PinionFragment.Value;
			if (pinion != null)
			{
				string pinionName = $"{_bevelGearPair.Operation.DisplayName} {Constants.PinionPsNameSuffix}";
				FragmentPageItem pinionItem = FragmentPageItem.NewInstance(pinion, pinionName, ToothType.Pinion, this);
				if (pinionItem != null)
					yield return pinionItem;
			}
			
			Fragment3D gear = _bevelGearPair.WheelFragment.Value;
			if (gear != null)
			{
				string gearName = $"{_bevelGearPair.Operation.DisplayName} {Constants.GearPsNameSuffix}";
				FragmentPageItem gearItem = FragmentPageItem.NewInstance(gear, gearName, ToothType.Gear, this);
				if (gearItem != null)
					yield return gearItem;
			}
		}

		/// <summary>
		/// Always runs the GOST geometric and accuracy analyses, whatever IsEngVersion says. Any
		/// exception from FillTable is caught and turned into null, which gives an empty element
		/// set.
		/// </summary>
		public override BaseDrawingTable CalculateData()
		{
			CalculatedBevelGearData bevelData = new CalculatedBevelGearData(_bevelGearPair, Operation.Document);
			bevelData.Recalculate(BevelCalcOptions.ForceGostGeometricalAnalysis | BevelCalcOptions.ForceGostAccuracyAnalysis, false);
			var computedBevelData = bevelData.ComputedBevelData;
			var result = new BevelGostDrawingTable(computedBevelData.BevelGearData, _bevelGearPair, computedBevelData.BevelStandardParameters,
				computedBevelData.AccuracyAnalysisGost, _settings);
			try
			{
				result.FillTable();
			}
			catch (Exception)
			{
				return null;	
			}

			return result;
		}

		public override bool HasPinion()
		{
			return _bevelGearPair.PinionFragment.Value != null;
		}

		public override bool HasGear()
		{
			return _bevelGearPair.WheelFragment.Value != null;
		}
	}
	
	class WormFragmentTableInfo : BaseFragmentTableInfo
	{
		private readonly ProductStructureSettings _settingsWorm;
		private readonly ProductStructureSettings _settingsWheel;
		private readonly WormGearPair _wormGearPair;
		
		public WormFragmentTableInfo(ExternalOperation operation, WormGearPair wormGearPair, 
			ProductStructureSettings settingsWorm, ProductStructureSettings settingsWheel, bool isEngVersion)
			: base(operation, isEngVersion)
		{
			_settingsWorm = settingsWorm;
			_settingsWheel = settingsWheel;
			_wormGearPair = wormGearPair;
			// The report table name is taken from the worm settings only.
			ReportTableName = _settingsWorm.ReportTableName;
		}
		
		public override IEnumerable<FragmentPageItem> GetFragmentPagesInfo()
		{
			Fragment3D pinion = _wormGearPair.WormFragment.Value;
			if (pinion != null)
			{
				string pinionName = $"{_wormGearPair.Operation.DisplayName} {Constants.PinionPsNameSuffix}";
				FragmentPageItem pinionItem = FragmentPageItem.NewInstance(pinion, pinionName, ToothType.Pinion, this);
				if (pinionItem != null)
					yield return pinionItem;
			}
			
			Fragment3D gear = _wormGearPair.WheelFragment.Value;
			if (gear != null)
			{
				string gearName = $"{_wormGearPair.Operation.DisplayName} {Constants.GearPsNameSuffix}";
				FragmentPageItem gearItem = FragmentPageItem.NewInstance(gear, gearName, ToothType.Gear, this);
				if (gearItem != null)
					yield return gearItem;
			}
		}

		/// <summary>
		/// Recalculate requests GOST and DIN accuracy plus standard control. Calculate with
		/// Intermediate then supplies the data for a table whose type is fixed to Gost. As in the
		/// bevel variant, a FillTable exception becomes null.
		/// </summary>
		public override BaseDrawingTable CalculateData()
		{
			var wormData = new CalculatedWormGearData(_wormGearPair, Operation.Document);
			wormData.Recalculate(WormCalculationOptions.AccuracyGost | WormCalculationOptions.AccuracyDin | WormCalculationOptions.StandardControll, true);
			
			var computedWormData = wormData.Calculate(WormCalculationOptions.Intermediate);
			var result = new WormDrawingTable(WormDrawingTableType.Gost, _wormGearPair, computedWormData.WormGearData, 
				computedWormData.AccuracyGost, computedWormData.AccuracyDin, computedWormData.StandardControll, _settingsWorm, _settingsWheel);
			try
			{
				result.FillTable();
			}
			catch (Exception)
			{
				return null;
			}

			return result;
		}

		public override bool HasPinion()
		{
			return _wormGearPair.WormFragment.Value != null;
		}

		public override bool HasGear()
		{
			return _wormGearPair.WheelFragment.Value != null;
		}
	}
}
