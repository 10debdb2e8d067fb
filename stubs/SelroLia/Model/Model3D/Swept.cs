// Stand-in for the SelroLia CAD host API (not the real host): a 3D sweep (pipe) operation.

using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Операция протягивания профиля вдоль траектории.
    /// </summary>
    public class Swept : Operation
    {
        public Swept(Document document) : base(document)
        {
        }

        /// <summary>
        /// Способ задания закона закручивания.
        /// </summary>
        public enum LawType
        {
            Function,
            Table
        }

        /// <summary>
        /// Точность построения.
        /// </summary>
        public Parameter Accuracy { get; set; } = new Parameter(0.001);

        public LawType TwistLawType { get; set; }

        /// <summary>
        /// Таблица закона закручивания: точки (X — доля траектории, %, Y — угол, градусы).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Drawing.Point[] TwistLaw { get; set; } = new Drawing.Point[0];

        internal override void WriteData(XElement element)
        {
            foreach (var point in TwistLaw ?? new Drawing.Point[0])
                element.Add(new XElement("Point", new XAttribute("X", F(point.X)), new XAttribute("Y", F(point.Y))));
        }

        internal override void ReadData(XElement element)
        {
            TwistLaw = element.Elements("Point")
                .Select(point => new Drawing.Point((double)point.Attribute("X"), (double)point.Attribute("Y")))
                .ToArray();
        }

        private static string F(double value) => value.ToString("R", CultureInfo.InvariantCulture);
    }
}
