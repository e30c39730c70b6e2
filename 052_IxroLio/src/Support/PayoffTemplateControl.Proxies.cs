// Proxy wrappers the payoff controls call on PayoffTemplateControl (missing from the tree); each does what its name
// and arguments say, the trailing char/int arguments are obfuscation.
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using galdaLio.Strategies;

namespace Support
{
    sealed partial class PayoffTemplateControl
    {
        internal static PayoffChartTemplate GetPayoffTemplate<T0>(T0 strategy, int a, int b) where T0 : StrategyContext { return strategy.PayoffTemplate; }

        internal static double[] GetYValues<T0>(T0 point, int a, char b) where T0 : DataPoint { return point.YValues; }

        internal static void SetTabAlignment<T0>(T0 tabs, eTabStripAlignment alignment, int a, char b) where T0 : SuperTabControl { tabs.TabAlignment = alignment; }

        internal static void SetBorderDashStyle(StripLine stripLine, ChartDashStyle style, int a, int b) { stripLine.BorderDashStyle = style; }

        internal static void SetLongValue(calneVo.ThreadSafeLong target, long value, int a, char b) { target.Value = value; }

        internal static void SetChecked<T0>(T0 item, bool value, int a, int b) where T0 : ToolStripMenuItem { item.Checked = value; }

        internal static System.Drawing.Color MakeColor(int red, int green, int blue, int a, int b) { return System.Drawing.Color.FromArgb(red, green, blue); }
    }
}
