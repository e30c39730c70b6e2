// Proxy wrappers the payoff controls call on ctlPortfolioHistoryDataColors (missing from the tree); each does what
// its name and arguments say, the trailing char/int arguments are obfuscation.
using System.Windows.Forms;

namespace IxroLio.Payoff.Forms
{
    public partial class ctlPortfolioHistoryDataColors
    {
        internal static object GetItemTag<T0>(T0 item, int a, int b) where T0 : ToolStripItem { return item.Tag; }

        internal static void SetTimerEnabled<T0>(T0 timer, bool enabled, int a, int b) where T0 : Timer { timer.Enabled = enabled; }

        internal static void SetControlDock<T0>(T0 control, DockStyle dock, int a, int b) where T0 : Control { control.Dock = dock; }
    }
}
