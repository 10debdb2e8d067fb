/*
 * Exercises the gear plugin end to end against real documents saved in per-test temporary folders:
 * a spur pair is built from the document's defaults, turned into fragments and an operation, then
 * edited, saved and reopened, or previewed and animated. Each fact starts from NewSavedDocument
 * and SpurPair. Diameters are checked by opening the fragment files written next to the assembly
 * and measuring tip and root arc end points.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SelroLia;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;
using Xunit;

namespace SelroLia.Gears.Plugin.Tests
{
    /// <summary>
    /// Построение цилиндрической передачи в документе, её изменение, сохранение и повторное открытие.
    /// Путь, который выполняется здесь (окно свойств команды — WPF, оно здесь не запускается): значения по умолчанию
    /// документа → GearingConstruction → фрагменты шестерни и колеса, сборка, объект передачи.
    /// </summary>
    public class CylindricalGearingTests
    {
        /// <summary>
        /// xUnit creates a new class instance for every fact, so the plugin is loaded again for
        /// each test; the cast throws if the loaded plugin is another type.
        /// </summary>
        private readonly TFGearsPlugin plugin = (TFGearsPlugin)Application.LoadPlugin(new Factory());

        internal static Document NewSavedDocument()
        {
            var document = Application.NewDocument();
            // A GUID folder keeps the fixed fragment names such as Pinion_1.grb from colliding
            // between tests.
            string folder = Path.Combine(Path.GetTempPath(), "tfgears-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Saving gives the document a FilePath, whose directory OpenFragment uses to find the
            // fragment files.
            document.Save(Path.Combine(folder, "assembly.grb"));
            return document;
        }

        internal static GearPair SpurPair(Document document, int pinionTeeth, int gearTeeth, double module)
        {
            // Starts from the document defaults and overwrites only the fields the tests depend
            // on.
            GearPair pair = new GearPairDocumentDefault(document).Load();
            pair.Parameters.Model = Model.NumberGearTeeth;
            pair.Parameters.PinionTeethNumber.Set(new IntParameter(pinionTeeth));
            pair.Parameters.GearTeethNumber.Set(new IntParameter(gearTeeth));
            pair.Parameters.Module.Set(new DoubleParameter(module));
            // A zero leaning angle makes the pair a spur pair, which the diameter formulas in the
            // tests assume.
            pair.Parameters.ToothLeaningAngle.Set(new DoubleUnitParameter(0, StandardUnits.Angle.Degree));
            return pair;
        }

        private static double Radius(Document fragment, string xName, string yName)
        {
            // Single throws if no construction, or more than one, has the given display name.
            double Value(string name) => ((LineConstruction)fragment.GetConstructions().Single(c => c.DisplayName == name)).Param.Value;
            // The arc end point's distance from the origin, e.g. (22, 0) gives 22.
            return Math.Sqrt(Math.Pow(Value(xName), 2) + Math.Pow(Value(yName), 2));
        }

        private static Document OpenFragment(Document document, string fileName)
        {
            return Application.OpenDocument(Path.Combine(Path.GetDirectoryName(document.FilePath), fileName), false);
        }

        [Fact]
        public void CreateNewGearingBuildsFragmentsWithComputedDiametersAndTheGearPairObject()
        {
            var document = NewSavedDocument();
            var operation = GearingConstruction.CreateNewGearing(document, SpurPair(document, 20, 40, 2), plugin);

            var pair = Assert.IsType<GearPair>(operation.ConstObject);
            Assert.Equal(20, pair.Parameters.PinionTeethNumber.Value);
            Assert.Equal(2, document.GetObjects().OfType<Fragment3D>().Count());
            Assert.Contains(operation, document.GetObjects());

            // Без смещения: da = m (z + 2), df = m (z - 2.5) (исходный контур ГОСТ 13755).
            var pinion = OpenFragment(document, "Pinion_1.grb");
            // For z = 20 and m = 2, da = 44, giving radius 22, and df = 35, giving radius 17.5.
            // The assertion compares to 6 decimal places.
            Assert.Equal(22, Radius(pinion, "TopArcX2", "TopArcY2"), 6);
            Assert.Equal(17.5, Radius(pinion, "BottomArcX2", "BottomArcY2"), 6);
            var gear = OpenFragment(document, "Gear_1.grb");
            // For z = 40: da = 84, giving radius 42, and df = 75, giving radius 37.5.
            Assert.Equal(42, Radius(gear, "TopArcX2", "TopArcY2"), 6);
            Assert.Equal(37.5, Radius(gear, "BottomArcX2", "BottomArcY2"), 6);
        }
        private static GearPair EditedCopy(ExternalOperation operation)
        {
            // Как EditGearCommand: копия пары объекта со ссылками на его фрагменты.
            var original = (GearPair)operation.ConstObject;
            var pair = new GearPair();
            // Values are copied first. The references are then taken over before the original
            // revokes its own.
            pair.Assign(original);
            pair.ApplyReferences(original);
            original.RevokeReferences();
            return pair;
        }

        [Fact]
        public void EditAllRebuildsTheFragmentsWithTheNewParameters()
        {
            var document = NewSavedDocument();
            var operation = GearingConstruction.CreateNewGearing(document, SpurPair(document, 20, 40, 2), plugin);

            var pair = EditedCopy(operation);
            pair.Parameters.PinionTeethNumber.Set(new IntParameter(25));
            pair.Parameters.Module.Set(new DoubleParameter(3));
            GearingConstruction.FromExistingOperation(document, pair, plugin, operation).EditAll();

            // The same operation instance now holds the edited pair, so EditAll updated it in
            // place.
            Assert.Equal(25, ((GearPair)operation.ConstObject).Parameters.PinionTeethNumber.Value);
            var pinion = OpenFragment(document, "Pinion_1.grb");
            // The new pinion is z = 25 and m = 3, so its tip radius is 3·27/2 = 40.5. The file
            // name is unchanged, so the fragment was rewritten.
            Assert.Equal(3 * 27 / 2.0, Radius(pinion, "TopArcX2", "TopArcY2"), 6);
            var gear = OpenFragment(document, "Gear_1.grb");
            // The gear keeps 40 teeth with the new module: 3·42/2 = 63.
            Assert.Equal(3 * 42 / 2.0, Radius(gear, "TopArcX2", "TopArcY2"), 6);
        }

        [Fact]
        public void SavedGearingComesBackWithItsParametersAndFragmentsAsParents()
        {
            var document = NewSavedDocument();
            GearingConstruction.CreateNewGearing(document, SpurPair(document, 21, 43, 2.5), plugin);
            document.Save();
            string path = document.FilePath;
            // Closing before reopening forces the parameters to be read back from the saved file.
            document.Close();

            var reopened = Application.OpenDocument(path);
            var operation = reopened.GetObjects().OfType<ExternalOperation>().Single();
            var pair = Assert.IsType<GearPair>(operation.ConstObject);
            Assert.Equal(21, pair.Parameters.PinionTeethNumber.Value);
            Assert.Equal(43, pair.Parameters.GearTeethNumber.Value);
            Assert.Equal(2.5, pair.Parameters.Module.Value);
            // Читаются только типы плагина: поток с данными другого типа отклоняется, его объекты не создаются.
            var foreign = new MemoryStream();
            new BinaryFormatter().Serialize(foreign, new List<int> { 1 });
            // The payload is a well-formed BinaryFormatter stream, so the exception comes from its
            // type rather than from corrupt data.
            Assert.Throws<SerializationException>(() => pair.FromBase64String(Convert.ToBase64String(foreign.ToArray())));
            var fragments = reopened.GetObjects().OfType<Fragment3D>().ToList();
            // After loading, the pair's references resolve to the fragment objects of the reopened
            // document.
            Assert.Contains(pair.Pinion.Value, fragments);
            Assert.Contains(pair.Gear.Value, fragments);

            var args = new DeletingObjectParentsEventArgs(reopened, operation);
            plugin.RaiseDeletingObjectParents(args);
            // The plugin reports both fragments as parents of the operation being deleted.
            Assert.Equal(2, args.AddedParents.Count);
            Assert.All(fragments, fragment => Assert.Contains(fragment, args.AddedParents));
        }
        [Fact]
        public void AutomenuPreviewIsRebuiltOnceAndRemovedAndTheAnimationDocumentHoldsBothFragments()
        {
            var document = NewSavedDocument();
            var pair = SpurPair(document, 20, 40, 2);
            var preview = new PreviewHandler(document, plugin);

            preview.Rebuild(pair);
            preview.Rebuild(pair);
            // A second Rebuild replaces the earlier preview operation instead of adding another
            // one.
            Assert.Single(document.GetObjects().OfType<ExternalOperation>());
            Assert.Equal(20, preview.GetConstPair().Parameters.PinionTeethNumber.Value);

            preview.RemovePreview();
            Assert.Empty(document.GetObjects().OfType<ExternalOperation>());
            Assert.Null(preview.GetConstPair());

            var animation = AnimationGearing.NewInstance(plugin, pair);
            // The animation has its own document holding the pinion and gear fragments; 40 comes
            // from the gear's teeth count.
            Assert.Equal(2, animation.Document.GetObjects().OfType<Fragment>().Count());
            Assert.Equal(40, animation.CalculatedGearData.GearData.TypeModelData.GearTeethNumber);
        }
    }
}
