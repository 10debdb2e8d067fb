// Stand-in for the SelroLia CAD host API (not the real host): a reference to a topology element (face, edge) of a body.

using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Ссылка на элемент топологии тела (грань, ребро).
    /// </summary>
    public class TopolReference : Object3D
    {
        public TopolReference(Document document) : base(document)
        {
        }

        /// <summary>
        /// Элемент топологии.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ModelTopol Topol { get; set; }

        public override ObjectType GroupType => ObjectType.TopolReference;
    }
}
