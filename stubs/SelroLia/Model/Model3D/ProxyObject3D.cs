// Stand-in for the SelroLia CAD host API (not the real host): the base of the 3D objects a plug-in keeps in a document.

using System;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// 3D объект приложения в документе.
    /// </summary>
    public abstract class ProxyObject3D : ProxyObject
    {
        protected ProxyObject3D()
        {
        }

        protected ProxyObject3D(IntPtr OwnerHandle) : base(OwnerHandle)
        {
        }
    }
}
