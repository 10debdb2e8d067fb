// Stand-in for the SelroLia CAD host API (not the real host): a 2D construction line.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Линия построения, заданная параметром (например, смещением).
    /// </summary>
    public class LineConstruction : PageObject
    {
        public LineConstruction(Document document) : base(document)
        {
        }

        /// <summary>
        /// Параметр линии.
        /// </summary>
        public Parameter Param { get; set; } = new Parameter(0);

        public override ObjectType GroupType => ObjectType.Construction;
    }
}
