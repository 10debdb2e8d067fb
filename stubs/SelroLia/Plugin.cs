// Stand-in for the SelroLia CAD host API (not the real host): the base class of a plug-in.

namespace SelroLia
{
    public class Plugin
    {
    }
}
