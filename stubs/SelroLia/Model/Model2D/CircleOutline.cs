// Stand-in for the SelroLia CAD host API (not the real host): a 2D circle outline.

using System.Collections.Generic;

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Окружность изображения с центром в узле.
    /// </summary>
    public class CircleOutline : Outline
    {
        internal CircleOutline(Document document) : base(document)
        {
        }

        public CircleOutline(Document document, FreeNode centerNode, double radius) : base(document)
        {
            CenterNode = centerNode;
            Radius = radius;
        }

        public FreeNode CenterNode { get; set; }

        public double Radius { get; set; }

        /// <summary>
        /// Полная окружность (дуга от точки справа от центра до неё же).
        /// </summary>
        public override object Geometry
        {
            get
            {
                double x = CenterNode?.X ?? 0, y = CenterNode?.Y ?? 0;
                return new CircleArcGeometry(x + Radius, y, x + Radius, y);
            }
        }

        protected override IEnumerable<ModelObject> GetParentObjects()
        {
            foreach (var parent in base.GetParentObjects())
                yield return parent;
            yield return CenterNode;
        }
    }
}
