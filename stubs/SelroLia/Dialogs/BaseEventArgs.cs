// Stand-in for the SelroLia CAD host API (not the real host): data of a dialog control's event.
// In the root namespace: the plug-in's handlers name it without importing SelroLia.Dialogs.

using System;

namespace SelroLia
{
    public class BaseEventArgs : EventArgs
    {
    }
}
