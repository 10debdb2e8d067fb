// Stand-in for the SelroLia CAD host API (not the real host): a group of transformations of a fragment.

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Группа преобразований фрагмента (выполняются по порядку).
    /// </summary>
    public class TransformationGroup
    {
        private readonly List<Transformation> _items = new List<Transformation>();

        internal TransformationGroup(TransformationContainer container)
        {
            Container = container;
        }

        internal TransformationContainer Container { get; }

        public string Name { get; set; }

        /// <summary>
        /// Номер группы в наборе преобразований фрагмента.
        /// </summary>
        public int IndexInContainer => Container.IndexOf(this);

        /// <summary>
        /// Преобразования группы.
        /// </summary>
        public IList<Transformation> Items => _items.AsReadOnly();

        /// <summary>
        /// Сдвиг вдоль оси.
        /// </summary>
        public void AddMoveTransf(TransformationCoordinate coordinate, Parameter value) =>
            _items.Add(new Transformation(TransformationKind.Move, coordinate, coordinate, value, null));

        /// <summary>
        /// Поворот вокруг оси, градусы.
        /// </summary>
        public void AddRotateTransf(TransformationCoordinate coordinate, double angle) =>
            _items.Add(new Transformation(TransformationKind.Rotate, coordinate, coordinate, angle, null));

        /// <summary>
        /// Перенос начала координат фрагмента в точку.
        /// </summary>
        public void AddMoveToNodeTransf(ModelPoint3D point) =>
            _items.Add(new Transformation(TransformationKind.MoveToNode, TransformationCoordinate.X, TransformationCoordinate.X, 0, point));

        /// <summary>
        /// Поворот оси <paramref name="axis"/>, направляющий ось <paramref name="directedAxis"/> на точку.
        /// </summary>
        public void AddDirectAxisByAxisToPointTransf(TransformationCoordinate axis, TransformationCoordinate directedAxis, ModelPoint3D point) =>
            _items.Add(new Transformation(TransformationKind.DirectAxisToPoint, axis, directedAxis, 0, point));

        /// <summary>
        /// Вид преобразования.
        /// </summary>
        public enum TransformationKind
        {
            Move,
            Rotate,
            MoveToNode,
            DirectAxisToPoint
        }

        /// <summary>
        /// Преобразование.
        /// </summary>
        public class Transformation
        {
            internal Transformation(TransformationKind kind, TransformationCoordinate axis, TransformationCoordinate secondAxis, double value, BasePoint3D point)
            {
                Kind = kind;
                Axis = axis;
                SecondAxis = secondAxis;
                Value = value;
                Point = point == null ? null : new Point3D(point);
            }

            public TransformationKind Kind { get; }

            public TransformationCoordinate Axis { get; }

            public TransformationCoordinate SecondAxis { get; }

            /// <summary>
            /// Сдвиг или угол.
            /// </summary>
            public double Value { get; }

            /// <summary>
            /// Точка (для переноса в точку и направления на точку).
            /// </summary>
            public Point3D Point { get; }
        }

        internal XElement ToXml()
        {
            return new XElement("Group", new XAttribute("Name", Name ?? ""),
                _items.Select(item => new XElement("Transformation",
                    new XAttribute("Kind", item.Kind), new XAttribute("Axis", item.Axis), new XAttribute("SecondAxis", item.SecondAxis),
                    new XAttribute("Value", item.Value.ToString("R", CultureInfo.InvariantCulture)),
                    item.Point == null ? null : new XAttribute("Point", string.Join(" ", new double[] { item.Point.X, item.Point.Y, item.Point.Z }.Select(c => c.ToString("R", CultureInfo.InvariantCulture)))))));
        }

        internal void FromXml(XElement element)
        {
            Name = (string)element.Attribute("Name");
            foreach (var item in element.Elements("Transformation"))
            {
                var point = ((string)item.Attribute("Point"))?.Split(' ').Select(c => double.Parse(c, CultureInfo.InvariantCulture)).ToArray();
                _items.Add(new Transformation(
                    (TransformationKind)System.Enum.Parse(typeof(TransformationKind), (string)item.Attribute("Kind")),
                    (TransformationCoordinate)System.Enum.Parse(typeof(TransformationCoordinate), (string)item.Attribute("Axis")),
                    (TransformationCoordinate)System.Enum.Parse(typeof(TransformationCoordinate), (string)item.Attribute("SecondAxis")),
                    double.Parse((string)item.Attribute("Value"), CultureInfo.InvariantCulture),
                    point == null ? null : new Point3D(point[0], point[1], point[2])));
            }
        }
    }
}
