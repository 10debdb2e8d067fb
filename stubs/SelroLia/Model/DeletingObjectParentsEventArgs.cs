// Stand-in for the SelroLia CAD host API (not the real host): event arguments.

using System;

namespace SelroLia.Model
{
    public class DeletingObjectParentsEventArgs : EventArgs
    {
    }
}
