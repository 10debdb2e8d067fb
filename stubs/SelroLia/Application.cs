// Stand-in for the SelroLia CAD host API (not the real host): the CAD application: documents, resources, units, licences.

namespace SelroLia
{
    public class Application
    {
    }
}
