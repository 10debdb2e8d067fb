// Stand-in for the SelroLia CAD host API (not the real host): end of a command.

using System;

namespace SelroLia.Command
{
    public delegate void ExitEventHandler(object sender, ExitEventArgs e);

    public class ExitEventArgs : EventArgs
    {
    }
}
