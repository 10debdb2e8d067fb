// Stand-in for the SelroLia CAD host API (not the real host): a 2D construction spline.

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Сплайн построения по точкам с весами.
    /// </summary>
    public class SplineConstruction : PageObject
    {
        private readonly List<KeyValuePair<Drawing.Point, double>> _points = new List<KeyValuePair<Drawing.Point, double>>();

        public SplineConstruction(Document document) : base(document)
        {
        }

        /// <summary>
        /// Степень сплайна.
        /// </summary>
        public int Degree { get; set; } = 3;

        public int PointCount => _points.Count;

        public override ObjectType GroupType => ObjectType.Construction;

        public void AddPoint(Drawing.Point point, Parameter weight) => _points.Add(new KeyValuePair<Drawing.Point, double>(point, weight));

        public void DeletePoint(int index) => _points.RemoveAt(index);

        public void SetDegree(int degree) => Degree = degree;

        internal override void WriteData(XElement element)
        {
            foreach (var point in _points)
                element.Add(new XElement("Point", new XAttribute("X", F(point.Key.X)), new XAttribute("Y", F(point.Key.Y)), new XAttribute("Weight", F(point.Value))));
        }

        internal override void ReadData(XElement element)
        {
            _points.Clear();
            foreach (var point in element.Elements("Point"))
                _points.Add(new KeyValuePair<Drawing.Point, double>(new Drawing.Point((double)point.Attribute("X"), (double)point.Attribute("Y")), (double)point.Attribute("Weight")));
        }

        private static string F(double value) => value.ToString("R", CultureInfo.InvariantCulture);
    }
}
