using SelroLia.Model;

namespace SelroLia.Gears.Plugin.ProxyObjects
{
    public partial class ReferenceArrayHolder<T>
    {
        /// <summary>
        /// Коды ссылок элементов массива лежат вне кодов одиночных ссылок и параметров (ParametersOffset + n):
        /// элемент index массива с кодом code хранится под кодом ElementCodeBase + code * MaxElements + index.
        /// </summary>
        private const int ElementCodeBase = 100000;
        private const int MaxElements = 1000;

        /// <summary>
        /// Возвращает ссылку по указанному индексу или null, если её нет (конец массива).
        /// </summary>
        public T GetValue(int index)
        {
            return _objects.TryGetValue(index, out var value) ? value : null;
        }

        /// <summary>
        /// Устанавливает ссылку по указанному индексу и передаёт её операции-владельцу, если объект к ней привязан.
        /// </summary>
        public void SetReference(T source, int index)
        {
            SetValue(source, index);
            if (_owner.Owner != null)
                _owner.Owner.SetReference(ElementCodeBase + _code * MaxElements + index, source == null ? null : new ModelObject.Reference(source));
        }
    }
}
