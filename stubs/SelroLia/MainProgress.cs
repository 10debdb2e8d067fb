// Stand-in for the SelroLia CAD host API (not the real host): the main window progress bar.

using System;

namespace SelroLia
{
    public class MainProgress : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
