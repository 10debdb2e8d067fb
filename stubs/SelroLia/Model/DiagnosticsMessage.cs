// Stand-in for the SelroLia CAD host API (not the real host): a diagnostics message.

namespace SelroLia.Model
{
    public class DiagnosticsMessage
    {
    }
}
