// Stand-in for the SelroLia CAD host API (not the real host): the base of the 3D objects of a document.

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// 3D объект документа.
    /// </summary>
    public abstract class Object3D : ModelObject
    {
        protected Object3D(Document document) : base(document)
        {
        }

        public override ObjectType GroupType => ObjectType.Model3DObject;
    }
}
