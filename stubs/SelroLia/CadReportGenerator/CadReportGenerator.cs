// Stand-in for the SelroLia CAD host API (not the real host): report generator.

namespace SelroLia.CadReportGenerator
{
    public class CadReportGenerator
    {
    }
}
