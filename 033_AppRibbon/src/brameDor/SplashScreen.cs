// The splash window the start shows while MainForm sets up (its class was not in the source): a plain
// borderless window whose one line of text SetMessage replaces.
using System.Drawing;
using System.Windows.Forms;

namespace brameDor
{
    internal sealed partial class SplashScreen : Form
    {
        private static SplashScreen current;
        private readonly Label messageLabel = new Label();

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 120);
            messageLabel.Dock = DockStyle.Bottom;
            messageLabel.Height = 28;
            messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(messageLabel);
            current = this;
        }

        public void SetVisible(bool visible)
        {
            Visible = visible;
            if (visible)
                Refresh();
        }

        /// <summary>
        /// Shows the message on the open splash window; without one it does nothing.
        /// </summary>
        public static void SetMessage(string message)
        {
            SplashScreen splash = current;
            if (splash == null || splash.IsDisposed)
                return;
            splash.messageLabel.Text = message;
            splash.messageLabel.Refresh();
        }
    }
}
