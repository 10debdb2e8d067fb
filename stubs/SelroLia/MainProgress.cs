// Stand-in for the SelroLia CAD host API (not the real host): the progress bar of the main window.

using System;

namespace SelroLia
{
    /// <summary>
    /// Индикатор хода выполнения в главном окне.
    /// </summary>
    public class MainProgress : IDisposable
    {
        public MainProgress(int Min, uint Max)
        {
        }

        public MainProgress(int Min, int Max) : this(Min, (uint)Math.Max(Max, 0))
        {
        }

        /// <summary>
        /// Переходит к следующему шагу (здесь не показывается).
        /// </summary>
        public void Step(string message)
        {
        }

        public void Dispose()
        {
        }
    }
}
