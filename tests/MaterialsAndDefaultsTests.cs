/*
 * Checks two things on a saved document. First, material properties loaded from the library by
 * name reach the contact-stress result. Second, user defaults are saved, chosen, overridden by the
 * standard set and deleted. The material test swaps the pinion material between two calculations
 * and compares the stresses. The defaults test switches between user and standard parameters and
 * reads the pinion tooth count after each switch.
 */
using System;
using SelroLia;
using Xunit;

namespace SelroLia.Gears.Plugin.Tests
{
    /// <summary>
    /// Материалы из библиотеки в расчёте; пользовательские параметры по умолчанию документа.
    /// </summary>
    public class MaterialsAndDefaultsTests
    {
        /// <summary>
        /// Reduced modulus 1 / ((1 − ν1²) / E1 + (1 − ν2²) / E2) of the two mating materials.
        /// </summary>
        private static double ReducedModulus(GearMaterial first, GearMaterial second)
        {
            return 1 / ((1 - Math.Pow(first.PoissonRatio, 2)) / first.ElasticModulus + (1 - Math.Pow(second.PoissonRatio, 2)) / second.ElasticModulus);
        }

        [Fact]
        public void LibraryMaterialsReachTheContactStress()
        {
            Application.LoadPlugin(new Factory());
            var document = CylindricalGearingTests.NewSavedDocument();
            var loader = new MaterialLoader(document);
            var pair = CylindricalGearingTests.SpurPair(document, 20, 40, 2);
            var materials = pair.Parameters.OperatingCharacteristics;

            // After the reload the pinion carries the default library material with a positive
            // modulus.
            loader.ReloadMaterialParameters(pair);
            Assert.Equal(Constants.DefaultFragmentMaterial, materials.PinionMaterial.Name);
            Assert.True(materials.PinionMaterial.ElasticModulus > 0);
            // Captured before the swap, because the same material objects are changed in place
            // afterwards.
            double steelModulus = ReducedModulus(materials.PinionMaterial, materials.GearMaterial);
            double steelStress = CalculationVariants.GetItems(pair, new CalculationOptions { ComputePlots = true }, new OffsetOptimisation()).AnalysisPlotData.MaximumContactStress;

            // Only the name changes; the reload must then fetch the cast-iron properties for it.
            materials.PinionMaterial.Name = "Чугун СЧ 20";
            loader.ReloadMaterialParameters(pair);
            Assert.True(materials.PinionMaterial.ElasticModulus < materials.GearMaterial.ElasticModulus);
            double ironStress = CalculationVariants.GetItems(pair, new CalculationOptions { ComputePlots = true }, new OffsetOptimisation()).AnalysisPlotData.MaximumContactStress;

            // Контактное напряжение по Герцу пропорционально корню из приведённого модуля упругости.
            Assert.True(steelStress > 0);
            Assert.Equal(Math.Sqrt(ReducedModulus(materials.PinionMaterial, materials.GearMaterial) / steelModulus), ironStress / steelStress, 6);
        }

        [Fact]
        public void SavedUserDefaultsAreLoadedByTheNextGearingUntilDeleted()
        {
            var document = CylindricalGearingTests.NewSavedDocument();
            var defaults = new GearPairDocumentDefault(document);
            Assert.False(defaults.HasUserParameters());
            // Baseline tooth count from the standard parameters of a document without user
            // defaults.
            int standardTeeth = defaults.Load().Parameters.PinionTeethNumber.Value;

            // The +7 makes the saved value distinguishable from the standard one.
            var pair = CylindricalGearingTests.SpurPair(document, standardTeeth + 7, 50, 3);
            defaults.SaveUserParameters(pair);
            defaults.ChooseUserParameters();
            // A fresh GearPairDocumentDefault on the same document sees the saved values, so they
            // live with the document.
            var loaded = new GearPairDocumentDefault(document).Load();
            Assert.Equal(standardTeeth + 7, loaded.Parameters.PinionTeethNumber.Value);
            Assert.Equal(3, loaded.Parameters.Module.Value);

            defaults.ChooseStandardParameters();
            Assert.Equal(standardTeeth, defaults.Load().Parameters.PinionTeethNumber.Value);

            defaults.ChooseUserParameters();
            // After deletion Load falls back to the standard set even though user parameters were
            // chosen.
            defaults.DeleteUserDefaults();
            Assert.False(defaults.HasUserParameters());
            Assert.Equal(standardTeeth, defaults.Load().Parameters.PinionTeethNumber.Value);
        }
    }
}
