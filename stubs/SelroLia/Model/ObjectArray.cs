// Stand-in for the SelroLia CAD host API (not the real host): an array of model objects passed to the host.

using System.Collections.Generic;

namespace SelroLia.Model
{
    /// <summary>
    /// Массив модельных объектов.
    /// </summary>
    public class ObjectArray : List<ModelObject>
    {
        public ObjectArray()
        {
        }

        public ObjectArray(ModelObject obj)
        {
            if (obj != null)
                Add(obj);
        }

        public ObjectArray(IEnumerable<ModelObject> objects) : base(objects)
        {
        }
    }
}
