// Stand-in for the SelroLia CAD host API (not the real host): an outline of a drawing projection.

using System.Collections.Generic;
using SelroLia.Model.Model2D;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Линия проекции (отрезок на странице, построенный проекцией).
    /// </summary>
    public class ProjectionOutline : Outline
    {
        public ProjectionOutline(Document document) : base(document)
        {
        }

        /// <summary>
        /// Проекция, которой построена линия.
        /// </summary>
        public SimpleDrawingProjection Projection { get; set; }

        public double X1 { get; set; }

        public double Y1 { get; set; }

        public double X2 { get; set; }

        public double Y2 { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public new ArrowType StartArrowType
        {
            get => (ArrowType)base.StartArrowType;
            set => base.StartArrowType = (int)value;
        }

        [System.Xml.Serialization.XmlIgnore]
        public new ArrowType EndArrowType
        {
            get => (ArrowType)base.EndArrowType;
            set => base.EndArrowType = (int)value;
        }

        /// <summary>
        /// Геометрия линии (<see cref="LineGeometry"/>).
        /// </summary>
        public override object Geometry => new LineGeometry(X1, Y1, X2, Y2);

        protected override IEnumerable<ModelObject> GetParentObjects()
        {
            foreach (var parent in base.GetParentObjects())
                yield return parent;
            yield return Projection;
        }
    }
}
