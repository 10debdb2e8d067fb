// Stand-in for the SelroLia CAD host API (not the real host): a 2D construction circle.

namespace SelroLia.Model.Model2D
{
    /// <summary>
    /// Окружность построения, заданная параметром (радиусом или диаметром).
    /// </summary>
    public class CircleConstruction : PageObject
    {
        public CircleConstruction(Document document) : base(document)
        {
        }

        /// <summary>
        /// Параметр окружности.
        /// </summary>
        public Parameter Param { get; set; } = new Parameter(0);

        public override ObjectType GroupType => ObjectType.Construction;
    }
}
