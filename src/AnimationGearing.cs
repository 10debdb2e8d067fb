/*
 * Builds and maintains a hidden 2D animation model of a gear pair. Prototype fragments are first
 * copied into the temp folder. Each fragment then has its first swept 3D operation removed and its
 * 2D elements set for either the pinion or the gear. Next, a new document receives the assembly,
 * and its external operation is created from the calculated gear data. NewInstance and
 * RecreateDocument both work on a copy of the caller's pair made with Assign. ShowIntersection and
 * UpdateGearingPosition pass this document on to CreateGearingCmd.
 */
using System;
using System.IO;
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Gears.Plugin.Properties;
using Document = SelroLia.Model.Document;
using ExternalOperation = SelroLia.Model.Model3D.ExternalOperation;

namespace SelroLia.Gears.Plugin
{
    internal class AnimationGearing : BaseConstruction
    {
        public MaterialLoader MaterialLoader { get; private set; }
        public CalculatedGearData CalculatedGearData { get; private set; }

        private AnimationGearing(GearPair pair, FragmentPaths fragmentPaths, SelroLia.Plugin owner)
        {
            Initialize(pair, fragmentPaths, owner);
        }

        /// <summary>
        /// The order is needed. The fragment documents are set up before ChangeGears runs and
        /// before the assembly is created. CalculatedGearData needs the MaterialLoader, which in
        /// turn needs the newly created Document.
        /// </summary>
        private void Initialize(GearPair pair, FragmentPaths fragmentPaths, SelroLia.Plugin owner)
        {
            GearPair = pair;
            _fragmentPaths = fragmentPaths;
            _pinion = new GearDocument(fragmentPaths.Pinion, new[] { new Animation2DElementsChanger(pair, ToothType.Pinion) });
            Delete3DOperations(fragmentPaths.Pinion);

            _gear = new GearDocument(fragmentPaths.Gear, new[] { new Animation2DElementsChanger(pair, ToothType.Gear) });
            Delete3DOperations(fragmentPaths.Gear);

            Document = Application.NewDocument(false, false);
            MaterialLoader = new MaterialLoader(Document);
            CalculatedGearData = new CalculatedGearData(GearPair, MaterialLoader);

            _assemblyChanger = new AnimationAssemblyChanger(Document, GearPair, _fragmentPaths, GearingModelTypes.Model2D);
            GearData gearData = CalculatedGearData.GearData;
            ChangeGears(gearData);

            _assembly = new AssemblyDocument(Document, owner, pair, _assemblyChanger);
            _operation = _assembly.Create(gearData);
        }

        /// <summary>
        /// Opens the fragment only if its file exists, and deletes only the first swept operation
        /// found. It then regenerates and saves the file. On any exception the change block is
        /// cancelled, so the file is not saved. The document is closed in either case.
        /// </summary>
        private void Delete3DOperations(string fragmentPath)
        {
            if (File.Exists(fragmentPath))
            {
                Document doc = Application.OpenDocument(fragmentPath, false);
                if (doc != null)
                {
                    try
                    {
                        doc.BeginChanges("");
                        Swept swept = Document3D.GetSwepts(doc).FirstOrDefault();
                        if (swept != null)
                        {
                            doc.DeleteObjects(new ObjectArray(swept), new DeleteOptions(true));
                        }
                        doc.EndChanges(new EndChangesOptions { Regenerate = true });
                        doc.Save();
                    }
                    catch (Exception)
                    {
                        doc.CancelChanges();
                    }
                    doc.Close();
                }
            }
        }

        internal static AnimationGearing NewInstance(SelroLia.Plugin owner, GearPair gearPair)
        {
            var temp = Path.GetTempPath();
            var fragmentPaths = new FragmentPaths(temp);

            GearPair pair = new GearPair();
            pair.Assign(gearPair);
            // If CopyPrototypes fails, an error box is shown and null is returned, so callers must
            // check the result.
            if (fragmentPaths.CopyPrototypes(pair.Parameters.Type, BuildType3D.PinionAndGear))
            {
                return new AnimationGearing(pair, fragmentPaths, owner);
            }
            AlertUtils.ShowError(Resources.IDS_FileCopyErrorMessage);
            return null;
        }

        internal void RecreateDocument(GearPair gearPair, SelroLia.Plugin owner) //-V3147
        {
            var pair = new GearPair();
            pair.Assign(gearPair);
            if (_fragmentPaths.CopyPrototypes(pair.Parameters.Type, BuildType3D.PinionAndGear))
            {
                // The old document is closed before Initialize replaces Document with a new one.
                // If copying fails, the current document and state are kept.
                Document.Close();
                Initialize(pair, _fragmentPaths, owner);
            }
            else
            {
                AlertUtils.ShowError(Resources.IDS_FileCopyErrorMessage);
            }
        }

        internal void ShowIntersection(GearData calculatedGearData, GearingIntersection intersection)
        {
            CreateGearingCmd.ShowIntersection(calculatedGearData, intersection, Document, GearPair);
        }

        internal void UpdateGearingPosition(GearData gearData, GearingInfo gearingInfo)
        {
            // Uses the gear ratio of the second entry in GearModelDatas, so that list must hold at
            // least two entries.
            CreateGearingCmd.RotateFragments(gearData.GearModelDatas[1].gearData2D.GearRatio, gearingInfo, Document, GearPair);
        }

        public override bool CanBuildPinion()
        {
            return true;
        }

        public override bool CanBuildGear()
        {
            return true;
        }
    }
}
