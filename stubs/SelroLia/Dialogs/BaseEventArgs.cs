// Stand-in for the SelroLia CAD host API (not the real host): data of a dialog control's event.

using System;

namespace SelroLia.Dialogs
{
    public class BaseEventArgs : EventArgs
    {
    }
}
