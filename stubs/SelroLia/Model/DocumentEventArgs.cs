// Stand-in for the SelroLia CAD host API (not the real host): document event arguments.

using System;

namespace SelroLia.Model
{
    public class DocumentEventArgs : EventArgs
    {
    }
}
