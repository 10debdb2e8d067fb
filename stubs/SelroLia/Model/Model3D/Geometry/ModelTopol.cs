// Stand-in for the SelroLia CAD host API (not the real host): the base of the topology elements (faces, edges) of a body.

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Элемент топологии тела (грань, ребро).
    /// </summary>
    public abstract class ModelTopol
    {
        /// <summary>
        /// 3D объект, которому принадлежит элемент.
        /// </summary>
        public Object3D Owner { get; set; }

        /// <summary>
        /// Создаёт в документе владельца ссылку на элемент.
        /// </summary>
        public ModelObject CreateReference() => Owner == null ? null : new TopolReference(Owner.Document) { Topol = this };
    }
}
