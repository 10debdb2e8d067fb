// Stand-in for the SelroLia CAD host API (not the real host): start of a command.

using System;

namespace SelroLia.Command
{
    public delegate void InitializeEventHandler(object sender, InitializeEventArgs e);

    public class InitializeEventArgs : EventArgs
    {
    }
}
