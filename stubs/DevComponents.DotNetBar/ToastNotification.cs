// Stands in for DevComponents DotNetBar's ToastNotification: a short message shown over a control for a given time
// (here a tooltip at the control's centre); only the member the program calls.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public static class ToastNotification
    {
        public static void Show(Control parent, string message, int timeoutInterval)
        {
            if (parent == null || parent.IsDisposed || string.IsNullOrEmpty(message))
                return;
            ToolTip tip = new ToolTip();
            tip.Show(message, parent, new Point(parent.Width / 2, parent.Height / 2), timeoutInterval);
        }
    }
}
