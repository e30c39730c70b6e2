// Proxy wrappers the payoff controls call on frmComparisonPayoffSettings (missing from the tree); each does what its
// name and arguments say, the trailing char/int arguments are obfuscation.
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Forms
{
    public partial class frmComparisonPayoffSettings
    {
        internal static int GetSelectedTabIndex<T0>(T0 tabs, int a, int b) where T0 : DevComponents.DotNetBar.SuperTabControl { return tabs.SelectedTabIndex; }

        internal static StripLinesCollection GetStripLines(Axis axis, int a, int b) { return axis.StripLines; }

        internal static Control FindControlByHandle(IntPtr handle, int a, int b) { return Control.FromHandle(handle); }
    }
}
