using System;
using System.IO;
using System.Xml.Serialization;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Настройки приложения по умолчанию (файл GearsSettings.xml в папке приложения).
    /// </summary>
    [XmlRoot("Settings")]
    public class Settings
    {
        /// <summary>
        /// Loaded on first access and kept for the process. Later changes to the file are not
        /// reread.
        /// </summary>
        private static Settings _instance;

        /// <summary>
        /// Настройки, прочитанные из файла по умолчанию (при его отсутствии - значения по умолчанию).
        /// </summary>
        public static Settings Instance => _instance ?? (_instance = Load(GetDefaultSettingsPath()));

        /// <summary>
        /// Стандарт исходного контура новых передач.
        /// </summary>
        public ContourStandard ContourStandard { get; set; } = ContourStandard.Gost13755;

        /// <summary>
        /// Стандарт модулей новых передач.
        /// </summary>
        public ModuleStandard ModuleStandard { get; set; } = ModuleStandard.Gost9563_60;

        /// <summary>
        /// Стандарт контроля размеров (Nothing - по типу зацепления).
        /// </summary>
        public ControlStandard GearingAnalysis { get; set; } = ControlStandard.Nothing;

        /// <summary>
        /// Перестраивать передачу при отмене действия.
        /// </summary>
        public bool RebuildGearingOnUndo { get; set; } = true;

        /// <summary>
        /// Настройки таблицы параметров в структуре изделия.
        /// </summary>
        public ProductStructureSettings ProductStructure { get; set; } = new ProductStructureSettings();

        /// <summary>
        /// Путь к файлу настроек в папке приложения.
        /// </summary>
        public static string GetDefaultSettingsPath()
        {
            return Utils.GetApplicationDirectoryPath(Constants.SettingsFileName);
        }

        /// <summary>
        /// Читает настройки из файла; при отсутствии или ошибке чтения - значения по умолчанию.
        /// </summary>
        internal static Settings Load(string path)
        {
            // Defaults are returned when the file is missing or when the XML is malformed, because
            // XmlSerializer reports that as InvalidOperationException. Other exceptions, such as
            // I/O errors, propagate.
            try
            {
                if (File.Exists(path))
                {
                    using (var stream = File.OpenRead(path))
                    {
                        // A null deserialization result also falls back to defaults.
                        return (Settings)new XmlSerializer(typeof(Settings)).Deserialize(stream) ?? new Settings();
                    }
                }
            }
            catch (InvalidOperationException)
            {
            }
            return new Settings();
        }
    }
}
