/*
 * Builds or updates the two fragments of a worm gear pair and the external operation that owns
 * them. Run checks that the prototypes exist and recalculates the gear data. EditFragments then
 * copies or reuses the fragment files and edits each one, and EditOperation inserts or regenerates
 * those fragments in the document, binds them to coordinate systems and applies the assembly
 * transform. Edit mode, meaning an existing external operation, changes several branches: fragment
 * paths come from existing links and are not copied, fragments are regenerated and not inserted,
 * and a failure is undone by rebuilding from the operation's stored pair and not by deleting
 * files. Recalculate must run before EditFragments, and EditFragments before EditOperation,
 * because each needs the fields the previous one set.
 */
using System;
using SelroLia.Command;
using SelroLia.Gears.Plugin;
using SelroLia.Gears.Plugin.Worm;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.ParametricSurface;
using SelroLia.Model.Model3D.Topology;
using SelroLia.Model.Model3D.TopologyIntegration;
using SelroLia.Model.Parametrics;
using SelroLia.Model.Technology.GeometricElements;

namespace SelroLia.Gears.Plugin.Worm
{
    class WormGearBuilder
    {
        /// <summary>
        /// Group name under which FixFragment applies the assembly transform to each fragment.
        /// </summary>
        private const string FragmentTransformGroupName = "WormTransformation";

        private readonly WormGearPair _wormGear;
        private readonly Document _document;
        private readonly BuildingElementsGroupHandler _buildingElementsGroupHandler;
        private readonly CalculatedWormGearData _calculatedData;

        /// <summary>
        /// Null when building a new pair. EditExternalOperation assigns it, after which InEditMode
        /// is true for every later call.
        /// </summary>
        private ExternalOperation _externalOperation = null;
        private ComputedWormData _results = null;
        /// <summary>
        /// Set by the last EditFragments call. EditOperation does nothing while it is null, and
        /// RestoreFragmentState deletes these files after a failed new build.
        /// </summary>
        private WormPrototypePath _createdPaths = null;

        /// <summary>
        /// Raised only while RestoreFragmentState rebuilds from old data, so that rebuild cannot
        /// add LoftError to the error codes.
        /// </summary>
        private bool _blockDiagnostics = false;
        private bool InEditMode => (_externalOperation != null);

        internal WormGearBuilder(WormGearPair wormGear, Document document, ExternalOperation externalOperation = null)
        {
            _wormGear = wormGear;
            _document = document;
            _externalOperation = externalOperation;

            _buildingElementsGroupHandler = new BuildingElementsGroupHandler(document);
            _calculatedData = new CalculatedWormGearData(_wormGear, _document);
        }

        private static bool CheckPrototypes()
        {
            return PrototypesSourcePaths.Worm.CheckAlertFragmentsExist();
        }

        internal void OnBeforeCalculation()
        {
            _calculatedData.OnBeforeCalculation();
        }

        internal void Recalculate()
        {
            _results = _calculatedData.Recalculate(WormCalculationOptions.Construction, true);
        }

        /// <summary>
        /// Returns false without touching the document if prototypes are missing, warnings block
        /// the build, no gear data was computed or a fragment edit failed. Only a fully successful
        /// fragment edit reaches the document changes.
        /// </summary>
        public bool Run()
        {
            if (!CheckPrototypes())
                return false;

            Recalculate();
            if (_wormGear.HasBlockingWarnings)
                return false;

            if (_results.WormGearData == null)
                return false;

            if (!EditFragments())
            {
                // State is rolled back only when the failure left blocking warnings.
                if (_wormGear.HasBlockingWarnings)
                    RestoreFragmentState();
                return false;
            }

            // All document edits form one change block. Merge is requested while an optimization
            // run is in progress.
            _document.BeginChanges(Properties.Resources.IDS_EditGearFragments);

            EditOperation();

            _document.EndChanges(new EndChangesOptions { Merge = _document.IsOptimizationRunning });

            return true;
        }

        private void RestoreFragmentState()
        {
            if (InEditMode)
            {
                // The current error codes are saved before the stored pair is copied back and the
                // data is recalculated, and they are restored afterwards, so the failed attempt's
                // codes are what remain.
                var oldErrorCodes = _wormGear.Input.ErrorCodes;
                var wormGear = _externalOperation.ConstObject as WormGearPair;
                _wormGear.DeepAssign(wormGear, true);
                // Diagnostics stay blocked for the whole rebuild, so EditFragments cannot add
                // LoftError while restoring.
                _blockDiagnostics = true;
                Recalculate();
                EditFragments();
                _blockDiagnostics = false;
                _wormGear.Input.ErrorCodes = oldErrorCodes;
            }
            else
            {
                // For a new build, the only state to undo is the prototype copies made by
                // GetPrototypePath; either side may be absent.
                if (_createdPaths == null)
                    return;
                SafeDeleteFile(_createdPaths.Worm?.Path);
                SafeDeleteFile(_createdPaths.Gear?.Path);
            }
        }

        /// <summary>
        /// Ignores null, empty or missing paths and swallows any exception from the delete, so
        /// cleanup never throws.
        /// </summary>
        private void SafeDeleteFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
                return;
            try
            {
                System.IO.File.Delete(path);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Needs both Recalculate and EditFragments to have produced results; otherwise it returns
        /// silently. Fragments are handled before the external operation is created, so in a new
        /// build InEditMode is still false while they are inserted.
        /// </summary>
        public void EditOperation()
        {
            if (_results == null)
                return;

            if (_createdPaths == null)
                return;

            var wormGearData = _results.WormGearData;

            EditFragmentsInDocument(_createdPaths, wormGearData);
            EditExternalOperation();

            _buildingElementsGroupHandler.MoveObjectsToFolder();
        }

        private void EditFragmentsInDocument(WormPrototypePath wormPrototypePath, WormGearData wormGearData)
        {
            // New build: each fragment that has a path is inserted and its reference stored on the
            // pair, so FixFragments can later reach it through the pair.
            if (!InEditMode)
            {
                if (wormPrototypePath.Worm != null)
                {
                    var wormFragment = InsertFragment(wormPrototypePath.Worm.Path);
                    _wormGear.WormFragment.SetReference(wormFragment);
                }
                if (wormPrototypePath.Gear != null)
                {
                    var gearFragment = InsertFragment(wormPrototypePath.Gear.Path);
                    _wormGear.WheelFragment.SetReference(gearFragment);
                }
            }
            else//InEditMode
            {
                // Edit mode: the existing fragments and then the operation itself are regenerated
                // so they pick up the edited files.
                var wormGear = _externalOperation.ConstObject as WormGearPair;
                if (wormGear != null)
                {
                    wormGear.WormFragment.Value?.Regenerate(true);
                    wormGear.WheelFragment.Value?.Regenerate(true);
                    _externalOperation.Regenerate(true);
                }
            }

            // Bindings must exist before FixFragments reads them from the pair.
            ConvertTopolBindingsToLcs();
            FixFragments(wormGearData);
            _document.FileLinks.RefreshNonActual();
        }

        private void EditExternalOperation()
        {
            // Creating the operation here switches the builder into edit mode for later calls. The
            // edited pair is then copied into the operation's volatile object.
            if (!InEditMode)
                _externalOperation = new ExternalOperation(_wormGear, _document, TFGearsPlugin.CurrentInstance);
            var wormGear = _externalOperation.VolatileObject as WormGearPair;
            wormGear?.DeepAssign(_wormGear, true);
        }

        /// <summary>
        /// Inserted fragments are kept out of new bills of materials and registered with the group
        /// handler, whose MoveObjectsToFolder later moves them.
        /// </summary>
        private Fragment3D InsertFragment(string path)
        {
            var fragment = new Fragment3D(path, _document) { IncludeInNewBom = IncludeInBom.No };
            _buildingElementsGroupHandler.Fragments.Add(fragment);
            return fragment;
        }

        /// <summary>
        /// Edits the worm fragment first; if it fails, the wheel is not edited. Only a wheel
        /// failure can set LoftError, and only when diagnostics are not blocked.
        /// </summary>
        public bool EditFragments()
        {
            if (_results == null)
                return false;

            var paths = GetPrototypePath();
            // Stored before any check, so a later failure can still delete these copies.
            _createdPaths = paths;

            var gearBuilderData = _results.WormGearData;
            if (gearBuilderData == null)
                return false;

            if (_wormGear.HasBlockingWarnings)
                return false;

            if (paths.Worm != null && !new WormGearingWormFragmentEditor(new WormFragmentEditorInput(paths.Worm, gearBuilderData, _wormGear.Input)).Edit())
                return false;

            if (paths.Gear != null)
            {
                var gearEditor = new WormGearingGearFragmentEditor(new WormFragmentEditorInput(paths.Gear, gearBuilderData, _wormGear.Input));
                if (!gearEditor.Edit())
                {
                    if (gearEditor.LoftError && !_blockDiagnostics)
                        _wormGear.Input.ErrorCodes |= WormErrorCode.LoftError;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// In edit mode the existing fragment file links are reused and nothing is copied.
        /// Otherwise prototypes are copied beside the document according to the build type: Both
        /// gives two paths, Worm or Wheel gives one and leaves the other null. If the operation's
        /// stored object is not a WormGearPair, the copy branch runs even in edit mode.
        /// </summary>
        private WormPrototypePath GetPrototypePath()
        {
            var wormPrototypePath = new WormPrototypePath();

            if (InEditMode)
            {
                var wormGear = _externalOperation.ConstObject as WormGearPair;
                if (wormGear != null)
                {
                    wormPrototypePath.Worm = wormGear.WormFragment.Value != null ? new PrototypePath(wormGear.WormFragment.Value.FileLink) : null;
                    wormPrototypePath.Gear = wormGear.WheelFragment.Value != null ? new PrototypePath(wormGear.WheelFragment.Value.FileLink) : null;
                    return wormPrototypePath;
                }
            }

            var path = _document.FilePath;

            WormBuildType wormBuildType = _wormGear.Input.GeometryInput.WormBuildType;

            if (wormBuildType == WormBuildType.Both ||
                wormBuildType == WormBuildType.Worm)
            {
                wormPrototypePath.Worm = new PrototypePath(Bevel.FileCopyUtils.Copy(
                    path,
                    Properties.Resources.IDS_Constants_PrototypePrefixWorm,
                    PrototypesSourcePaths.Worm.Pinion
                    ));
            }
            if (wormBuildType == WormBuildType.Both ||
                wormBuildType == WormBuildType.Wheel)
            {
                wormPrototypePath.Gear = new PrototypePath(Bevel.FileCopyUtils.Copy(
                    path,
                    Properties.Resources.IDS_Constants_PrototypePrefixWormWheel,
                    PrototypesSourcePaths.Worm.Gear
                    ));
            }

            return wormPrototypePath;
        }

        /// <summary>
        /// Turns the computed topological binding data into point-defined LCS objects. The worm
        /// uses the face normal as its X direction and the edge midpoint toward Y, and the wheel
        /// swaps these two roles. A side without topological geometry keeps its existing binding.
        /// </summary>
        private void ConvertTopolBindingsToLcs()
        {
            var bindingInfo = _results.BindingInfo;
            if (bindingInfo.Worm != null && bindingInfo.Worm.HasTopolGeometry)
            {
                var wormLCS = new PointsLCS(_document)
                {
                    PointToOrigin = bindingInfo.Worm.FaceCircleCenter,
                    PointToAxisY = bindingInfo.Worm.EdgeMiddlePoint,
                    DirectionToAxisX = bindingInfo.Worm.FaceNormal,
                };
                wormLCS.SwitchAroundZ();
                wormLCS.SwitchAroundZ();
                _wormGear.WormBinding.SetReference(wormLCS);
            }

            if (bindingInfo.Wheel != null && bindingInfo.Wheel.HasTopolGeometry)
            {
                var wheelLCS = new PointsLCS(_document)
                {
                    PointToOrigin = bindingInfo.Wheel.FaceCircleCenter,
                    PointToAxisX = bindingInfo.Wheel.EdgeMiddlePoint,
                    DirectionToAxisY = bindingInfo.Wheel.FaceNormal,
                };
                wheelLCS.SwitchAroundZ();
                wheelLCS.SwitchAroundZ();
                _wormGear.WheelBinding.SetReference(wheelLCS);
            }
        }

        /// <summary>
        /// Each fragment is fixed to its own binding LCS, or to the other side's if its own is
        /// missing; with only a worm binding, both fragments use it. Nothing happens without output
        /// parameters.
        /// </summary>
        private void FixFragments(WormGearData wormGearData)
        {
            var wormOutParameters = wormGearData.WormOutParameters;
            if (wormOutParameters == null)
                return;

            var wormBindingLCS = _wormGear.WormBinding.Value as LCS;
            var gearBindingLCS = _wormGear.WheelBinding.Value as LCS;
            FixFragment(_wormGear.WormFragment.Value, wormBindingLCS ?? gearBindingLCS, wormOutParameters.WormAssembly);
            FixFragment(_wormGear.WheelFragment.Value, gearBindingLCS ?? wormBindingLCS, wormOutParameters.WheelAssembly);
        }

        /// <summary>
        /// A missing fragment is skipped. Otherwise the fragment's default LCS is fixed to the
        /// binding, and then the computed assembly transform is applied on top.
        /// </summary>
        private void FixFragment(Fragment3D fragment3D, LCS bindingLcs, AssemblyPositioningParams transformation)
        {
            if (fragment3D == null)
                return;

            fragment3D.FixByFragmentLCS(fragment3D.GetDefaultLCS(), bindingLcs);

            new AssemblyPositioning().ChangeTransform(fragment3D, transformation, FragmentTransformGroupName);
        }
    }
}
