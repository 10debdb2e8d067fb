// Stand-in for the SelroLia CAD host API (not the real host): a layer of a document.

namespace SelroLia.Model
{
    /// <summary>
    /// Слой документа.
    /// </summary>
    public class Layer : ModelObject
    {
        public Layer(Document document) : base(document)
        {
        }

        /// <summary>
        /// Слой скрыт.
        /// </summary>
        public bool Hidden { get; set; }

        public override ObjectType GroupType => ObjectType.Layer;
    }
}
