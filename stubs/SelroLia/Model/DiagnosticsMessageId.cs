// Stand-in for the SelroLia CAD host API (not the real host): the identifier of a diagnostics message.

namespace SelroLia.Model
{
    /// <summary>
    /// Идентификатор сообщения диагностики.
    /// </summary>
    public class DiagnosticsMessageId
    {
        internal DiagnosticsMessageId()
        {
        }
    }
}
