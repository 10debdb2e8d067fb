// Stand-in for the SelroLia CAD host API (not the real host): the named real parameters of a connector.

using System.Collections.Generic;

namespace SelroLia.Model
{
    /// <summary>
    /// Именованные вещественные параметры коннектора.
    /// </summary>
    public class ConnectorParameters
    {
        private readonly List<string> _names = new List<string>();
        private readonly List<double> _values = new List<double>();

        /// <summary>
        /// Индекс параметра по имени (-1, если его нет).
        /// </summary>
        public int Find(string name) => _names.IndexOf(name);

        public double GetRealValue(int index) => _values[index];

        public string GetName(int index) => _names[index];

        public int Count => _names.Count;

        /// <summary>
        /// Задаёт значение параметра (добавляет параметр, если его нет).
        /// </summary>
        public void SetRealValue(string name, double value)
        {
            int index = Find(name);
            if (index < 0)
            {
                _names.Add(name);
                _values.Add(value);
            }
            else
            {
                _values[index] = value;
            }
        }
    }
}
