/*
 * Integration tests that run the plugin's commands without opening WPF windows. Each test creates
 * a gearing, chain, planetary mechanism or single gear in a new saved document, using the same
 * calculation, batch builder/editor and operation classes the commands use. The tests then check
 * teeth numbers, radii read back from fragment constructions, fragment and operation counts, and
 * the positions of fragments. xUnit creates a new class instance for each test, so every test
 * loads its own plugin in the field initializer and unloads it in Dispose. Tests that change
 * shared state (the settings file, the cached settings singleton, the static report event) restore
 * it in finally blocks so later tests see the original state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SelroLia;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;
using Xunit;

namespace SelroLia.Gears.Plugin.Tests
{
    /// <summary>
    /// Команды приложения за проверкой лицензии — обновление передач, преобразование в передачу, настройки,
    /// механизмы, одиночные колёса, структура изделия и отчёт. Окна WPF здесь не запускаются: тесты вызывают
    /// те классы, которые вызывают команды (расчёт, построение в документе, обработчик за окном).
    /// </summary>
    public class CommandsAndMechanismsTests : IDisposable
    {
        /// <summary>
        /// Runs once per test, because xUnit builds a new instance of the class for each [Fact];
        /// Dispose below releases it.
        /// </summary>
        private readonly TFGearsPlugin plugin = (TFGearsPlugin)Application.LoadPlugin(new Factory());

        public void Dispose()
        {
            // Pairs with LoadPlugin in the field initializer, so the next test's instance starts
            // from a newly loaded plugin rather than one already holding this test's documents.
            Application.UnloadPlugin(plugin);
        }

        /// <summary>
        /// Invokes a private instance method by name. The name must match exactly one non-public
        /// instance method: an overloaded name makes GetMethod throw, and an unknown name returns
        /// null, which fails at Invoke.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps whatever the target throws in TargetInvocationException;
                // unwrapping it makes a failing call report the plugin's own exception type and
                // message.
                throw e.InnerException;
            }
        }

        /// <summary>Радиус окружности вершин ("Top") или впадин ("Bottom") по построениям фрагмента.</summary>
        private static double Radius(Document fragment, string arc)
        {
            // Single throws unless exactly one construction has this display name, so a fragment
            // with a missing or duplicated arc construction fails here rather than giving a wrong
            // radius.
            double Value(string name) => ((LineConstruction)fragment.GetConstructions().Single(c => c.DisplayName == name)).Param.Value;
            // The radius is the distance from the fragment origin to the arc's second end point,
            // so it assumes the gear centre is at (0, 0). For example, a pinion with z = 20 and m
            // = 2 gives 22 for "Top".
            return Math.Sqrt(Math.Pow(Value(arc + "ArcX2"), 2) + Math.Pow(Value(arc + "ArcY2"), 2));
        }

        /// <summary>Положение центра фрагмента в плоскости передачи (сдвиги по X и Z).</summary>
        private static (double X, double Z) Position(Fragment3D fragment)
        {
            // Gathers every Move transformation from all base groups; rotations and other kinds
            // are ignored, so only translation counts toward the position.
            var moves = fragment.Transformations.GetBaseTransfGroups().SelectMany(g => g.Items)
                .Where(t => t.Kind == TransformationGroup.TransformationKind.Move).ToList();
            // Moves along the same axis are summed, so several shifts along X or Z add up to one
            // offset.
            return (moves.Where(t => t.Axis == TransformationCoordinate.X).Sum(t => t.Value),
                moves.Where(t => t.Axis == TransformationCoordinate.Z).Sum(t => t.Value));
        }

        /// <summary>
        /// The default for b is (0, 0), so a one-argument call gives the distance from the document
        /// centre.
        /// </summary>
        private static double Distance((double X, double Z) a, (double X, double Z) b = default)
        {
            return Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Z - b.Z, 2));
        }

        private static double TipRadius(Fragment3D fragment)
        {
            // Opens the fragment's own file and reads its tip circle, so the assertions check the
            // built geometry and not just the parameters.
            return Radius(Application.OpenDocument(fragment.FullFilePath, false), "Top");
        }

        /// <summary>
        /// Цепь из трёх колёс, как её строит CreateThreePinionChainCommand (BuildMechanism → CreatePairs): выбранный вариант
        /// расчёта → пары → объект цепи. Сам класс команды здесь не загружается: он держит BackgroundOperationHandler с окном WPF.
        /// </summary>
        private ExternalOperation BuildChain(Document document, int z1, int z2, int z3, double module)
        {
            // Chain parameters: two-teeth-number mode with a user-supplied module, and the three
            // teeth numbers z1, z2, z3.
            var chain = new ThreePinionChain();
            var p = chain.Parameters;
            p.ThreePinionChainType = ThreePinionChainTypeModel.TwoTeethNumber;
            p.UserModule = UserModuleInTwoTeethNumberModel.Using;
            p.InputModule = module;
            p.PinionTeethNumber = z1;
            p.FirstGearTeethNumber = z2;
            p.SecondGearTeethNumber = z3;
            // Как CreateThreePinionChainCommand: данные проходят через окно свойств (загрузка, затем BuildMechanism).
            var controls = new ThreePinionChainControls(StandardValuesLoader.Instance);
            // The load/save round trip through the controls is the one the command's window
            // performs, so any values the controls adjust are in place before the calculation
            // runs.
            controls.LoadData(chain);
            controls.SaveFromControls(chain);
            var calculation = new ThreePinionChainCalculation(StandardValuesLoader.Instance);
            // Single requires the calculation to return exactly one variant for these inputs; zero
            // or several variants fail the test here.
            var selection = calculation.CalculateParam(chain).Single();
            var pairs = new ThreePinionChainPairs();
            calculation.FillGearPairs(selection, pairs);
            var builder = new GearingBatchBuilder(document, plugin, Properties.Resources.IDS_CreateThreePinionChain);
            builder.AddPair(pairs.First, "first");
            builder.AddPair(pairs.Second, "second");
            // The code indexes the returned links in AddPair order: links[0] for "first" and
            // links[1] for "second".
            var links = builder.BuildPairs(false);
            // The chain operation wraps the selected variant; its VolatileObject is the copy that
            // is edited before EndChanges commits it.
            var operation = new ExternalOperation(selection, document, plugin);
            var built = (ThreePinionChain)operation.VolatileObject;
            // Values are copied first and references taken over second; only then are the pair
            // links set, and the source's references are revoked last.
            built.Assign(selection);
            built.ApplyReferences(selection);
            built.FirstPair.SetReference(links[0]);
            built.SecondPair.SetReference(links[1]);
            selection.RevokeReferences();
            // Ends the document changes, so ConstObject reflects the edited chain when callers
            // read it.
            document.EndChanges();
            return operation;
        }

        [Fact]
        public void RefreshRebuildsAGearingWhoseBoundVariableChangedAndAChainWithNewTeeth()
        {
            var document = CylindricalGearingTests.NewSavedDocument();
            // A document variable, later bound to the pinion's teeth number, so changing its
            // expression must propagate through the refresh.
            var z1 = new Variable(document, "z1", "20");
            var pair = CylindricalGearingTests.SpurPair(document, 20, 40, 2);
            pair.Parameters.PinionTeethNumber.Set(20, z1);
            var operation = GearingConstruction.CreateNewGearing(document, pair, plugin);

            // Changes the variable from 20 to 25 teeth; RefreshAll has to detect the binding and
            // rebuild the pair.
            z1.Expression = "25";
            new GearingsRefresher(plugin, document).RefreshAll();

            var refreshed = (GearPair)operation.ConstObject;
            Assert.Equal(25, refreshed.Parameters.PinionTeethNumber.Value);
            // Tip radius for z = 25, m = 2 and no shift: m (z + 2) / 2 = 2 · 27 / 2 = 27.
            Assert.Equal(2 * 27 / 2.0, TipRadius(refreshed.Pinion.Value), 6);

            // Цепь (в RefreshAll — RefreshChains → ThreePinionChainConstruction.RebuildMechanism): её класс держит
            // BackgroundOperationHandler с окном WPF, поэтому здесь — то, что идёт за окном: RecalcResultInput, ProcessPairs.
            var chainOperation = BuildChain(document, 20, 25, 35, 2);
            var source = new ThreePinionChain();
            // DeepAssign copies the stored chain into a separate object, so raising z3 below does
            // not touch the chain held by the operation before the editor runs.
            source.DeepAssign((ThreePinionChain)chainOperation.ConstObject);
            source.Parameters.SecondGearTeethNumber = 40;
            // Recalculates with the chain's current module and the new third teeth number.
            var result = ThreePinionChainCalculation.CalcResult(source.Parameters.Module, source);
            var pairs = result.GetConstPairs();
            new ThreePinionChainCalculation(StandardValuesLoader.Instance).FillGearPairs(result, pairs);
            var editor = new GearingBatchEditor(document, plugin, Properties.Resources.IDS_EditThreePinionChain);
            editor.AddPair(pairs.First, result.FirstPair.Value, "first");
            editor.AddPair(pairs.Second, result.SecondPair.Value, "second");
            // The callback updates the chain object inside the batch rebuild, so the chain and its
            // pairs change in the same step.
            editor.RebuildPairs(() =>
            {
                var chain = (ThreePinionChain)chainOperation.VolatileObject;
                chain.DeepAssign(result);
                chain.ApplyConstPairs(pairs);
            });

            var second = (GearPair)((ThreePinionChain)chainOperation.ConstObject).SecondPair.Value.ConstObject;
            Assert.Equal(40, second.Parameters.GearTeethNumber.Value);
            // Tip radius for z = 40, m = 2: 2 · 42 / 2 = 42.
            Assert.Equal(2 * 42 / 2.0, TipRadius(second.Gear.Value), 6);
            // The pair has two fragments and the chain has three (see the chain test), so 5 shows
            // the rebuilt fragments replaced the old ones instead of being added.
            Assert.Equal(5, document.GetObjects().OfType<Fragment3D>().Count()); // пара и цепь перестроены на месте
        }

        [Fact]
        public void ConvertToGearingTurnsASingleGearIntoAFullGearing()
        {
            var document = CylindricalGearingTests.NewSavedDocument();
            var pair = CylindricalGearingTests.SpurPair(document, 20, 40, 2);
            // Single-gear mode with an external gear only, so exactly one fragment is built.
            pair.Parameters.GearEditMode = GearEditMode.SingleGear;
            pair.Parameters.BuildType3D = BuildType3D.GearExternal;
            var operation = GearingConstruction.CreateNewGearing(document, pair, plugin);
            Assert.Single(document.GetObjects().OfType<Fragment3D>());
            // The convert command is offered only while the gearing is a single gear; it must be
            // gone after conversion.
            Assert.Contains(operation.GetContextMenu().Items, item => item.CommandId == (int)ObjectCommands.ConvertToGearing);

            try
            {
                // The command switches the edit mode and then opens the edit window; the window
                // throws TypeLoadException here, and the assertion below shows that the mode
                // change has already happened.
                operation.ExecuteCommand((int)ObjectCommands.ConvertToGearing, document.ActiveView);
            }
            catch (TypeLoadException)
            {
                // Окно свойств EditGearCommand (WPF) здесь не открывается.
            }
            Assert.Equal(GearEditMode.Full, ((GearPair)operation.ConstObject).Parameters.GearEditMode);
            Assert.DoesNotContain(operation.GetContextMenu().Items, item => item.CommandId == (int)ObjectCommands.ConvertToGearing);

            // В окне EditGearCommand выбраны оба колеса: колесо, которого ещё нет, строится из прототипа.
            var edited = new GearPair();
            // Same copy pattern as the edit command: the edited copy takes over the references
            // before they are revoked on the stored object.
            edited.Assign((GearPair)operation.ConstObject);
            edited.ApplyReferences((GearPair)operation.ConstObject);
            ((GearPair)operation.ConstObject).RevokeReferences();
            // Asks for both wheels, so the gear that does not exist yet has to be built.
            edited.Parameters.BuildType3D = BuildType3D.PinionAndGear;
            GearingConstruction.FromExistingOperation(document, edited, plugin, operation).EditAll();
            var built = (GearPair)operation.ConstObject;
            // The single fragment becomes two: the existing one plus the newly built wheel.
            Assert.Equal(2, document.GetObjects().OfType<Fragment3D>().Count());
            // The gear has z = 40 and m = 2, so its tip radius is 2 · 42 / 2 = 42.
            Assert.Equal(2 * 42 / 2.0, TipRadius(built.Gear.Value), 6);
        }

        [Fact]
        public void WrittenSettingsAreReadBackAndDriveTheDefaultsOfANewGearing()
        {
            // The real settings file is backed up as raw bytes so finally can restore it exactly.
            string path = Settings.GetDefaultSettingsPath();
            byte[] original = File.ReadAllBytes(path);
            // The private static cache behind Settings.Instance; setting it to null forces the
            // next access to rebuild the instance.
            var instance = typeof(Settings).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
            try
            {
                // Запись, как по OK окна настроек (SettingsHandler.ShowSettings → Apply).
                Settings.Instance.ModuleStandard = ModuleStandard.DIN780;
                Settings.Instance.GearingAnalysis = ControlStandard.DinIso21771;
                var vm = new Interface.SettingsVM(Settings.Instance.ProductStructure);
                vm.ProductStructureVM.ReportTableName = "Таблица передач";
                // Writes the view model and the current settings to the file, as the settings
                // window's OK does.
                SettingsHandler.Apply(vm, path);

                // Следующий сеанс читает файл заново.
                instance.SetValue(null, null);
                Assert.Equal("Таблица передач", Settings.Instance.ProductStructure.ReportTableName);
                // A new gearing takes its defaults from the reloaded settings, so the standards
                // written above must appear in it.
                var pair = new GearPairDocumentDefault(CylindricalGearingTests.NewSavedDocument()).Load();
                Assert.Equal(ModuleStandard.DIN780, pair.Parameters.ModuleStandard);
                Assert.Equal(ControlStandard.DinIso21771, pair.Parameters.OperatingCharacteristics.StandardizedControlParameters.ControlStandard);
            }
            finally
            {
                // Restoring the file and clearing the cache again means later tests read the
                // original settings, not DIN 780.
                File.WriteAllBytes(path, original);
                instance.SetValue(null, null);
            }
        }

        [Fact]
        public void SingleRowPlanetaryIsCalculatedForAssemblingTeethAndBuilt()
        {
            var planetary = new SingleRowPlanetaryGear();
            var p = planetary.Parameters;
            // Target centre distance 30, crown ratio 4, three satellites.
            p.CenterDistance = 30;
            p.CrownInternalGearTransmissionRatio = 4;
            p.SatelliteGearCount = 3;
            // Как CreateSingleRowMechanismCommand: данные проходят через окно свойств.
            var controls = new Mechanism.SinglePairMechanismControls(StandardValuesLoader.Instance);
            controls.LoadData(planetary);
            controls.SaveFromControls(planetary);

            // The first argument is the module used for the calculation.
            var selection = SingleRowPlanetaryGearCalculation.CalcResult(2, planetary);
            var result = selection.Parameters;
            // With m = 2: a = m (zs + zp) / 2 = 2 · 30 / 2 = 30, and u = zc / zs = 48 / 12 = 4.
            Assert.Equal(new[] { 12.0, 18.0, 48.0 }, new[] { result.SunPinionTeethNumber, result.SatellitGearTeethNumber, result.CrownInternalGearTeethNumber });
            // Coaxiality: 12 + 2 · 18 = 48.
            Assert.Equal(result.SunPinionTeethNumber + 2 * result.SatellitGearTeethNumber, result.CrownInternalGearTeethNumber);
            // Assembly condition: (12 + 48) / 3 = 20, a whole number.
            Assert.Equal(0, (result.SunPinionTeethNumber + result.CrownInternalGearTeethNumber) % result.SatelliteGearCount);

            // a = 31, u = 50/12: z = 12/19/50, (12 + 50)/3 не целое — не собирается; с двумя сателлитами собирается.
            p.CenterDistance = 31;
            p.CrownInternalGearTransmissionRatio = 50 / 12.0;
            // When no teeth set meets the conditions, CalcResult returns null instead of throwing.
            Assert.Null(SingleRowPlanetaryGearCalculation.CalcResult(2, planetary));
            p.SatelliteGearCount = 2;
            // With two satellites, (12 + 50) / 2 = 31 is whole, so the same inputs now give a
            // result.
            Assert.Equal(50, SingleRowPlanetaryGearCalculation.CalcResult(2, planetary).Parameters.CrownInternalGearTeethNumber);

            // Построение, как CreateSingleRowMechanismCommand.CreatePairs (класс команды держит BackgroundOperationHandler с окном WPF).
            var document = CylindricalGearingTests.NewSavedDocument();
            var pairs = new SingleRowGearPairs();
            // The pairs are filled from the first result (three satellites); the later changes to
            // p only affected the extra CalcResult calls.
            new SingleRowPlanetaryGearCalculation(StandardValuesLoader.Instance).FillGearPairs(selection, pairs);
            var builder = new GearingBatchBuilder(document, plugin, Properties.Resources.IDS_CreateSingleRowMechanism);
            builder.AddPair(pairs.Sun, "sun");
            builder.AddPair(pairs.Crown, "crown");
            foreach (var satellite in pairs.Satellites)
            {
                builder.AddPair(satellite, "satellite");
            }
            var links = builder.BuildPairs(false);
            // The mechanism operation starts from an empty planetary object, and the selected
            // result is copied into its volatile object below.
            var mechanism = new ExternalOperation(new SingleRowPlanetaryGear(), document, plugin).VolatileObject as SingleRowPlanetaryGear;
            mechanism.Assign(selection);
            mechanism.ApplyReferences(selection);
            mechanism.SunGear.SetReference(links[0]);
            mechanism.CrownGear.SetReference(links[1]);
            for (int i = 0; i < pairs.Satellites.Count; i++)
            {
                // Links 0 and 1 went to the sun and crown pairs, so satellite i takes link i + 2.
                mechanism.Satellites.SetReference(links[i + 2], i);
            }
            selection.RevokeReferences();
            document.EndChanges();

            // The sun pair gives two fragments, the crown pair one and each extra satellite pair
            // one, for a total of 5.
            Assert.Equal(5, document.GetObjects().OfType<Fragment3D>().Count());
            Assert.Equal(Type.Internal, ((GearPair)mechanism.CrownGear.Value.ConstObject).Parameters.Type);
            // The gear of the sun pair serves as the first satellite (it comes first in the list
            // below), so Satellites holds only the other two.
            Assert.Equal(2, mechanism.Satellites.Count());
            // Солнце и корона в центре, три сателлита на радиусе aw = 30 через 120°.
            Assert.Equal(0, Distance(Position(((GearPair)mechanism.SunGear.Value.ConstObject).Pinion.Value)));
            Assert.Equal(0, Distance(Position(((GearPair)mechanism.CrownGear.Value.ConstObject).Gear.Value)));
            // The satellite positions are the sun pair's gear plus the gears of the two extra
            // satellite pairs.
            var satellites = new[] { mechanism.SunGear.Value }.Concat(mechanism.Satellites)
                .Select(op => Position(((GearPair)op.ConstObject).Gear.Value)).ToList();
            Assert.All(satellites, position => Assert.Equal(30, Distance(position), 6));
            // Chord between neighbours 120° apart on radius 30: 2 · 30 · sin 60° ≈ 51.96.
            Assert.Equal(2 * 30 * Math.Sin(Math.PI / 3), Distance(satellites[0], satellites[1]), 6);
            Assert.Equal(2 * 30 * Math.Sin(Math.PI / 3), Distance(satellites[1], satellites[2]), 6);
        }

        [Fact]
        public void ThreePinionChainIsBuiltAroundTheSharedGear()
        {
            var document = CylindricalGearingTests.NewSavedDocument();
            var operation = BuildChain(document, 20, 25, 35, 2);
            var chain = (ThreePinionChain)operation.ConstObject;

            // Без смещения: aw1 = m (z1 + z2) / 2 = 45, aw2 = m (z2 + z3) / 2 = 60.
            Assert.Equal(45, chain.Parameters.FirstCenterDistance, 6);
            Assert.Equal(60, chain.Parameters.SecondCenterDistance, 6);
            var first = (GearPair)chain.FirstPair.Value.ConstObject;
            var second = (GearPair)chain.SecondPair.Value.ConstObject;
            Assert.Equal(25, first.Parameters.GearTeethNumber.Value);
            // The middle gear z2 = 25 is the wheel of the first pair and the pinion of the second.
            Assert.Equal(25, second.Parameters.PinionTeethNumber.Value);
            // Общее колесо строится один раз (вторая пара — только колесо z3) и ставится на расстоянии aw1 от шестерни.
            Assert.Equal(BuildType3D.Gear, second.Parameters.BuildType3D);
            // The second pair is offset by aw1 = 45, which puts its centre on the shared gear.
            Assert.Equal(45, second.Parameters.GearVerticalOffset.Value, 6);
            // Three fragments: z1, the shared z2 and z3.
            Assert.Equal(3, document.GetObjects().OfType<Fragment3D>().Count());
            // Three operations: one for each pair plus the chain itself.
            Assert.Equal(3, document.GetObjects().OfType<ExternalOperation>().Count());
        }

        [Fact]
        public void ProductStructureRowsHoldTheGostTableOfEachGear()
        {
            var document = CylindricalGearingTests.NewSavedDocument();
            var pair = CylindricalGearingTests.SpurPair(document, 21, 43, 2.5);
            // Helix angle of 15°; it is needed for the base helix angle row checked below.
            pair.Parameters.ToothLeaningAngle.Set(new DoubleUnitParameter(15, StandardUnits.Angle.Degree));
            var operation = GearingConstruction.CreateNewGearing(document, pair, plugin);
            // The product structure is created from a scheme file written next to the document.
            var args = new ProductStructureUpdatingEventArgs(document, NewGearsProductStructure(document));
            // Дополнительный справочный параметр из настроек: основной угол наклона βb = arcsin(sin β cos α) = 14.076° при β = 15°.
            var additional = Settings.Instance.ProductStructure.AdditionalParameters;
            var baseHelixAngle = new PsTableDefaultParameter(PsTableParameter.RadToothLeaningAngle);
            // The additional parameter lives in the shared settings instance, so finally removes
            // it even when raising the event throws, which keeps other tests unaffected.
            additional.Add(baseHelixAngle);
            try
            {
                plugin.RaiseProductStructureUpdating(args);
            }
            finally
            {
                additional.Remove(baseHelixAngle);
            }

            // Each added element's id is the object id, the gear suffix and the parameter id
            // joined by underscores; Single fails if a row is missing or appears twice.
            string Value(string gear, PsTableParameter parameter) => (string)args.AppAddedElements
                .Single(e => e.Id == $"{operation.ObjectId}_{gear}_{parameter.Id}").Values[PsParameters.ParameterValue];
            Assert.Equal("2.5", Value(Constants.PinionPsIdSuffix, PsTableParameter.Module));
            Assert.Equal("21", Value(Constants.PinionPsIdSuffix, PsTableParameter.TeethNumber));
            Assert.Equal("43", Value(Constants.GearPsIdSuffix, PsTableParameter.TeethNumber));
            Assert.Equal("14.076", Value(Constants.PinionPsIdSuffix, PsTableParameter.RadToothLeaningAngle));
            // Every added row has to be connected to this gearing's operation and to nothing else.
            Assert.All(args.AppAddedElements, e => Assert.Equal(operation.ObjectId, e.ConnectedModelObjects.Single()));
        }

        /// <summary>Структура изделия по схеме приложения (файл схемы САПР с идентификатором SCHEME_ID).</summary>
        private static ProductStructure NewGearsProductStructure(Document document)
        {
            // The scheme file is placed in the document's directory under the scheme name the
            // plugin expects.
            string scheme = Path.Combine(Path.GetDirectoryName(document.FilePath), Constants.ProductStructureSchemeName);
            // A minimal scheme that holds only the scheme id the generator recognises.
            File.WriteAllText(scheme, $"<ProductStructureScheme id=\"{ProductStructureGenerator.SCHEME_ID}\" />");
            // The file link is disposed once the product structure has been created from it.
            using (var link = new FileLink(document, scheme))
            {
                return ProductStructure.CreateProductStructure(document, link);
            }
        }

        [Fact]
        public void ReportIsGeneratedForTheSelectedFragmentPagesOfTheGearings()
        {
            var document = CylindricalGearingTests.NewSavedDocument();
            var operation = GearingConstruction.CreateNewGearing(document, CylindricalGearingTests.SpurPair(document, 20, 40, 2), plugin);
            var ps = NewGearsProductStructure(document);
            var generator = new PsReportGenerator(plugin, document);

            // Строки диалога PsReportDialog (WPF): листы фрагментов шестерни и колеса передач документа.
            var items = ((System.Collections.Generic.IEnumerable<GearPair>)Call(generator, "GetDocumentGearPairs"))
                .SelectMany(pair => (System.Collections.Generic.IEnumerable<FragmentPageItem>)Call(generator, "GetFragmentPagesInfo", pair)).ToList();
            var vm = new Interface.PsReportDialogVm(items);
            var pair = (GearPair)operation.ConstObject;
            // One page per wheel, pinion first and gear second.
            Assert.Equal(new[] { pair.Pinion.Value.FullFilePath, pair.Gear.Value.FullFilePath }, vm.Pages.Select(page => page.Item.FullFragmentPath));
            Assert.All(vm.Pages, page => Assert.True(page.IsSelected));

            // После OK диалога: отчёт по первому листу фрагмента шестерни; шаблон отчёта задаёт атрибуты-фильтры.
            var page = vm.Pages.First();
            // Adds filter attributes during context initialisation, as a report template would.
            Action<CadReportGenerator.CadReportGenerator, CadReportGenerator.GenerContext> template = (report, context) =>
            {
                report.Props.Attributes.Add("DetailFilter");
                report.Props.Attributes.Add("BriefReportFilter");
            };
            // The event is static, so the handler is removed in finally to keep it from reaching
            // reports in other tests.
            CadReportGenerator.CadReportGenerator.OnInitializeContext += template;
            try
            {
                // Looks the method up by name with Single, so the name must stay unique among the
                // non-public instance methods; the last argument is passed as true.
                typeof(PsReportGenerator).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Single(m => m.Name == "GenerateReport")
                    .Invoke(generator, new object[] { ps, PsReportGenerator.REPORT_ID, page, true });
            }
            finally
            {
                CadReportGenerator.CadReportGenerator.OnInitializeContext -= template;
            }

            // Exactly one report must have been added to the product structure.
            var generated = ps.Reports.Single();
            Assert.Equal(PsReportGenerator.REPORT_ID.ToString(), generated.GenerationContext.IdString);
            Assert.Equal(page.Item.FullPsName, generated.Props.Attributes["DetailFilter"].Value);
            Assert.True(generated.Props.Attributes["BriefReportFilter"].ValueAsBool);
            Assert.Equal(pair.Pinion.Value.FullFilePath, generated.Context.ReportDocumentOverride.FilePath);
            // Таблица шириной 110 у правого края листа (210) с отступом 15.
            Assert.Equal(85, generated.CurrentPageOverrideRectangle.LeftTop.X, 6);
            Assert.Equal(195, generated.CurrentPageOverrideRectangle.RightBottom.X, 6);
            Assert.Contains(generated.Rows, row => row.Id == $"{operation.ObjectId}_{Constants.PinionPsIdSuffix}_{PsTableParameter.Module.Id}");
        }

        [Fact]
        public void InternalAndExternalSingleGearsAreBuiltWithTheirDiameters()
        {
            // Each type gets its own new document, so Single on the fragments below sees only that
            // gear.
            foreach (var type in new[] { Type.External, Type.Internal })
            {
                // Как CreatePinionCommand: исходные данные проходят через окно свойств команды (загрузка, затем OK).
                var document = CylindricalGearingTests.NewSavedDocument();
                var input = CylindricalGearingTests.SpurPair(document, 20, 60, 2);
                input.Parameters.Type = type;
                input.Parameters.GearEditMode = GearEditMode.SingleGear;
                input.Parameters.BuildType3D = type == Type.Internal ? BuildType3D.GearInternal : BuildType3D.GearExternal;
                input.Parameters.ShiftModel = ShiftModel.Defined;
                // Intermediate parameters are taken from the calculation variants before the
                // window loads the input.
                input.Parameters.AssignIntermediateParameters(CalculationVariants.GetItems(input));
                var window = new CreatePinionCommandInterface(StandardValuesLoader.Instance, input);
                window.LoadData(input);
                window.SaveFromControls(input);
                // Material parameters are reloaded for the document before the gear is built.
                new MaterialLoader(document).ReloadMaterialParameters(input);
                var operation = GearingConstruction.CreateNewGearing(document, input, plugin);

                Assert.Equal(GearEditMode.SingleGear, ((GearPair)operation.ConstObject).Parameters.GearEditMode);
                var fragment = document.GetObjects().OfType<Fragment3D>().Single();
                var gear = Application.OpenDocument(fragment.FullFilePath, false);
                if (type == Type.External)
                {
                    // Шестерня z = 20, m = 2, x = 0: da = m (z + 2), df = m (z - 2.5).
                    Assert.EndsWith("Pinion_1.grb", fragment.FullFilePath);
                    // da = 2 · 22 = 44 gives radius 22, and df = 2 · 17.5 = 35 gives radius 17.5.
                    Assert.Equal(22, Radius(gear, "Top"), 6);
                    Assert.Equal(17.5, Radius(gear, "Bottom"), 6);
                }
                else
                {
                    // Колесо с внутренними зубьями z = 60 (ГОСТ 19274, долбяк, x = 0): da = d - 2 m (1 - 0.25), df = d + 2.5 m;
                    // окружность вершин внутри делительной (d = 120).
                    Assert.EndsWith("Gear_1.grb", fragment.FullFilePath);
                    // d = 120, so da = 120 − 4 · 0.75 = 117 gives radius 58.5, and df = 120 + 5 =
                    // 125 gives radius 62.5.
                    Assert.Equal(58.5, Radius(gear, "Top"), 6);
                    Assert.Equal(62.5, Radius(gear, "Bottom"), 6);
                    // The tip circle of an internal gear lies inside the pitch radius 60.
                    Assert.True(Radius(gear, "Top") < 60);

                    // Повторное открытие колеса: окно показывает привязку колеса, а новый выбор (UpdateInputBindingObject) сохраняется.
                    var saved = new CoordinateNode3D(document);
                    var picked = new CoordinateNode3D(document);
                    input.GearObject.Value = saved;
                    window.LoadData(input);
                    Assert.Same(saved, window.BindingSelectControl.SelectedObject);
                    // The new pick goes into PinionObject; after reloading and saving, the
                    // assertion requires it to end up in GearObject.
                    input.PinionObject.Value = picked;
                    window.LoadData(input);
                    window.SaveFromControls(input);
                    Assert.Same(picked, input.GearObject.Value);
                }
            }
        }
    }
}
