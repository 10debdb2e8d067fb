// Stand-in for the SelroLia CAD host API (not the real host): a free 2D node.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Свободный 2D узел.
    /// </summary>
    public class FreeNode : PageObject
    {
        internal FreeNode(Document document) : base(document)
        {
        }

        public FreeNode(Document document, double x, double y) : base(document)
        {
            X = x;
            Y = y;
        }

        public double? X { get; set; }

        public double? Y { get; set; }

        public override ObjectType GroupType => ObjectType.Node;
    }
}
