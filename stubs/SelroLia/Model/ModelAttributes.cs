// Stand-in for the SelroLia CAD host API (not the real host): named attributes of a document or a model object.

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SelroLia.Model
{
    /// <summary>
    /// Именованные атрибуты (текстовые, целые, вещественные) документа или модельного объекта.
    /// </summary>
    public class ModelAttributes
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal ModelAttributes()
        {
        }

        internal bool HaveAny => _values.Count > 0;

        public bool HaveAttribute(string name) => _values.ContainsKey(name);

        public string GetTextAttribute(string name) => _values.TryGetValue(name, out var value) ? System.Convert.ToString(value, CultureInfo.InvariantCulture) : null;

        public int GetIntAttribute(string name) => _values.TryGetValue(name, out var value) ? System.Convert.ToInt32(value, CultureInfo.InvariantCulture) : 0;

        public void SetTextAttribute(string name, string value, bool undo = true) => Set(name, value, undo);

        public void SetIntAttribute(string name, int value, bool undo = true) => Set(name, value, undo);

        public void DeleteAttribute(string name, bool undo = true)
        {
            if (_values.ContainsKey(name))
            {
                    _values.Remove(name);
            }
        }

        private void Set(string name, object value, bool undo)
        {
            _values[name] = value;
        }

        internal XElement ToXml()
        {
            return new XElement("Attributes", _values.Select(pair => new XElement("Attribute",
                new XAttribute("name", pair.Key),
                new XAttribute("type", pair.Value is int ? "Int" : pair.Value is double ? "Real" : "Text"),
                new XAttribute("value", System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture) ?? ""))));
        }

        internal void FromXml(XElement element)
        {
            _values.Clear();
            if (element == null)
                return;
            foreach (var attribute in element.Elements("Attribute"))
            {
                string value = (string)attribute.Attribute("value") ?? "";
                switch ((string)attribute.Attribute("type"))
                {
                    case "Int":
                        _values[(string)attribute.Attribute("name")] = int.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "Real":
                        _values[(string)attribute.Attribute("name")] = double.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    default:
                        _values[(string)attribute.Attribute("name")] = value;
                        break;
                }
            }
        }
    }
}
