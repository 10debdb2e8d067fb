// Stand-in for the SelroLia CAD host API (not the real host): proxy upgrade arguments.

using System;

namespace SelroLia.Model.Model3D
{
    public class ProxyUpgradeArgs : EventArgs
    {
    }
}
