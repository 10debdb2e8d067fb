// Stand-in for the SelroLia CAD host API (not the real host): a local coordinate system of a 3D model.

using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Локальная система координат (ЛСК) 3D модели.
    /// </summary>
    public class LCS : Object3D
    {
        internal LCS(Document document) : base(document)
        {
        }

        /// <summary>
        /// Геометрия ЛСК (по умолчанию совпадает с глобальной системой координат).
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GeometryData Geometry { get; protected set; } = new GeometryData(new Point3D(0, 0, 0), new Direction(1, 0, 0), new Direction(0, 1, 0));

        public override ObjectType GroupType => ObjectType.LocalCoordinateSystem3D;

        /// <summary>
        /// Геометрия ЛСК: начало и оси.
        /// </summary>
        public class GeometryData
        {
            public GeometryData(BasePoint3D origin, BaseDirection directionX, BaseDirection directionY)
            {
                Origin = new ModelPoint3D(origin.X, origin.Y, origin.Z);
                var x = directionX.NormalizedVector();
                var z = x.CrossProduct(directionY).NormalizedVector();
                var y = z.CrossProduct(x).NormalizedVector();
                DirectionX = new ModelDirection(x.X, x.Y, x.Z);
                DirectionY = new ModelDirection(y.X, y.Y, y.Z);
            }

            public ModelPoint3D Origin { get; }

            public ModelDirection DirectionX { get; }

            public ModelDirection DirectionY { get; }

            public ModelAxis AxisY => new ModelAxis(DirectionY);

            public ModelPlane PlaneXZ => new ModelPlane(Origin, DirectionY);
        }

        internal override void WriteData(XElement element)
        {
            element.Add(new XElement("Geometry", Attr("Origin", Geometry.Origin), Attr("X", Geometry.DirectionX), Attr("Y", Geometry.DirectionY)));
        }

        internal override void ReadData(XElement element)
        {
            var geometry = element.Element("Geometry");
            if (geometry == null)
                return;
            double[] origin = Read(geometry, "Origin"), x = Read(geometry, "X"), y = Read(geometry, "Y");
            Geometry = new GeometryData(new Point3D(origin[0], origin[1], origin[2]), new Direction(x[0], x[1], x[2]), new Direction(y[0], y[1], y[2]));
        }

        private static XAttribute Attr(string name, BasePoint3D p) => Attr(name, p.X, p.Y, p.Z);

        private static XAttribute Attr(string name, BaseDirection d) => Attr(name, d.X, d.Y, d.Z);

        private static XAttribute Attr(string name, params double[] values) =>
            new XAttribute(name, string.Join(" ", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));

        private static double[] Read(XElement element, string name) =>
            ((string)element.Attribute(name)).Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
    }
}
