// Stand-in for the SelroLia CAD host API (not the real host): a named group of 3D objects.

using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Именованная группа 3D объектов.
    /// </summary>
    public class Model3DObjectGroup : Object3D
    {
        private readonly List<ModelObject> _objects = new List<ModelObject>();

        internal Model3DObjectGroup(Document document) : base(document)
        {
        }

        public Model3DObjectGroup(Document document, string name, ObjectType objectType) : base(document)
        {
            Name = name;
        }

        /// <summary>
        /// Объекты группы.
        /// </summary>
        public IList<ModelObject> Objects => _objects.Where(obj => !obj.Deleted).ToList();

        public void Add(ModelObject obj)
        {
            if (obj != null && !_objects.Contains(obj))
                _objects.Add(obj);
        }

        internal override void WriteData(XElement element)
        {
            foreach (var obj in Objects)
                element.Add(new XElement("Member", new XAttribute("object", obj.ObjectId.Value)));
        }

        internal override void ReadData(XElement element)
        {
            _objects.Clear();
            foreach (var member in element.Elements("Member"))
                Add(Document.GetObjectById(new ObjectId((int)member.Attribute("object"))));
        }
    }
}
