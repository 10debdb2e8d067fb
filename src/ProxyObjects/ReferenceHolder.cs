using System.Collections;
using System.Collections.Generic;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin.ProxyObjects
{
    /// <summary>
    /// Класс - наследник для NST свойства, типа Reference.
    /// Необходим в случаях, когда свойство нельзя сделать NST, например, когда Reference
    /// указывается на ProxyOperation (а не на объект под операцией) - тип реперного свойства может быть только local,
    /// собственность NST.
    /// </summary>
    public abstract class ReferenceHolder
    {
        /// <summary>
        /// Get referenced value
        /// </summary>
        public abstract ModelObject GetValue();

        /// <summary>
        /// Set referenced value
        /// </summary>
        /// <param name="val">Reference value</param>
        public abstract void SetValue(ModelObject val);

        /// <summary>
        /// Устанавливает базу для приведения типов, должна вызываться в GetReference() и SetReference().
        /// Нужна для того, чтобы при удалении документа опорный объект тоже удалялся.
        /// </summary>
        /// <param name="obj">Объект к которому должна быть приведена ссылка в методах GetReference и SetReference</param>
        public abstract void SetReferenceBase(ModelObject obj);

        public abstract void ReleaseReference();
    }

    /// <summary>
    /// Класс - наследник для NST свойства, типа ReferenceArray.
    /// Необходим в тех же случаях, что и ReferenceHolder.
    /// </summary>
    /// <typeparam name="T">Тип ссылки</typeparam>
    public partial class ReferenceArrayHolder<T> : IEnumerable<T> where T : ModelObject
    {
        /// <summary>
        /// Keyed by index, so indices may be sparse, negative or set in any order.
        /// </summary>
        private readonly Dictionary<int, T> _objects;
        private ProxyObject3D _owner;
        private int _code;

        public ReferenceArrayHolder(int code, ProxyObject3D owner)
        {
            _code = code;
            _owner = owner;
            _objects = new Dictionary<int, T>();
        }

        /// <summary>
        /// Устанавливает ссылку по указанному индексу
        /// </summary>
        public void SetValue(T value, int index)
        {
            // Setting an index that already exists replaces its reference.
            if (_objects.ContainsKey(index))
            {
                _objects[index] = value;
            }
            else
            {
                _objects.Add(index, value);
            }
        }

        /// <summary>
        /// After this, enumeration yields nothing until values are set again.
        /// </summary>
        public void ReleaseReferences()
        {
            _objects.Clear();
        }
        
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Walks indices from 0 and stops at the first one where GetValue returns null, so
            // entries past a gap or a null value are never yielded.
            var i = 0;
            while (true)
            {
                var value = GetValue(i);
                if (value == null) break;
                yield return value;
                ++i;
            }
        }
    }

    /// <summary>
    /// Enumerator with the same stop rule as GetEnumerator. It starts at -1, so the first MoveNext
    /// reads index 0.
    /// </summary>
    internal class ReferenceArrayHolderEnumerator<T> : IEnumerator<T> where T : ModelObject
    {
        private ReferenceArrayHolder<T> _holder;

        public ReferenceArrayHolderEnumerator(ReferenceArrayHolder<T> referenceArrayHolder)
        {
            _holder = referenceArrayHolder;
        }

        int position = -1;

        public T Current
        {
            get
            {
                var current = _holder.GetValue(position);

                // Throws when the value at the current position is null, for example after
                // MoveNext has returned false.
                if (current == null) throw new System.InvalidOperationException();
                
                return current;
            }
        }

        object IEnumerator.Current => Current;

        public void Dispose()
        {
        }

        public bool MoveNext()
        {
            position++;

            return _holder.GetValue(position) != null;
        }

        public void Reset()
        {
            position = -1;
        }
    }
}
