using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Настройки таблицы параметров зубчатого венца в структуре изделия.
    /// Хранятся в файле настроек (GearsSettings.xml) и в атрибуте структуры изделия документа (строка base64).
    /// </summary>
    [XmlRoot]
    public class ProductStructureSettings
    {
        /// <summary>
        /// Контрольные параметры, добавленные пользователем.
        /// </summary>
        [XmlArray("UserControlParameters")]
        public List<PsTableDefaultParameter> UserControlParameters { get; set; } = new List<PsTableDefaultParameter>();

        /// <summary>
        /// Дополнительные (справочные) параметры.
        /// </summary>
        [XmlArray("AdditionalParameters")]
        public List<PsTableDefaultParameter> AdditionalParameters { get; set; } = new List<PsTableDefaultParameter>();

        /// <summary>
        /// Идентификаторы необязательных параметров, включённых в отчёт.
        /// </summary>
        [XmlArray("IncludedInReportIds")]
        public List<string> IncludedInReportIds { get; set; } = new List<string>();

        /// <summary>
        /// Название таблицы в отчёте.
        /// </summary>
        [XmlElement(ElementName = "ReportTableName")]
        public string ReportTableName { get; set; } = "";

        /// <summary>
        /// Deep copy by a full XML round trip. Only the public read/write members that
        /// XmlSerializer writes survive, and edits to the copy never reach this instance.
        /// </summary>
        public ProductStructureSettings Clone()
        {
            return FromBase64String(ToBase64String());
        }

        public string ToBase64String()
        {
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(typeof(ProductStructureSettings)).Serialize(stream, this);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// Throws FormatException on text that is not base64, and InvalidOperationException when
        /// the decoded bytes are not a ProductStructureSettings document. Lists whose elements are
        /// absent keep their empty initial value.
        /// </summary>
        public static ProductStructureSettings FromBase64String(string base64String)
        {
            using (var stream = new MemoryStream(Convert.FromBase64String(base64String)))
            {
                return (ProductStructureSettings)new XmlSerializer(typeof(ProductStructureSettings)).Deserialize(stream);
            }
        }
    }
}
