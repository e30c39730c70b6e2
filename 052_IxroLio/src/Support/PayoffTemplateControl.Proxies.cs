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
        internal static galdaLio.Strategies.PayoffChartData CreatePayoffChartData<T0>(T0 strategy, double xMin, double xMax, int numSteps, ref System.DateTime expiryDate, ref System.DateTime atNowDate, ref System.DateTime montecarloDate, bool applyCurrencyConversion, bool calculateSuspended, bool syncAtNow, int a, int b) where T0 : galdaLio.Strategies.StrategyContext { return strategy.GetPayoffChartData(xMin, xMax, numSteps, ref expiryDate, ref atNowDate, ref montecarloDate, applyCurrencyConversion, calculateSuspended, syncAtNow); }

        internal static void UpdateControl<T0>(T0 control, int a, int b) where T0 : System.Windows.Forms.Control { control.Update(); }

        internal static PayoffChartTemplate GetPayoffTemplate<T0>(T0 strategy, int a, int b) where T0 : StrategyContext { return strategy.PayoffTemplate; }

        internal static double[] GetYValues<T0>(T0 point, int a, char b) where T0 : DataPoint { return point.YValues; }

        internal static void SetTabAlignment<T0>(T0 tabs, eTabStripAlignment alignment, int a, char b) where T0 : SuperTabControl { tabs.TabAlignment = alignment; }

        internal static void SetBorderDashStyle(StripLine stripLine, ChartDashStyle style, int a, int b) { stripLine.BorderDashStyle = style; }

        internal static void SetLongValue(calneVo.ThreadSafeLong target, long value, int a, char b) { target.Value = value; }

        internal static void SetChecked<T0>(T0 item, bool value, int a, int b) where T0 : ToolStripMenuItem { item.Checked = value; }

        internal static System.Drawing.Color MakeColor(int red, int green, int blue, int a, int b) { return System.Drawing.Color.FromArgb(red, green, blue); }
    }
}
