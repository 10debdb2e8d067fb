/*
 * Reads the standard tables through the shared StandardValuesLoader instance. The tests check the
 * module series from three standards and ГОСТ 1643 tolerance lookups by grade, symbol, module and
 * diameter, including lookups that fall outside a table.
 */
using Xunit;

namespace SelroLia.Gears.Plugin.Tests
{
    /// <summary>
    /// Таблицы стандартов, которые читает StandardValuesLoader из встроенных ресурсов.
    /// </summary>
    public class StandardTablesTests
    {
        /// <summary>
        /// Every test reads the same Instance.
        /// </summary>
        private static StandardValuesLoader Loader => StandardValuesLoader.Instance;

        [Fact]
        public void ModuleSeriesLoadInAscendingOrder()
        {
            var modules = Loader.ModulesGost9563;
            Assert.Equal(0.05, modules[0]);
            Assert.Contains(1.0, modules);
            Assert.Contains(2.5, modules);
            Assert.Equal(100, modules[modules.Count - 1]);
            // Each entry must exceed the previous one, so the series is strictly ascending with no
            // duplicates.
            for (int i = 1; i < modules.Count; i++)
                Assert.True(modules[i] > modules[i - 1]);
            Assert.Contains(1.0, Loader.ModulesISO54);
            Assert.Contains(1.0, Loader.ModulesDIN780);
        }

        [Fact]
        public void Gost1643ToleranceIsFoundByGradeModuleAndDiameter()
        {
            // ГОСТ 1643-81, табл. 7: Fp, степень 7, m = 2, d = 100 (L = 157 мм, интервал 80..160) — 45 мкм.
            Assert.True(Loader.Gost1643Table7fp.TryGetValue(7, "F_p", 2.0, 100.0, out double fp));
            Assert.Equal(45, fp);
            // Грубее степень — больше допуск.
            Assert.True(Loader.Gost1643Table7fp.TryGetValue(8, "F_p", 2.0, 100.0, out double fp8));
            Assert.True(fp8 > fp);
        }

        [Fact]
        public void Gost1643LookupOutsideTheTableGivesNoValue()
        {
            // Each call puts one argument outside the table: the diameter, the module, the grade
            // or the symbol. The failed lookup leaves the out value at 0.
            Assert.False(Loader.Gost1643Table8.TryGetValue(7, "f_pt", 2.0, 5000.0, out double value));
            Assert.Equal(0, value);
            Assert.False(Loader.Gost1643Table8.TryGetValue(7, "f_pt", 0.5, 100.0, out _));
            Assert.False(Loader.Gost1643Table8.TryGetValue(255, "f_pt", 2.0, 100.0, out _));
            Assert.False(Loader.Gost1643Table8.TryGetValue(7, "no_such_symbol", 2.0, 100.0, out _));
        }
    }
}
