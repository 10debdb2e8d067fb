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
        /// <summary>
        /// An index must stay below this, or its code runs into the next array's range. Example:
        /// code 3, index 7 gives 100000 + 3 * 1000 + 7 = 103007.
        /// </summary>
        private const int MaxElements = 1000;

        /// <summary>
        /// Возвращает ссылку по указанному индексу или null, если её нет (конец массива).
        /// У привязанного к операции объекта ссылка читается у операции-владельца (например, после открытия документа).
        /// </summary>
        public T GetValue(int index)
        {
            // A cached non-null entry is returned even for an out-of-range index. Only misses are
            // bounds-checked and read from the owner operation.
            if (_objects.TryGetValue(index, out var value) && value != null)
                return value;
            if (index < 0 || index >= MaxElements || _owner.Owner == null)
                return null;

            value = _owner.Owner.GetReference(GetCode(index))?.Object as T;
            // A found reference is cached, so the owner is read once per index. A null result is
            // not cached and is read again on the next call.
            if (value != null)
                SetValue(value, index);
            return value;
        }

        /// <summary>
        /// Устанавливает ссылку по указанному индексу и передаёт её операции-владельцу, если объект к ней привязан.
        /// </summary>
        public void SetReference(T source, int index)
        {
            // The local cache is updated even when there is no owner operation.
            SetValue(source, index);
            if (_owner.Owner != null)
                _owner.Owner.SetReference(GetCode(index), source == null ? null : new ModelObject.Reference(source));
        }

        private int GetCode(int index)
        {
            return ElementCodeBase + _code * MaxElements + index;
        }
    }
}
