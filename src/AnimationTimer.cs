/*
 * Raises Tick about every 50 ms. Each Tick passes the wall-clock milliseconds elapsed since the
 * previous tick, so late timer messages give a larger delta. Start and StopIfEnabled do nothing
 * when the timer is already in the requested state. Otherwise they raise OnAnimationStart or
 * OnAnimationStop.
 */
using System;
using System.Windows.Forms;

namespace SelroLia.Gears.Plugin
{
    internal class AnimationTimer
    {
        private static readonly int TimerInterval = 50; // ms

        public delegate void TimerDelegate(double deltaTime);
        public event TimerDelegate Tick;

        private readonly Timer _animationTimer;
        private long _lastTick;

        public bool Reverse { get; set; }

        public bool IsRunning => _animationTimer.Enabled;

        public event EventHandler OnAnimationStart;
        public event EventHandler OnAnimationStop;

        public AnimationTimer()
        {
            _animationTimer = new Timer() { Interval = TimerInterval };
            _lastTick = DateTime.Now.Ticks;
            _animationTimer.Tick += OnTick;
        }

        public void OnTick(object sender, EventArgs e)
        {
            long now = DateTime.Now.Ticks;
            long dt = now - _lastTick;
            _lastTick = now;

            // The delta is truncated to whole milliseconds. For example, 523,000 ticks is 52.3 ms,
            // which is passed as 52.
            double deltaTime = (int)(new TimeSpan(dt)).TotalMilliseconds;
            Tick?.Invoke(deltaTime);
        }

        public void Start()
        {
            if (!_animationTimer.Enabled)
            {
                _animationTimer.Start();
                OnAnimationStart?.Invoke(this, EventArgs.Empty);
                // Resetting here makes the first tick measure from Start, not from construction or
                // the last stop.
                _lastTick = DateTime.Now.Ticks;
            }
        }

        public void StopIfEnabled()
        {
            if (_animationTimer.Enabled)
            {
                _animationTimer.Stop();
                OnAnimationStop?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
