/*
 * Rebuilds the pinion and gear fragment files and the assembly operation that joins them, based on
 * the gear pair's parameters. BaseConstruction holds the shared state: the document, the fragment
 * paths, one GearDocument per part and the AssemblyDocument. GearingConstruction's constructor
 * fills that state. GetGearData computes the input data, and ChangePinion and ChangeGear edit,
 * save and close each fragment the build type includes. Then either AssemblyDocument.Edit updates
 * an existing operation or CreateAssembly builds a new one. CreateNewGearing copies prototype
 * files first, while FromExistingOperation only regenerates the paths for a pair that already
 * exists.
 */
using System;
using System.IO;
using SelroLia;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Holds the state shared by the build steps. The fields and GearPair are set by the derived
    /// constructor, and the methods here assume they are already filled.
    /// </summary>
    internal class BaseConstruction
    {
        public SelroLia.Model.Document Document { get; protected set; }
        protected FragmentPaths _fragmentPaths;
        protected ExternalOperation _operation;
        protected GearDocument _pinion;
        protected GearDocument _gear;
        protected AssemblyDocument _assembly;
        protected AssemblyChanger _assemblyChanger;

        public GearPair GearPair { get; protected set; }

        /// <summary>
        /// Перестроение шестерни.
        /// </summary>
        public bool ChangePinion(GearData gearData)
        {
            // When the build type leaves out the pinion, nothing is edited and true is returned,
            // so ChangeGears still goes on to the gear.
            if (this.CanBuildPinion())
            {
                // A null document means the fragment edit failed. The error is shown and false is
                // returned, which stops ChangeGears before the gear.
                Document document = _pinion.Edit(gearData);
                if (document != null)
                {
                    // The fragment is saved before it is closed, so the edit persists in its file.
                    document.Save();
                    document.Close();

                    return true;
                }
                else
                {
                    AlertUtils.ShowError(Properties.Resources.IDS_FragmentEditErrorMessage);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Может ли построиться шестрня.
        /// </summary>
        public virtual bool CanBuildPinion()
        {
            // True for BuildType3D Pinion or PinionAndGear. With Gear alone, the pinion file is
            // left untouched.
            return (GearPair.Parameters.BuildType3D == BuildType3D.Pinion || GearPair.Parameters.BuildType3D == BuildType3D.PinionAndGear);
        }

        /// <summary>
        /// Перестроение колеса.
        /// </summary>
        public bool ChangeGear(GearData gearData)
        {
            if (this.CanBuildGear())
            {
                Document document = _gear.Edit(gearData);
                if (document != null)
                {
                    document.Save();
                    document.Close();

                    return true;
                }
            }
            // Unlike ChangePinion, false here covers both a skipped gear and a failed edit, and no
            // message is shown.
            return false;
        }

        /// <summary>
        /// Может ли построиться колесо.
        /// </summary>
        public virtual bool CanBuildGear()
        {
            return (GearPair.Parameters.BuildType3D == BuildType3D.Gear || GearPair.Parameters.BuildType3D == BuildType3D.PinionAndGear);
        }

        /// <summary>
        /// Перестроение шестерни и колеса.
        /// </summary>
        protected virtual void ChangeGears(GearData gearData)
        {
            // The gear is rebuilt only when the pinion step returns true, meaning the pinion was
            // either skipped or edited successfully.
            if (this.ChangePinion(gearData))
            {
                this.ChangeGear(gearData);
            }
        }

        /// <summary>
        /// Перестроение операции с фрагментами.
        /// </summary>
        public ExternalOperation CreateAssembly(GearData gearData, SelroLia.Plugin owner)
        {
            // The operation wraps the GearPair in the current document and is filled by
            // AssemblyChanger.Change below before being returned.
            ExternalOperation resultOperation = new ExternalOperation((ProxyOperation) GearPair, Document, owner);
            // The model type defaults to 3D only and switches to With2DModel when Has2DModel is
            // set. The constructor makes the same choice for its own changer.
            GearingModelTypes gearingModelType = GearingModelTypes.With3DModelOnly;
            if(GearPair.Parameters.Has2DModel)
            {
                gearingModelType = GearingModelTypes.With2DModel;
            }
            AssemblyChanger assemblyChanger = new AssemblyChanger(Document, GearPair, _fragmentPaths, gearingModelType);
            assemblyChanger.Change(gearData, resultOperation);

            return resultOperation;
        }

        /// <summary>
        /// Получить исходные данные для построения зубчатой передачи.
        /// </summary>
        public GearData GetGearData()
        {
            GearData gearData = CalculationVariants.GetItems(this.GearPair);

            // The data is accepted only when it holds exactly Constants.gearCount model entries. A
            // null list or any other count shows a warning and returns null.
            if (gearData.GearModelDatas != null && gearData.GearModelDatas.Count == Constants.gearCount)
            {
                return gearData;
            }

            AlertUtils.ShowWarning(Properties.Resources.IDS_CheckInputDataMsg);
            return null;
        }

        internal void EditAll()
        {
            // The three progress steps match the pinion, gear and assembly stages below.
            using (MainProgress mainProgress = new MainProgress(1, 3))
            {
                GearData gearData = GetGearData();
                // Null data from GetGearData, which has already warned the user, leaves every file
                // and the document unchanged.
                if (gearData != null)
                {
                    mainProgress.Step(Properties.Resources.IDS_PinionBuildMessage);
                    // The results of the two fragment edits are not checked, so the assembly edit
                    // runs even after a fragment edit returned false.
                    ChangePinion(gearData);
                    mainProgress.Step(Properties.Resources.IDS_GearBuildMessage);
                    ChangeGear(gearData);
                    mainProgress.Step(Properties.Resources.IDS_GearingBuildMessage);
                    // This call passes true, whereas EditDocument makes the same call with false.
                    _assembly.Edit(gearData, true);
                }
            }
        }

        /// <summary>
        /// Удаление фрагментов в папке модели.
        /// </summary>
        public void DeleteFragments()
        {
            // Only the fragment files of parts included in the build type are deleted. Any
            // exception thrown by File.Delete is caught and discarded.
            try
            {
                if (GearPair.Parameters.HasGear3DBuildType())
                {
                    File.Delete(_fragmentPaths.Gear);
                }
                if (GearPair.Parameters.HasPinion3DBuildType())
                {
                    File.Delete(_fragmentPaths.Pinion);
                }
            }
            catch (Exception) { }
        }
    }


    /// <summary>
    /// Adds the constructor and static entry points that set up BaseConstruction's state, either
    /// for a new gear pair or for an existing operation.
    /// </summary>
    internal class GearingConstruction : BaseConstruction
    {
        /// <summary>
        /// Конструктор для создания передачи.
        /// </summary>
        public GearingConstruction(SelroLia.Model.Document document, FragmentPaths fragmentPaths, GearPair gearPair, SelroLia.Plugin owner, ExternalOperation operation)
        {
            Document = document;
            GearPair = gearPair;
            _fragmentPaths = fragmentPaths;
            _operation = operation;
            // Each part gets its own 2D and 3D element changers, bound to the same GearPair and to
            // that part's ToothType, and paired with the part's fragment path.
            Elements2DChanger elements2DChanger = new Elements2DChanger(GearPair, SelroLia.Gears.Plugin.ToothType.Pinion);
            _pinion = new GearDocument(fragmentPaths.Pinion,
                elements2DChanger,
                new Elements3DChanger(GearPair, ToothType.Pinion)
                );
            Elements2DChanger elements2DChanger1 = new Elements2DChanger(GearPair, SelroLia.Gears.Plugin.ToothType.Gear);
            _gear = new GearDocument(fragmentPaths.Gear,
                elements2DChanger1,
                new Elements3DChanger(GearPair, ToothType.Gear)
                );
            GearingModelTypes gearingModelType = GearingModelTypes.With3DModelOnly;
            if(GearPair.Parameters.Has2DModel)
            {
                gearingModelType = GearingModelTypes.With2DModel;
            }
            // The AssemblyDocument receives this changer and the given operation, which is null
            // when the call comes from CreateNewGearing.
            _assemblyChanger = new AssemblyChanger(Document, GearPair, _fragmentPaths, gearingModelType);
            _assembly = new AssemblyDocument(document, owner, GearPair, _assemblyChanger, operation);
        }

        /// <summary>
        /// Создание новой передачи.
        /// </summary>
        internal static ExternalOperation CreateNewGearing(SelroLia.Model.Document document, GearPair gearPair, SelroLia.Plugin owner)
        {
            using (MainProgress mainProgress = new MainProgress(1, 3))
            {
                // The new pair copies the given pair's data and applies its references, and only
                // afterwards does the given pair revoke its own.
                GearPair newGearPair = new GearPair();
                newGearPair.Assign(gearPair);
                newGearPair.ApplyReferences(gearPair);
                gearPair.RevokeReferences();
                // Paths are derived from the document's file path. If the prototypes for this gear
                // type and build type cannot be copied, an error is shown and null is returned.
                FragmentPaths fragmentPaths = new FragmentPaths(document.FilePath);
                if (fragmentPaths.CopyPrototypes(newGearPair.Parameters.Type, newGearPair.Parameters.BuildType3D))
                {
                    // The data comes straight from CalculationVariants here, without the entry
                    // count check that GetGearData performs.
                    GearData gearData = CalculationVariants.GetItems(newGearPair);
                    GearingConstruction newGearing = new GearingConstruction(document, fragmentPaths, newGearPair, owner, null);
                    mainProgress.Step(Properties.Resources.IDS_PinionBuildMessage);
                    newGearing.ChangePinion(gearData);
                    mainProgress.Step(Properties.Resources.IDS_GearBuildMessage);
                    newGearing.ChangeGear(gearData);
                    mainProgress.Step(Properties.Resources.IDS_GearingBuildMessage);
                    // Only the assembly creation is wrapped in a change block on the document. The
                    // fragment edits before it work on their own files.
                    document.BeginChanges(Properties.Resources.IDS_CreateGearingPair);
                    ExternalOperation externalOperation = newGearing.CreateAssembly(gearData, owner);
                    document.EndChanges();
                    return externalOperation;
                }
                AlertUtils.ShowError(Properties.Resources.IDS_FileCopyErrorMessage);
                return null;
            }
        }

        /// <summary>
        /// Инициализация из существующей операции.
        /// </summary>
        internal static GearingConstruction FromExistingOperation(SelroLia.Model.Document document, GearPair gearPair, SelroLia.Plugin owner, ExternalOperation operation)
        {
            FragmentPaths fragmentPaths = new FragmentPaths(document.FilePath);

            // No prototypes are copied here. Generate derives the paths from the existing pair,
            // and a false result shows the copy error and returns null.
            if (fragmentPaths.Generate(gearPair))
            {
                return new GearingConstruction(document, fragmentPaths, gearPair, owner, operation);
            }
            
            AlertUtils.ShowError(SelroLia.Gears.Plugin.Properties.Resources.IDS_FileCopyErrorMessage);
            return null;
        }

        internal void EditFragments(GearData gearData)
        {
            // Rebuilds the fragment files only. EditDocument updates the assembly separately, so
            // the caller controls the order of the two steps.
            ChangeGears(gearData);
        }

        internal void EditDocument(GearData gearData)
        {
            _assembly.Edit(gearData, false);
        }
    }
}
