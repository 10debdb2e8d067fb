// Stand-in for the SelroLia CAD host API (not the real host): a message in the diagnostics of a document.

using SelroLia.Model.Model3D;

namespace SelroLia.Model
{
    /// <summary>
    /// Сообщение диагностики документа.
    /// </summary>
    public class DiagnosticsMessage
    {
        public DiagnosticsMessage(DiagnosticsMessageType type, string text) : this(type, text, null)
        {
        }

        public DiagnosticsMessage(DiagnosticsMessageType type, string text, Operation operation)
        {
            Type = type;
            Text = text;
        }

        public DiagnosticsMessageType Type { get; }

        public string Text { get; }
    }
}
