// Stand-in for the SelroLia CAD host API (not the real host): the type of a diagnostics message.

namespace SelroLia.Model
{
    /// <summary>
    /// Тип сообщения диагностики.
    /// </summary>
    public enum DiagnosticsMessageType
    {
        Information,
        Warning,
        Error
    }
}
