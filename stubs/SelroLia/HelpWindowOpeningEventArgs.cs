// Stand-in for the SelroLia CAD host API (not the real host): arguments of the help window opening.

using System;

namespace SelroLia
{
    public class HelpWindowOpeningEventArgs : EventArgs
    {
    }
}
