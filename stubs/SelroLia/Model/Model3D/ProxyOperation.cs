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
        /// Операцию можно подавить.
        /// </summary>
        public virtual bool CanBeSuppressed => true;

        /// <summary>
        /// Строит геометрию операции; <c>false</c> — построить не удалось.
        /// </summary>
        protected virtual bool MakeGeometry() => true;

        /// <summary>
        /// Сообщение диагностики можно добавить (операция в документе).
        /// </summary>
        protected bool CanAddDiagnosticsMessage() => Owner != null;

        /// <summary>
        /// Добавляет сообщение в диагностику документа операции.
        /// </summary>
        protected void AddDiagnosticsMessage(DiagnosticsMessage message)
        {
            Owner?.AddDiagnosticsMessage(message);
        }

        internal bool BuildGeometry() => MakeGeometry();
    }
}
