// Stand-in for the SelroLia CAD host API (not the real host): the factory through which the host creates a plug-in.

namespace SelroLia
{
    public class PluginFactory
    {
    }
}
