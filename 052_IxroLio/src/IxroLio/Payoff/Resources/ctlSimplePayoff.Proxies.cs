// Proxy wrappers and text getters the payoff controls call on this resource class (missing from the tree). The
// text getters read a resource table that is not in the source: they return no text. The other wrappers do what
// their name and arguments say; the trailing char/int arguments are obfuscation.
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Resources
{
    internal static partial class ctlSimplePayoff
    {
        internal static DataFeed.Periodicity GetPeriodicity<T0>(T0 pair, int a, int b) where T0 : DataFeed.PeriodicityPair { return pair.Periodicity; }

        internal static string GetAxisText() { return ""; }
        internal static string GetChartText() { return ""; }
        internal static string GetHeaderText() { return ""; }
        internal static string GetLegendText() { return ""; }
        internal static string GetSubtitleText() { return ""; }
        internal static string GetTitleText() { return ""; }
        internal static string GetTooltipText() { return ""; }

        internal static void SetToolStripItemTag(ToolStripMenuItem item, object tag, int a, int b) { item.Tag = tag; }

        internal static void SetSeriesChartArea<T0, T1>(T1 series, T0 chartArea, char a, int b) where T1 : Series { series.ChartArea = chartArea as string; }

        internal static bool IsInfiniteValue(double value, int a, char b) { return double.IsInfinity(value); }

        internal static void SetTitleText<T0, T1>(T0 title, T1 text, char a, int b) where T0 : Title { title.Text = text as string; }

        internal static TickMark GetMajorTickMark<T0>(T0 axis, int a, int b) where T0 : Axis { return axis.MajorTickMark; }

        internal static string GetSecurityName<T0>(T0 security, int a, int b) where T0 : galdaLio.Security { return security.Name; }

        internal static System.Drawing.Color MakeColorFromArgb(int alpha, System.Drawing.Color color, int a, char b) { return System.Drawing.Color.FromArgb(alpha, color); }
    }
}
