// Stand-in for the SelroLia CAD host API (not the real host): the attributes (filters) of a report.

using System.Collections.Generic;

namespace SelroLia.CadReportGenerator
{
    /// <summary>
    /// Атрибуты отчёта.
    /// </summary>
    public class GenerAttributes
    {
        private readonly Dictionary<string, GenerAttribute> _attributes = new Dictionary<string, GenerAttribute>();

        public bool HasAttribute(string name) => _attributes.ContainsKey(name);

        public GenerAttribute this[string name] => _attributes[name];

        /// <summary>
        /// Добавляет атрибут (его задаёт шаблон отчёта).
        /// </summary>
        public GenerAttribute Add(string name)
        {
            var attribute = new GenerAttribute();
            _attributes[name] = attribute;
            return attribute;
        }

        /// <summary>
        /// Атрибут отчёта.
        /// </summary>
        public class GenerAttribute
        {
            internal GenerAttribute()
            {
            }

            public string Value { get; set; }

            public bool ValueAsBool
            {
                get => Value == "1" || Value == "true";
                set => Value = value ? "1" : "0";
            }
        }
    }
}
