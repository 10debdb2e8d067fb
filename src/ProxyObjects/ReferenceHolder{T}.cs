/*
 * Resolves a typed model object by an integer code through the owning proxy's owner and caches it.
 * Setters either touch only the cache or also record the reference in the owner's table.
 */
using SelroLia.Model;

namespace SelroLia.Gears.Plugin.ProxyObjects
{
    public class ReferenceHolder<T> : ReferenceHolder where T : ModelObject
    {
        private T _object;

        private SelroLia.Model.Model3D.ProxyObject3D _owner;
        private int _code;

        public ReferenceHolder(int code, SelroLia.Model.Model3D.ProxyObject3D owner)
        {
            _code = code;
            _owner = owner;
            _object = default(T);
        }

        public T Value
        {
            get
            {
                // Looks up only while the cache is empty and the owner is attached. A missing
                // entry or wrong type yields null, so the next read tries again.
                if (_object == null && _owner.Owner != null)
                    _object = _owner.Owner.GetReference(_code)?.Object as T;
                return _object;
            }
            set
            { 
                _object = value;
            }
        }

        public override ModelObject GetValue()
        {
            return Value;
        }

        public void SetReference(T source)
        {
            // Records under the code when attached, storing null for a null source, then caches
            // it.
            if (_owner.Owner != null)
                _owner.Owner.SetReference(_code, source == null ? null : new ModelObject.Reference(source));
            _object = source;
        }

        public override void SetValue(ModelObject val)
        {
            // Changes only the cache. A value of another type becomes null.
            _object = val as T;
        }

        public override void SetReferenceBase(ModelObject obj)
        {
            SetReference(obj as T);
        }

        public override void ReleaseReference()
        {
            // Emptying the cache makes the next Value read resolve from the owner again.
            _object = default(T);
        }
    }
}
