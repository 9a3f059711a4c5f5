using System;
using System.Windows.Forms;

namespace Guna.UI2.Material.Animation
{
    /// <summary>
    /// Runs a progress from 0 to 1 (or back to 0) over a short time on a Windows Forms Timer, and
    /// tells its owner on each step so that the owner repaints the blend.
    /// </summary>
    public class AnimationManager
    {
        private readonly Timer timer = new Timer { Interval = 15 };
        private double progress;
        private bool forward;

        public AnimationManager()
        {
            timer.Tick += (s, e) =>
            {
                progress = forward ? Math.Min(1, progress + Increment) : Math.Max(0, progress - Increment);
                if (progress == 0 || progress == 1)
                    timer.Stop();
                OnAnimationProgress?.Invoke(this, EventArgs.Empty);
            };
        }

        /// <summary>
        /// The part of the way that one step goes.
        /// </summary>
        public double Increment { get; set; } = 0.08;

        public event EventHandler OnAnimationProgress;

        public double GetProgress()
        {
            return progress;
        }

        public void SetProgress(double value)
        {
            progress = Math.Max(0, Math.Min(1, value));
        }

        public bool IsAnimating()
        {
            return timer.Enabled;
        }

        /// <summary>
        /// Runs the progress towards 1 (forward) or towards 0 from where it stands.
        /// </summary>
        public void StartNewAnimation(bool forward)
        {
            this.forward = forward;
            timer.Start();
        }

        /// <summary>
        /// Runs towards 1 (on) or 0 when animated, else sets the progress there at once.
        /// </summary>
        public void Animate(bool animated, bool on)
        {
            if (animated)
                StartNewAnimation(on);
            else
                SetProgress(on ? 1 : 0);
        }
    }
}
