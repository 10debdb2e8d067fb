// Stand-in for the SelroLia CAD host API (not the real host): the base of the 3D operations of a document.

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// 3D операция документа.
    /// </summary>
    public abstract class Operation : Object3D
    {
        protected Operation(Document document) : base(document)
        {
        }

        /// <summary>
        /// Операция, в которую входит эта операция (<c>null</c> для операции верхнего уровня).
        /// </summary>
        public Operation TopOperation { get; internal set; }

        /// <summary>
        /// Операция верхнего уровня (не входит в другую операцию).
        /// </summary>
        public bool TopLevel => TopOperation == null;
    }
}
