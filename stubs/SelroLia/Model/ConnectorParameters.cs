// Stand-in for the SelroLia CAD host API (not the real host): connector parameters.

namespace SelroLia.Model
{
    public class ConnectorParameters
    {
    }
}
