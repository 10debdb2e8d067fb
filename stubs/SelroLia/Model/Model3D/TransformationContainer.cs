// Stand-in for the SelroLia CAD host API (not the real host): the transformations of a fragment.

using System.Collections.Generic;
using System.Xml.Linq;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Преобразования фрагмента: группы, выполняемые по порядку.
    /// </summary>
    public class TransformationContainer
    {
        private readonly List<TransformationGroup> _groups = new List<TransformationGroup>();

        /// <summary>
        /// Добавляет группу преобразований.
        /// </summary>
        public TransformationGroup AddBaseTransfGroup()
        {
            var group = new TransformationGroup(this);
            _groups.Add(group);
            return group;
        }

        public IList<TransformationGroup> GetBaseTransfGroups() => _groups.AsReadOnly();

        /// <summary>
        /// Удаляет группу преобразований по её номеру.
        /// </summary>
        public void DeleteBaseTransfGroup(int index)
        {
            if (index >= 0 && index < _groups.Count)
                _groups.RemoveAt(index);
        }

        internal int IndexOf(TransformationGroup group) => _groups.IndexOf(group);

        internal void Write(XElement element)
        {
            if (_groups.Count == 0)
                return;
            var transformations = new XElement("Transformations");
            foreach (var group in _groups)
                transformations.Add(group.ToXml());
            element.Add(transformations);
        }

        internal void Read(XElement element)
        {
            _groups.Clear();
            var transformations = element.Element("Transformations");
            if (transformations == null)
                return;
            foreach (var groupElement in transformations.Elements("Group"))
                AddBaseTransfGroup().FromXml(groupElement);
        }
    }
}
