using System.IO;
using System.Xml.Serialization;
using SelroLia.Gears.Plugin.Interface;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Команда настроек плагина: окно настроек и запись файла настроек по умолчанию (GearsSettings.xml).
    /// </summary>
    internal static class SettingsHandler
    {
        /// <summary>
        /// Показывает окно настроек; по OK настройки применяются к <see cref="Settings.Instance"/> и записываются в файл.
        /// </summary>
        public static void ShowSettings()
        {
            var window = new SettingsWindow();
            window.VM = new SettingsVM(Settings.Instance.ProductStructure);
            // ShowDialog returns bool?, so only an explicit true applies the changes. Cancel or
            // close leaves the settings and the file untouched.
            if (window.ShowDialog() == true)
            {
                Apply(window.VM, Settings.GetDefaultSettingsPath());
            }
        }

        /// <summary>
        /// Переносит правки окна настроек в <see cref="Settings.Instance"/> и записывает настройки в файл.
        /// </summary>
        internal static void Apply(SettingsVM vm, string path)
        {
            // OnClosing runs before the settings are copied, so whatever it commits into
            // ProductStructureSettings is included.
            vm.ProductStructureVM.OnClosing();
            var settings = Settings.Instance;
            // A clone, so later edits through the view model do not alter Instance.
            settings.ProductStructure = vm.ProductStructureVM.ProductStructureSettings.Clone();

            // File.Create truncates the file, and the whole Instance is written, not only
            // ProductStructure.
            using (var stream = File.Create(path))
            {
                new XmlSerializer(typeof(Settings)).Serialize(stream, settings);
            }
        }
    }
}
