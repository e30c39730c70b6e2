// Proxy wrappers the payoff controls call on ColorSettingsPanel (missing from the tree); each does what its name and
// arguments say, the trailing char/int arguments are obfuscation.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Support
{
    internal sealed partial class ColorSettingsPanel
    {
        internal static double GetUnderlyingNetPrice<T0>(T0 underlying, DateTime analysisDate, DateTime finalDateTime, double lastPrice, int a, int b) where T0 : galdaLio.Underlyings.Underlying { return underlying.GetNetPrice(analysisDate, finalDateTime, lastPrice); }

        internal static galdaLio.Strategies.StrategyMonetaryExchangeInfo GetMonetaryExchangeInfo<T0>(T0 strategy, int a, int b) where T0 : galdaLio.Strategies.StrategyContext { return strategy.MonetaryExchangeInfo; }

        internal static galdaLio.Strategies.StrategyMonetaryExchangeInfo FindStrategyCurrency<T0>(T0 strategy, int a, int b) where T0 : galdaLio.Strategies.StrategyContext { return strategy.MonetaryExchangeInfo; }

        internal static galdaLio.Strategies.StrategyContext.Properties GetSelectedGreek<T0>(T0 template, int a, int b) where T0 : galdaLio.Strategies.PayoffChartTemplate { return template.SelectedGreek; }

        internal static bool IsInvalidValue(double value, int a, int b) { return double.IsNaN(value); }

        internal static bool IsUndefinedValue(double value, int a, int b) { return double.IsNaN(value); }

        internal static void SetChartBackColor<T0>(T0 chart, Color color, int a, int b) where T0 : Chart { chart.BackColor = color; }

        internal static bool IsNaNValue(double value, char a, int b) { return double.IsNaN(value); }

        internal static bool IsNotANumber(double value, char a, int b) { return double.IsNaN(value); }

        internal static object MergeDelegates<T0, T1>(T0 first, T1 second, int a, char b) where T0 : Delegate where T1 : Delegate { return Delegate.Combine(first, second); }

        internal static void SetTitleForeColor<T0>(T0 title, Color color, int a, int b) where T0 : Title { title.ForeColor = color; }

        internal static DataPointCollection GetSeriesPoints<T0>(T0 series, int a, int b) where T0 : Series { return series.Points; }

        // Both callers (ctlXHistoryRiskReward.DataUpdates) take true as "differ": an open session (id not empty) is reused, a tick of
        // another session is dropped.
        internal static bool CompareGuids(Guid first, Guid second, char a, int b) { return first != second; }

        internal static ElementPosition GetAreaPosition<T0>(T0 area, int a, char b) where T0 : ChartArea { return area.Position; }

        internal static string GetControlToolTip(ToolTip toolTip, Label label, char a, int b) { return toolTip.GetToolTip(label); }

        internal static bool IsEmptyValue(double value, char a, int b) { return double.IsNaN(value); }
    }
}
