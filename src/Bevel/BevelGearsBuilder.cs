/*
 * Builds a bevel gear pair into the assembly document and updates it on later edits. Creation runs
 * the gear calculation and copies the pinion and wheel prototype files beside the document. It
 * edits those copies in their own documents, then inside one assembly change block inserts them as
 * fragments, positions them through binding coordinate systems and attaches an ExternalOperation
 * holding a copy of the pair parameters. Editing reuses the fragment files recorded in that
 * operation's ConstObject. The _bevelGear object is shared state: its fragment and binding
 * references are set here and read later in the same run.
 */
using System;
using System.Linq;
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;
using Resources = SelroLia.Gears.Plugin.Properties.Resources;

namespace SelroLia.Gears.Plugin.Bevel
{
	internal class BevelGearsBuilder
	{
		private readonly BevelGearPair _bevelGear;
		private readonly Document _document;
		private readonly TFGearsPlugin _plugin;
		/// <summary>
		/// Collects the fragments made by InsertFragment; CreateGearing calls MoveObjectsToFolder
		/// on it as the last step before ending changes.
		/// </summary>
		private readonly BuildingElementsGroupHandler _buildingElementsGroupHandler;

		/// <summary>
		/// Passed to Recalculate in GetItems, so set it before calling CreateGearing or
		/// EditGearing.
		/// </summary>
		public bool SkipBeforeCalculation { get; set; }

		public BevelGearsBuilder(BevelGearPair bevelGear, Document document, TFGearsPlugin plugin)
		{
			_bevelGear = bevelGear;
			_document = document;
			_plugin = plugin;
			_buildingElementsGroupHandler = new BuildingElementsGroupHandler(document);
		}

		private static bool CheckPrototypes() => PrototypesSourcePaths.Bevel.CheckAlertFragmentsExist();

		internal void CreateGearing()
		{
			// If the prototype check fails, nothing is copied or calculated.
			if (!CheckPrototypes())
				return;

			var paths = CopyPrototypes();
			var gearData = GetItems();
			if (gearData == null)
				return;

			// Fragments are edited in their own documents before the assembly change block opens,
			// so the calculated geometry is already in the files when they are inserted.
			EditFragments(paths, gearData);

			_document.BeginChanges(Resources.IDS_CreateBevelGearingPair);
			// Must come before MoveFragments, which reads the PinionFragment and WheelFragment
			// references set here.
			InsertFragmentsInDoc(paths, gearData);
			_document.FileLinks.RefreshNonActual();
			MoveFragments(gearData);
			// The operation gets _bevelGear plus a deep copy in its VolatileObject;
			// EditOperationInDocument refreshes that copy on later edits.
			CreateExternalOperation();
			_buildingElementsGroupHandler.MoveObjectsToFolder();

			_document.EndChanges();
		}

		/// <summary>
		/// NonBinding fixes both fragments by their apex LCS with no binding LCS. ByWheel and
		/// ByPinion fix both by their base LCS to the one chosen binding LCS. ByTwoAxis fixes each
		/// by its apex LCS to its own binding LCS. When a required binding LCS is null, the
		/// fragments are left where they are.
		/// </summary>
		private void MoveFragments(BevelGearData gearData)
		{
			// Runs first so that a face chosen as binding object has already become an LCS when
			// the binding LCS values are read below.
			ConvertTopolBindingsToLcs();
			var pinionBindingLCS = _bevelGear.PinionBindingLCS.Value;
			var wheelBindingLCS = _bevelGear.WheelBindingLCS.Value;

			var pinion = _bevelGear.PinionFragment.Value;
			var wheel = _bevelGear.WheelFragment.Value;
			var pinionTransform = gearData.BevelOutParameters.Pinion.AssemblyParameters;
			var wheelTransform = gearData.BevelOutParameters.Wheel.AssemblyParameters;

			switch (_bevelGear.BevelBindingType)
			{
				case BevelBindingType.NonBinding:
					if (pinion != null)
						FixFragment(pinion, null, pinionTransform, BindingLcsType.Apex);
					if (wheel != null)
						FixFragment(wheel, null, wheelTransform, BindingLcsType.Apex);
					break;
				case BevelBindingType.ByWheel:
					if (wheelBindingLCS != null)
					{
						if (pinion != null)
							FixFragment(pinion, wheelBindingLCS, pinionTransform, BindingLcsType.Base);
						if (wheel != null)
							FixFragment(wheel, wheelBindingLCS, wheelTransform, BindingLcsType.Base);
					}
					break;
				case BevelBindingType.ByPinion:
					if (pinionBindingLCS != null)
					{
						if (pinion != null)
							FixFragment(pinion, pinionBindingLCS, pinionTransform, BindingLcsType.Base);
						if (wheel != null)
							FixFragment(wheel, pinionBindingLCS, wheelTransform, BindingLcsType.Base);
					}
					break;
				case BevelBindingType.ByTwoAxis:
					if (pinionBindingLCS != null && wheelBindingLCS != null)
					{
						if (pinion != null)
							FixFragment(pinion, pinionBindingLCS, pinionTransform, BindingLcsType.Apex);
						if (wheel != null)
							FixFragment(wheel, wheelBindingLCS, wheelTransform, BindingLcsType.Apex);
					}
					break;
			}
		}

		/// <summary>
		/// A successful conversion clears the binding object and stores the new LCS instead, so a
		/// later run reads the LCS directly and Convert then gets null.
		/// </summary>
		private void ConvertTopolBindingsToLcs()
		{
			var pinionLcs = Convert(_bevelGear.PinionBindingObject.Value);
			if (pinionLcs != null)
			{
				_bevelGear.PinionBindingObject.SetReference(null);
				_bevelGear.PinionBindingLCS.SetReference(pinionLcs);
			}

			var wheelLcs = Convert(_bevelGear.WheelBindingObject.Value);
			if (wheelLcs != null)
			{
				_bevelGear.WheelBindingObject.SetReference(null);
				_bevelGear.WheelBindingLCS.SetReference(wheelLcs);
			}
		}

		/// <summary>
		/// Only a TopolReference to a ModelFace with a direction yields an LCS. Its origin is the
		/// curve point of the face's circle edge, X points toward that edge's middle point, and Y
		/// follows the face direction. Any other input, or a missing or invalid point, returns
		/// null.
		/// </summary>
		private PointsLCS Convert(Object3D object3D)
		{
			// Конвертируем Topologic в LCS
			if (object3D is TopolReference topol)
			{
				if (topol.Topol is ModelFace modelFace)
				{
					var direction = modelFace.Geometry?.Direction;
					if (direction != null)
					{
						var edge = SelroLiaUtils.GetPlaneSurfaceCircleEdge(modelFace);
						var iPoint = edge?.Geometry?.CurvePoint;
						if (iPoint != null && iPoint.Valid)
						{
							var lcs = new PointsLCS(_document)
							{
								PointToOrigin = iPoint,
								PointToAxisX = edge.Geometry.MiddlePoint,
								DirectionToAxisY = direction
							};
							lcs.SwitchAroundX();
							lcs.SwitchAroundX();
							lcs.SwitchAroundX();

							return lcs;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Opens the fragment's file only to read the names of its attribute-marked pitch cone
		/// LCSs, then closes it before fixing the fragment in the assembly. If either marked LCS is
		/// missing, the constant names are used instead. The assembly transformation is applied
		/// last, under the bevel transformation group name.
		/// </summary>
		private void FixFragment(Fragment3D fragment, LCS bindingLcs, AssemblyPositioningParams transformation, BindingLcsType bindingLcsType)
		{
			var fragmentDocument = Application.OpenDocument(fragment.FileLink, false, true);
			var baseLcs = Document3D.GetLCSs(fragmentDocument).FirstOrDefault(obj => obj.GetAttributes().HaveAttribute(Constants.BevelPitchConeBaseLcsAttrName));
			var apexLcs = Document3D.GetLCSs(fragmentDocument).FirstOrDefault(obj => obj.GetAttributes().HaveAttribute(Constants.BevelPitchConeApexLcsAttrName));

			// Привязка по lcs фрагмента
			string fragmentLcsName;
			if (baseLcs != null && apexLcs != null)
				switch (bindingLcsType)
				{
					case BindingLcsType.Apex:
						fragmentLcsName = apexLcs.Name;
						break;
					case BindingLcsType.Base:
						fragmentLcsName = baseLcs.Name;
						break;
					default:
						fragmentLcsName = fragment.GetDefaultLCS();
						break;
				}
			else
				switch (bindingLcsType)
				{
					case BindingLcsType.Apex:
						fragmentLcsName = Constants.BevelPitchConeApexLcs;
						break;
					case BindingLcsType.Base:
						fragmentLcsName = Constants.BevelPitchConeBaseLcs;
						break;
					default:
						fragmentLcsName = fragment.GetDefaultLCS();
						break;
				}

			fragmentDocument.Close();

			// Only the LCS name carries over from the closed fragment document.
			fragment.FixByFragmentLCS(fragmentLcsName, bindingLcs);

			var assemblyPositioning = new AssemblyPositioning();
			assemblyPositioning.ChangeTransform(fragment, transformation, Constants.BevelGearTransformationGroupName);
		}

		/// <summary>
		/// Unlike CreateGearing, no prototypes are copied; the files already referenced by the
		/// owner's fragments are edited in place.
		/// </summary>
		internal void EditGearing(ExternalOperation owner)
		{
			if (!CheckPrototypes())
				return;

			var gearData = GetItems();
			if (gearData == null)
				return;

			var paths = GetPaths(owner);
			// GetPaths gives null when the owner has neither fragment, and then nothing is edited.
			if (paths == null)
				return;

			EditFragments(paths, gearData);

			_document.BeginChanges(Resources.IDS_EditBevelGearingPair);
			EditOperationInDocument(gearData, owner);
			// Merge is requested only while the document reports an optimization run.
			_document.EndChanges(new EndChangesOptions() { Merge = _document.IsOptimizationRunning });
		}

		private void RegenerateFragments(ExternalOperation owner)
		{
			var bevelParameters = owner.ConstObject as BevelGearPair;
			if (bevelParameters.PinionFragment.Value != null)
				bevelParameters.PinionFragment.Value.Regenerate(true);
			if (bevelParameters.WheelFragment.Value != null)
				bevelParameters.WheelFragment.Value.Regenerate(true);
			owner.Regenerate(true);
		}

		/// <summary>
		/// The owner's VolatileObject is refreshed from _bevelGear only after the fragments are
		/// moved and regenerated.
		/// </summary>
		internal void EditOperationInDocument(BevelGearData data, ExternalOperation owner)
		{
			MoveFragments(data);
			RegenerateFragments(owner);
			_document.FileLinks.RefreshNonActual();
			((owner.VolatileObject as BevelGearPair)).DeepAssign(_bevelGear);
		}

		/// <summary>
		/// Paths come from the file links of the owner's current fragments; the result is null when
		/// neither fragment exists.
		/// </summary>
		private BevelPrototypePath GetPaths(ExternalOperation owner)
		{
			var parameters = owner.ConstObject as BevelGearPair;
			var result = new BevelPrototypePath();
			var pinionFragment = parameters.PinionFragment.Value;
			if (pinionFragment != null)
				result.Pinion = new PrototypePath(pinionFragment.FileLink);

			var wheelFragment = parameters.WheelFragment.Value;
			if (wheelFragment != null)
				result.Wheel = new PrototypePath(wheelFragment.FileLink);

			return result.Pinion != null || result.Wheel != null ? result : null;
		}

		private void CreateExternalOperation()
		{
			var extOp = new ExternalOperation(_bevelGear, _document, _plugin);
			((extOp.VolatileObject as BevelGearPair)).DeepAssign(_bevelGear);
		}

		private void InsertFragmentsInDoc(BevelPrototypePath paths, BevelGearData gearData)
		{
			if (paths.Pinion != null)
			{
				var fragment = InsertFragment(paths.Pinion.Path);
				_bevelGear.PinionFragment.SetReference(fragment);
			}

			if (paths.Wheel != null)
			{
				var fragment = InsertFragment(paths.Wheel.Path);
				_bevelGear.WheelFragment.SetReference(fragment);
			}
		}

		private Fragment3D InsertFragment(string path)
		{
			var fragment = new Fragment3D(path, _document) { IncludeInNewBom = IncludeInBom.Yes };
			_buildingElementsGroupHandler.Fragments.Add(fragment);

			return fragment;
		}

		/// <summary>
		/// The last BevelElementsChanger argument is true for the pinion and false for the wheel.
		/// Each side is edited only if its path exists, which CopyPrototypes or GetPaths decides.
		/// </summary>
		private void EditFragments(BevelPrototypePath paths, BevelGearData gearData)
		{
			var outParams = gearData.BevelOutParameters;
			var teethNumberPair = gearData.BevelStandardGeometricalParameters.TeethNumber;
			if (paths.Pinion != null)
			{
				var changer = new BevelElementsChanger(paths.Pinion, outParams.Pinion, teethNumberPair.Pinion, _bevelGear, true);
				changer.Edit();
			}
			if (paths.Wheel != null)
			{
				var changer = new BevelElementsChanger(paths.Wheel, outParams.Wheel, teethNumberPair.Wheel, _bevelGear, false);
				changer.Edit();
			}
		}

		/// <summary>
		/// Edits only the pinion file of an existing pair, without opening a change block in the
		/// assembly.
		/// </summary>
		internal void EditPinionFragment(BevelGearData gearData, ExternalOperation operation)
		{
			var paths = GetPaths(operation);
			if (paths?.Pinion == null)
				return;

			var outParameters = gearData.BevelOutParameters;
			var teethNumberPair = gearData.BevelStandardGeometricalParameters.TeethNumber;

			var changer = new BevelElementsChanger(paths.Pinion, outParameters.Pinion, teethNumberPair.Pinion, _bevelGear, true);
			changer.Edit();
		}

		/// <summary>
		/// Wheel counterpart of EditPinionFragment.
		/// </summary>
		internal void EditWheelFragment(BevelGearData gearData, ExternalOperation operation)
		{
			var paths = GetPaths(operation);
			if (paths == null || paths.Wheel == null)
				return;

			var outParameters = gearData.BevelOutParameters;
			var teethNumberPair = gearData.BevelStandardGeometricalParameters.TeethNumber;

			var changer = new BevelElementsChanger(paths.Wheel, outParameters.Wheel, teethNumberPair.Wheel, _bevelGear, false);
			changer.Edit();
		}

		/// <summary>
		/// Any exception from the calculation becomes null, which makes CreateGearing and
		/// EditGearing return before changing anything.
		/// </summary>
		public BevelGearData GetItems()
		{
			try
			{
				var calculated = new CalculatedBevelGearData(_bevelGear, _document);
				calculated.Recalculate(BevelCalcOptions.None, SkipBeforeCalculation);

				return calculated.ComputedBevelData.BevelGearData;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Runs only the pre-calculation step, and any exception it throws is ignored.
		/// </summary>
		public void DoBeforeCalculation()
		{
			try
			{
				new CalculatedBevelGearData(_bevelGear, _document).OnBeforeCalculation();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Both copies both prototypes, Pinion only the pinion, and Gear only the wheel; the other
		/// side's path stays null. Each copy gets a new numbered file name under the document's
		/// FilePath.
		/// </summary>
		private BevelPrototypePath CopyPrototypes()
		{
			var result = new BevelPrototypePath();
			var targetFolder = _document.FilePath;

			var buildType = _bevelGear.Parameters.GeometryCalcInput.BuildType3D;
			if (buildType == BuildType3D.Both || buildType == BuildType3D.Pinion)
			{
				var pinionPrototypePath = FileCopyUtils.Copy(targetFolder,
					Constants.PinionPrototypeFilePrefix,
					PrototypesSourcePaths.Bevel.Pinion);
				result.Pinion = new PrototypePath(pinionPrototypePath);
			}

			if (buildType == BuildType3D.Both || buildType == BuildType3D.Gear)
			{
				var wheelPrototypePath = FileCopyUtils.Copy(targetFolder,
					Constants.WheelPrototypeFilePrefix,
					PrototypesSourcePaths.Bevel.Gear);
				result.Wheel = new PrototypePath(wheelPrototypePath);
			}

			return result;

		}

		/// <summary>
		/// Selects which pitch cone LCS of the fragment FixFragment matches to the binding LCS.
		/// </summary>
		private enum BindingLcsType
		{
			Apex,
			Base,
		}
	}
}
