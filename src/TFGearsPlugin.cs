/*
 * Plugs the gears features into the host application. It registers ribbon, toolbar, menu and
 * object commands, attaches itself to documents, and dispatches command ids to the classes that
 * create gear pairs, planetary mechanisms, pinion chains and product structure tables. A custom
 * license gates both running and enabling commands. It also creates the plugin's proxy objects by
 * type id and tells the host which referenced objects must be deleted together with a gearing
 * operation. It keeps a static current instance plus internal helpers that track the running
 * command and build an object context menu.
 */
using System;
using System.IO;
using System.Linq;
using SelroLia.Command;
using SelroLia.Gears.Plugin.ProxyObjects;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;
using Commands = SelroLia.Gears.Plugin.Commands;

namespace SelroLia.Gears.Plugin
{
    public class TFGearsPlugin : SelroLia.Plugin
    {
        /// <summary>
        /// The same license id is passed to InitializeCustomLicense and to every status check.
        /// </summary>
        private const int LicenceID = 16;

        /// <summary>
        /// Ids 0 and 1 are registered as automenu commands in OnInitialize, and 10 and 11 as object
        /// commands in OnCreateTools; the Commands enum values are registered separately.
        /// </summary>
        private const int RefreshAnimationCommandId = 0;
        private const int PreviewGearingCommandId = 1;
        private const int RefreshGearingObjectCommandId = 10;
        private const int ConvertToGearingObjectCommandId = 11;

        /// <summary>
        /// Evaluated on every access rather than cached, so each command and each UI update asks
        /// the host afresh.
        /// </summary>
        private static bool IsLicenseValid => Application.GetCustomLicenseStatus(LicenceID);

        private readonly Guid ribbonServiceGuid = new Guid("c5ed7f66-53e0-4847-bc6b-9d457f0014eb");

        /// <summary>
        /// AssemblyResolver is initialized first, before any other plugin member runs.
        /// CurrentInstance is replaced by each newly constructed instance.
        /// </summary>
        public TFGearsPlugin(Factory factory) : base(factory)
        {
            AssemblyResolver.Initialize();
            CurrentInstance = this;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The license is initialized before any command is registered; IsLicenseValid reads
            // its status later.
            Application.InitializeCustomLicense(LicenceID);

            // Automenu icons are embedded .ico resources loaded by name through LoadIconResource.
            RegisterAutomenuCommand(RefreshAnimationCommandId, Resources.IDS_RefreshAnimationWindow, LoadIconResource("document_refresh"));
            RegisterAutomenuCommand(PreviewGearingCommandId, Resources.IDS_PreviewGearing, LoadIconResource("preview"));
        }

        protected override void OnCreateTools()
        {
            base.OnCreateTools();

            // Registers each Commands value with its caption and ribbon icon, given in both icon
            // positions; these ids are the ones OnCommand switches on.
            RegisterCommand((int)Commands.ShowProperties, Resources.IDS_CreateGearingСommandTitle, Resources.IDI_RibbonGearing, Resources.IDI_RibbonGearing);
            RegisterCommand((int)Commands.Refresh, Resources.IDS_RefreshGearPairs, Resources.IDI_RibbonRefresh, Resources.IDI_RibbonRefresh);
            RegisterCommand((int)Commands.ShowSettings, Resources.IDS_ShowSettingsCommandTitle, Resources.IDI_RibbonSettings, Resources.IDI_RibbonSettings);
            RegisterCommand((int)Commands.CreateSingleRowMechanism, Resources.IDS_CreateSingleRowMechanismCommandTitle, Resources.IDI_RibbonSingleRowPlanetary, Resources.IDI_RibbonSingleRowPlanetary);
            RegisterCommand((int)Commands.CreateThreePinionChainMechanism, Resources.IDS_CreateThreePinionChainCommandTitle, Resources.IDI_RibbonChain, Resources.IDI_RibbonChain);
            RegisterCommand((int)Commands.CreatePinionExternal, Resources.IDS_CreatePinionExternalCommand, Resources.IDI_RibbonPinion, Resources.IDI_RibbonPinion);
            RegisterCommand((int)Commands.CreatePinionInternal, Resources.IDS_CreatePinionInternalCommand, Resources.IDI_RibbonInternalGear, Resources.IDI_RibbonInternalGear);
            RegisterCommand((int)Commands.CreatePsTable, Resources.IDS_CreateProductStructureCommandTitle, Resources.IDI_RibbonProductStructure, Resources.IDI_RibbonProductStructure);
            RegisterCommand((int)Commands.CreatePsReport, Resources.IDS_CreatePsReportCommandTitle, Resources.IDI_RibbonCreateTable, Resources.IDI_RibbonCreateTable);

            // Both object commands reuse the refresh icon.
            RegisterObjectCommand(RefreshGearingObjectCommandId, Resources.IDS_RefreshGearingAction, Resources.IDI_RibbonRefresh, Resources.IDI_RibbonRefresh);
            RegisterObjectCommand(ConvertToGearingObjectCommandId, Resources.IDS_ConvertToGearing, Resources.IDI_RibbonRefresh, Resources.IDI_RibbonRefresh);
            
            RegisterObjectTypeIcon(0, LoadIconResource("Gears"));

            // Builds a popup with the same commands and captions as the ribbon, under the spur
            // group name, and places it as a submenu under the tab name.
            var menu = new Menu();
            menu.CreatePopup();
            var popup = menu.AppendSubMenu(Resources.IDS_GroupName_Spur);
            popup.Append((int)Commands.ShowProperties, Resources.IDS_CreateGearingСommandTitle, this);
            popup.Append((int)Commands.Refresh, Resources.IDS_RefreshGearPairs, this);
            popup.Append((int)Commands.ShowSettings, Resources.IDS_ShowSettingsCommandTitle, this);
            popup.Append((int)Commands.CreateSingleRowMechanism, Resources.IDS_CreateSingleRowMechanismCommandTitle, this);
            popup.Append((int)Commands.CreateThreePinionChainMechanism, Resources.IDS_CreateThreePinionChainCommandTitle, this);
            popup.Append((int)Commands.CreatePinionInternal, Resources.IDS_CreatePinionInternalCommand, this);
            popup.Append((int)Commands.CreatePinionExternal, Resources.IDS_CreatePinionExternalCommand, this);
            popup.Append((int)Commands.CreatePsTable, Resources.IDS_CreateProductStructureCommandTitle, this);
            popup.Append((int)Commands.CreatePsReport, Resources.IDS_CreatePsReportCommandTitle, this);

            CreateSubMenu(menu, Resources.IDS_TabName, 6);
            
            // The ribbon and toolbar are built after all RegisterCommand calls, from the same
            // command ids.
            CreateRibbonAndToolbar();

            // The open and new-document handlers attach documents that come later; a document
            // already active at this point is attached here.
            if(Application.ActiveDocument != null)
                Application.ActiveDocument.AttachPlugin(this);
        }

        private void CreateRibbonAndToolbar()
        {
            // Takes every Commands value except End as an int, so a new enum member appears on
            // both the toolbar and the main bar panel without further changes.
            var commands = ((Commands[])Enum.GetValues(typeof(Commands))).Where(c => c != Commands.End).Select(c => (int)c).ToArray();

            CreateToolbar(Resources.IDS_TabName, commands);
            CreateMainBarPanel(Resources.IDS_TabName, commands, ID, true);
            
            // Loads the translation resource file and the saved ribbon tab layout from the
            // application directory.
            Application.AddResourceFile(Utils.GetApplicationDirectoryPath(""), "gears-translations");
            
            RibbonBar.LoadTabsFromFile(Utils.GetApplicationDirectoryPath("gears-state.xml"));
        }

        internal static System.Drawing.Icon LoadIconResource(string name)
        {
            // Builds the manifest resource name from a fixed prefix. For example, "preview"
            // becomes "SelroLia.Gears.Plugin.Resources.preview.ico", so the icon must be embedded
            // under exactly that name.
            return new System.Drawing.Icon(typeof(TFGearsPlugin).Assembly.GetManifestResourceStream($"SelroLia.Gears.Plugin.Resources.{name}.ico"));
        }

        internal static Stream GetResourceStream(string fileNameWithExtension)
        {
            // Unlike LoadIconResource, the caller supplies the extension and gets the raw stream.
            // The stream is null when no resource has that name, and the caller owns it.
            return typeof(TFGearsPlugin).Assembly.GetManifestResourceStream($"SelroLia.Gears.Plugin.Resources.{fileNameWithExtension}");
        }
        
        protected override void DocumentOpenEventHandler(DocumentEventArgs args)
        {
            args.Document.AttachPlugin(this);
        }

        protected override void NewDocumentCreatedEventHandler(DocumentEventArgs args)
        {
            args.Document.AttachPlugin(this);
        }

        protected override void OnCommand(Document document, int cmdId)
        {
            // Without a valid license every command returns silently with no message, including
            // ids that would otherwise reach the base class.
            if (!IsLicenseValid) return;
            
            switch ((Commands)cmdId)
            {
                case Commands.ShowProperties:
                    // Creation and table commands run only after the document has a file path and
                    // all three prototype files exist; Refresh and ShowSettings skip these checks.
                    if (CanShowCommand(document))
                    {
                        new CreateGearCommand(this, document).Run(document.ActiveView);
                    }
                    break;
                case Commands.Refresh:
                    var refresher = new GearingsRefresher(this, document);
                    refresher.RefreshAll();
                    break;
                case Commands.ShowSettings:
                    // Settings open only if the default settings file exists; otherwise an error
                    // is shown and nothing else happens.
                    if (!File.Exists(Settings.GetDefaultSettingsPath()))
                    {
                        AlertUtils.ShowError(Resources.IDS_SettingsNotFound);
                    }
                    else
                    {
                        SettingsHandler.ShowSettings();
                    }
                    break;
                case Commands.CreateSingleRowMechanism:
                    if (CanShowCommand(document))
                    {
                        new CreateSingleRowMechanismCommand(this, document).Run(document.ActiveView);
                    }
                    break;
                case Commands.CreateThreePinionChainMechanism:
                    if (CanShowCommand(document))
                    {
                        new CreateThreePinionChainCommand(this, document).Run(document.ActiveView);
                    }
                    break;
                case Commands.CreatePinionInternal:
                    if (CanShowCommand(document))
                    {
                        new CreateInternalPinionCommand(this, document).Run(document.ActiveView);
                    }

                    break;
                case Commands.CreatePinionExternal:
                    if (CanShowCommand(document))
                    {
                        new CreateExternalPinionCommand(this, document).Run(document.ActiveView);
                    }
                    break;
                case Commands.CreatePsTable:
                    if (CanShowCommand(document))
                    {
                        var cat = new ProductStructureGenerator(this, document);
                        cat.Generate();
                    }
                    break;
                case Commands.CreatePsReport:
                    if (CanShowCommand(document))
                    {
                        var reportGenerator = new PsReportGenerator(this, document);
                        reportGenerator.GenerateReport();
                    }
                    break;
                default:
                    // Any id not matched above goes to the base implementation.
                    base.OnCommand(document, cmdId);
                    break;
            }
        }

        private bool CanShowCommand(Document document)
        {
            // Short-circuits, so prototypes are checked only once the document has a file path.
            return PromptFileSave(document) && CheckPrototypesExist();
        }

        private bool PromptFileSave(Document document)
        {
            // An unsaved document triggers a save first. If it still has no path afterwards, the
            // user is told to save and the command stops.
            if (string.IsNullOrEmpty(document.FilePath)) document.Save();
            if (string.IsNullOrEmpty(document.FilePath))
            {
                AlertUtils.ShowInfo(Resources.IDS_SaveFileMsg);
                return false;
            }

            return true;
        }

        private bool CheckPrototypesExist()
        {
            // The && chain stops at the first missing prototype, so only one missing file is
            // reported per attempt.
            return PrototypeExists(Constants.PinionSourceFilename) &&
                   PrototypeExists(Constants.GearSourceFilename) &&
                   PrototypeExists(Constants.GearInternalSourceFilename);
        }

        private bool PrototypeExists(string prototypeName)
        {
            // Resolves the prototype name to a full path through a FragmentPaths created with
            // null; the error message shows that path.
            var resolver = new FragmentPaths(null);
            var fullPath = resolver.ResolvePath(prototypeName);
            if (!File.Exists(fullPath))
            {
                AlertUtils.ShowError(Resources.IDS_PrototypeNotFound + " " + fullPath);
                return false;
            }
            return true;
        }

        protected override void OnUpdateCommand(CommandUI cmdUI)
        {
            if (cmdUI != null)
            {
                // Every command handled here is enabled only when there is a document and the
                // license is valid; a null cmdUI is ignored.
                var isEnable = cmdUI.Document != null && IsLicenseValid;
                cmdUI.Enable(isEnable);
            }
        }

        protected override ProxyObject CreateObject(Document Document, IntPtr OwnerHandle, int TypeID)
        {
            // Type ids 1, 2 and 3 create a gear pair, a single-row planetary gear and a
            // three-pinion chain; any other id returns null.
            switch (TypeID)
            {
                case 1:
                    return new GearPair(OwnerHandle);

                case 2:
                    return new SingleRowPlanetaryGear(OwnerHandle);

                case 3:
                    return new ThreePinionChain(OwnerHandle);
            }

            return null;
        }

        protected override void DeletingObjectParentsEventHandler(DeletingObjectParentsEventArgs args)
        {
            base.DeletingObjectParentsEventHandler(args);

            // Only external operations whose PluginGuid equals this plugin's ID are handled;
            // anything else keeps the base behavior alone.
            var operation = args.Object as ExternalOperation;
            if (operation == null || operation.PluginGuid != ID) return;

            // Adds each object the operation references as a parent to delete with it, skipping
            // gear and pair references whose value is null. A chain adds its two gear pair
            // objects, not their gears.
            switch (operation.ConstObject)
            {
                case GearPair gearPair:
                    var gear = gearPair.Gear.Value;
                    if (gear != null)
                    {
                        args.AddParent(gear);
                    }

                    var pinion = gearPair.Pinion.Value;
                    if (pinion != null)
                    {
                        args.AddParent(pinion);
                    }
                    break;

                case SingleRowPlanetaryGear singleRowPlanetaryGear:
                    var sun = singleRowPlanetaryGear.SunGear.Value;
                    if (sun != null)
                    {
                        args.AddParent(sun);
                    }

                    var crown = singleRowPlanetaryGear.CrownGear.Value;
                    if (crown != null)
                    {
                        args.AddParent(crown);
                    }

                    foreach (var satellite in singleRowPlanetaryGear.Satellites)
                    {
                        args.AddParent(satellite);
                    }

                    break;
                case ThreePinionChain threePinionChain:
                    var firstGearPair = threePinionChain.FirstPair.Value;
                    if (firstGearPair != null)
                    {
                        args.AddParent(firstGearPair);
                    }

                    var secondGearPair = threePinionChain.SecondPair.Value;
                    if (secondGearPair != null)
                    {
                        args.AddParent(secondGearPair);
                    }

                    break;
            }
        }

        protected override void ProductStructureUpdatingEventHandler(ProductStructureUpdatingEventArgs args)
        {
            // A new generator is created for each event and updates the structure from the event
            // arguments.
            var structure = new ProductStructureGenerator(this, args.Document);
            structure.UpdateStructure(args);
        }

        /// <summary>
        /// Последний созданный экземпляр приложения (к нему обращаются объекты и команды поздних версий).
        /// </summary>
        internal static TFGearsPlugin CurrentInstance { get; private set; }

        /// <summary>
        /// Русская версия: язык интерфейса русский.
        /// </summary>
        internal bool IsRussianVersion => System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru";

        /// <summary>
        /// Редактировать передачи можно только при действующей лицензии.
        /// </summary>
        internal bool CanEditGears => IsLicenseValid;

        /// <summary>
        /// Запущенная команда (между входом в команду и выходом из неё).
        /// </summary>
        internal SelroLia.Gears.Plugin.Commands? ActiveCommand { get; private set; }

        /// <summary>
        /// ActiveCommand holds the last entered command until OnCommandExit sets it back to null;
        /// entering another command first simply replaces the value.
        /// </summary>
        internal void OnCommandEnter(SelroLia.Gears.Plugin.Commands command) => ActiveCommand = command;

        internal void OnCommandExit() => ActiveCommand = null;

        /// <summary>
        /// Заголовок команды (тот же, под которым она зарегистрирована).
        /// </summary>
        internal string GetCommandPrompt(SelroLia.Gears.Plugin.Commands command)
        {
            // Returns the same resource caption the command is registered with in OnCreateTools; a
            // value with no case here, such as End, gives an empty string.
            switch (command)
            {
                case SelroLia.Gears.Plugin.Commands.ShowProperties: return Resources.IDS_CreateGearingСommandTitle;
                case SelroLia.Gears.Plugin.Commands.Refresh: return Resources.IDS_RefreshGearPairs;
                case SelroLia.Gears.Plugin.Commands.ShowSettings: return Resources.IDS_ShowSettingsCommandTitle;
                case SelroLia.Gears.Plugin.Commands.CreateSingleRowMechanism: return Resources.IDS_CreateSingleRowMechanismCommandTitle;
                case SelroLia.Gears.Plugin.Commands.CreateThreePinionChainMechanism: return Resources.IDS_CreateThreePinionChainCommandTitle;
                case SelroLia.Gears.Plugin.Commands.CreatePinionInternal: return Resources.IDS_CreatePinionInternalCommand;
                case SelroLia.Gears.Plugin.Commands.CreatePinionExternal: return Resources.IDS_CreatePinionExternalCommand;
                case SelroLia.Gears.Plugin.Commands.CreatePsTable: return Resources.IDS_CreateProductStructureCommandTitle;
                case SelroLia.Gears.Plugin.Commands.CreatePsReport: return Resources.IDS_CreatePsReportCommandTitle;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Пункты контекстного меню объекта: пересчёт и «не перестраивать передачу при отмене» (отмечен, если включён).
        /// </summary>
        internal void SetupObjectContextMenu(Menu menu, bool isGeometryFrozen)
        {
            // The leading & makes the menu use the caption's first character as the keyboard
            // access key.
            menu.Append((int)SelroLia.Gears.Plugin.ObjectCommands.ForceRefresh, "&" + Resources.IDS_RefreshGearingAction, this);
            // A check mark and a space are put before the caption when geometry is frozen, so the
            // state shows in the item text itself.
            menu.Append((int)SelroLia.Gears.Plugin.ObjectCommands.FreezeGeometry, (isGeometryFrozen ? "\u2713 " : "") + Resources.IDS_ContextMenu_FreezeGearingUndo, this);
        }
    }
}
