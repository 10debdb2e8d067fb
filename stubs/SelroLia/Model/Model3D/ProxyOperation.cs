// Stand-in for the SelroLia CAD host API (not the real host): a plug-in's operation (an object that builds part of the 3D model).

using System;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Операция приложения. САПР перестраивает её через <see cref="MakeGeometry"/>.
    /// </summary>
    public abstract class ProxyOperation : ProxyObject3D
    {
        protected ProxyOperation()
        {
        }

        protected ProxyOperation(IntPtr OwnerHandle) : base(OwnerHandle)
        {
        }

        /// <summary>
        /// Операция документа, которая держит объект.
        /// </summary>
        public ExternalOperation Operation => Owner;

        /// <summary>
        /// Строит геометрию операции; <c>false</c> — построить не удалось.
        /// </summary>
        protected virtual bool MakeGeometry() => true;

        internal bool BuildGeometry() => MakeGeometry();
    }
}
