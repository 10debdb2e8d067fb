// Stand-in for the SelroLia CAD host API (not the real host): an object picked into an object select control.

using SelroLia.Model;

namespace SelroLia.Dialogs
{
    public class ObjectSelectControlItem
    {
        public ObjectSelectControlItem(ModelObject modelObject)
        {
            ModelObject = modelObject;
        }

        /// <summary>Объект (null, если его больше нет).</summary>
        public ModelObject ModelObject { get; }

        /// <summary>Идентификатор объекта (0, если объекта нет).</summary>
        public ObjectId PlainObject => ModelObject?.ObjectId ?? new ObjectId(0);

        public static implicit operator ObjectSelectControlItem(ModelObject modelObject)
        {
            return new ObjectSelectControlItem(modelObject);
        }
    }
}
