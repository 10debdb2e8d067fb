// Stand-in for the SelroLia CAD host API (not the real host): the progress bar of the main window.

using System;
using System.Collections.Generic;

namespace SelroLia
{
    /// <summary>
    /// Индикатор хода выполнения в главном окне.
    /// </summary>
    public class MainProgress : IDisposable
    {
        private readonly List<string> _messages = new List<string>();

        public MainProgress(int Min, uint Max)
        {
            this.Min = Min;
            this.Max = Max;
            Position = Min;
        }

        public MainProgress(int Min, int Max) : this(Min, (uint)Math.Max(Max, 0))
        {
        }

        public int Min { get; }

        public uint Max { get; }

        /// <summary>
        /// Текущий шаг.
        /// </summary>
        public long Position { get; private set; }

        /// <summary>
        /// Сообщения пройденных шагов.
        /// </summary>
        public IList<string> Messages => _messages.AsReadOnly();

        /// <summary>
        /// Индикатор закрыт.
        /// </summary>
        public bool Closed { get; private set; }

        /// <summary>
        /// Переходит к следующему шагу и показывает его сообщение.
        /// </summary>
        public void Step(string message)
        {
            if (Position < Max)
                Position++;
            _messages.Add(message);
        }

        public void Dispose()
        {
            Closed = true;
        }
    }
}
