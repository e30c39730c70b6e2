using System;
using System.Windows.Forms;

namespace veltaNix
{
    public partial class frmAlertNotify
    {
        private Timer m_fadeTimer;
        private int m_fadeTicks;

        /// <summary>
        /// Mono's Windows Forms has no Control.LogicalToDeviceUnits; this scales by the screen's
        /// DPI in the same way (96 DPI is one to one).
        /// </summary>
        private new int LogicalToDeviceUnits(int value)
        {
            using (var g = CreateGraphics())
                return (int)Math.Round(value * g.DpiX / 96f);
        }

        /// <summary>
        /// True once the window has begun to fade out.
        /// </summary>
        public bool IsFading { get; private set; }

        /// <summary>
        /// Shows the window. While it does not hold the focus it stays five seconds, then fades out
        /// and closes; taking the focus stops the fading.
        /// </summary>
        public void FadeIfNotFocused()
        {
            if (!Visible)
                Show();
            Opacity = 1;
            IsFading = false;
            m_fadeTicks = 0;
            if (m_fadeTimer == null)
            {
                m_fadeTimer = new Timer { Interval = 100 };
                m_fadeTimer.Tick += (s, e) =>
                {
                    if (ContainsFocus) { m_fadeTicks = 0; IsFading = false; Opacity = 1; return; }
                    if (++m_fadeTicks <= 50)
                        return;
                    IsFading = true;
                    Opacity -= 0.05;
                    if (Opacity <= 0.05) { m_fadeTimer.Stop(); Close(); }
                };
                FormClosed += (s, e) => m_fadeTimer.Dispose();
            }
            m_fadeTimer.Start();
        }
    }
}
