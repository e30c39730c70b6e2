// The first page of the comparison payoff settings dialog (the holder in ctlXHistoryRiskReward keeps it beside
// its ColorSettingsPanel; its controls are in OpenInterestPayoffPanel.Controls.cs) and the proxy wrappers the payoff
// controls call on it; no file of the tree holds this class. Each wrapper does what its name and arguments say; the
// trailing char/int arguments are obfuscation.
// GetPortfolioColor is not written: its four callers read four different colours under the one name.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using galdaLio.Strategies;

namespace Support
{
    internal sealed partial class OpenInterestPayoffPanel : UserControl
    {
        internal static Axis[] GetChartAxes(ChartArea area, int a, int b) { return area.Axes; }

        internal static LabelStyle GetLabelStyle(Axis axis, int a, int b) { return axis.LabelStyle; }

        internal static void DisposeCalculator<T>(T calculator, char a, int b) where T : class { (calculator as IDisposable)?.Dispose(); }

        internal static void SetAxisRange(Axis axis, double minimum, int a, int b) { axis.Minimum = minimum; }

        internal static void SetAxisRange<T>(T axis, double minimum, int a, int b) where T : Axis { axis.Minimum = minimum; }

        internal static void SetAxisTitle<T, S>(T axis, S title, int a, char b) where T : Axis { axis.Title = Convert.ToString(title); }

        internal static void SetGradientColors<T>(T table, Color[] colors, char a, int b) where T : SuperTabLinearGradientColorTable { table.Colors = colors; }

        internal static void SetStripLineBorderWidth(StripLine line, int width, int a, char b) { line.BorderWidth = width; }

        internal static void SetStripLineBorderWidth<T>(T line, int width, int a, char b) where T : StripLine { line.BorderWidth = width; }

        internal static SuperTabColorTable GetSuperTabColorTable<T>(T tabs, int a, int b) where T : SuperTabControl { return tabs.TabStripColor; }

        internal static void SetDataPointText<S, T>(T properties, S text, char a, int b) where T : DataPointCustomProperties { properties.LegendText = Convert.ToString(text); }

        internal static void SetSeriesYAxisType<T>(T series, AxisType type, int a, int b) where T : Series { series.YAxisType = type; }

        internal static bool GetFullRecalcFlag(StrategyContext strategy, int a, int b) { return strategy.FullRecalcFromCalendar; }
    }
}
