// Stand-in for the SelroLia CAD host API (not the real host): a 2D line outline between two nodes.

using System.Collections.Generic;

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Отрезок изображения между двумя узлами.
    /// </summary>
    public class ConstructionOutline : Outline
    {
        internal ConstructionOutline(Document document) : base(document)
        {
        }

        public ConstructionOutline(Document document, FreeNode startNode, FreeNode endNode) : base(document)
        {
            StartNode = startNode;
            EndNode = endNode;
        }

        public FreeNode StartNode { get; set; }

        public FreeNode EndNode { get; set; }

        public override object Geometry => null;

        protected override IEnumerable<ModelObject> GetParentObjects()
        {
            foreach (var parent in base.GetParentObjects())
                yield return parent;
            yield return StartNode;
            yield return EndNode;
        }
    }
}
