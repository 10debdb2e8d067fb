// Stand-in for the SelroLia CAD host API (not the real host): arguments of document events.

using System;

namespace SelroLia.Model
{
    /// <summary>
    /// Аргументы событий документа.
    /// </summary>
    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
    }
}
