// Stand-in for the SelroLia CAD host API (not the real host): the diagnostics messages of a document.

using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Model
{
    /// <summary>
    /// Сообщения диагностики документа.
    /// </summary>
    public class DiagnosticsContainer
    {
        private readonly List<KeyValuePair<DiagnosticsMessageId, DiagnosticsMessage>> _messages = new List<KeyValuePair<DiagnosticsMessageId, DiagnosticsMessage>>();

        /// <summary>
        /// Добавляет сообщение.
        /// </summary>
        public DiagnosticsMessageId Add(DiagnosticsMessage message)
        {
            var id = new DiagnosticsMessageId();
            _messages.Add(new KeyValuePair<DiagnosticsMessageId, DiagnosticsMessage>(id, message));
            return id;
        }

        /// <summary>
        /// Удаляет сообщение.
        /// </summary>
        public void Remove(DiagnosticsMessageId id) => _messages.RemoveAll(pair => pair.Key == id);

        public IEnumerable<DiagnosticsMessage> AsEnumerable() => _messages.Select(pair => pair.Value).ToList();

        public int Count => _messages.Count;
    }
}
