// The members ctlCombinedPayoff's pieces call and no file holds. The proxy wrappers do what their name and
// arguments say (the trailing char/int arguments are obfuscation); the forms without keys are the ones the pieces call.
// Where a call's meaning can't be worked out, the member does the least its callers need and says so.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using zalneBex;

namespace IxroLio.Payoff.Resources
{
    internal static partial class ctlCombinedPayoff
    {
        // The payoff axis title: its text table is not in the source, so it gives no text.
        internal static string GetLocalizedString() { return ""; }
    }

    internal static partial class ctlXHistoryRiskReward
    {
        internal static ChartDashStyle ToChartDashStyle(DashStyle style) { return PortfolioViewPayoffSettings.GetDashStyle(style); }

        // No file says which strategies a portfolio hides from this chart: none is hidden.
        internal static bool IsStrategyHidden(PortfolioData portfolio, StrategyContext strategy) { return false; }
    }

    internal static partial class ctlSimplePayoff
    {
        // No file says which strategies of a portfolio are user-defined here: none is, so every strategy is summed.
        internal static bool IsUserDefined(PortfolioData portfolio, StrategyContext strategy) { return false; }
    }
}

namespace IxroLio.Payoff.Controls
{
    internal static class Base
    {
        internal static void TerminateThreadWhenDisposing(Thread thread) { thread.Abort(); }
    }

    internal static class StaticFlags
    {
        // Set by no file: every strategy is valued to its own expiry.
        internal static bool IsSpotX;
    }

    public partial class ctlChartsCompound
    {
        internal static Logger GetLogger() { return Logger.Iceberg; }

        internal static PortfolioViewPayoffSettings GetPortfolioPayoffSettings(PortfolioViewSettings settings) { return settings.Payoff; }

        internal static DashStyle GetSingleStrategyDashStyle(PortfolioViewPayoffSettings settings) { return settings.SingleStrategyDashStyle; }
    }

    public partial class ctlComparisonPayoff
    {
        internal static int GetSingleStrategyWidth(PortfolioViewPayoffSettings settings) { return settings.SingleStrategyWidth; }
    }

    public partial class ctlXHistoryRiskReward
    {
        internal static PortfolioViewSettings GetChartsViewSettings(PortfolioData portfolio) { return portfolio.ChartsViewSettings; }

        internal static PortfolioViewSettings GetChartsViewSettings(PortfolioData portfolio, char a, int b) { return portfolio.ChartsViewSettings; }
    }
}

namespace IxroLio.Payoff.Forms
{
    public partial class frmComparisonPayoffSettings
    {
        internal static bool IsSuspended(StrategyContext strategy) { return strategy.Suspended; }
    }

    public partial class ctlPayoffTemplateGammaExposure
    {
        internal static void Pause(int milliseconds) { Thread.Sleep(milliseconds); }
    }
}

namespace Support
{
    sealed partial class PayoffTemplateControl
    {
        internal static PortfolioViewPayoffSettings GetPayoffSettings(PortfolioViewSettings settings) { return settings.Payoff; }

        // A colour of the payoff settings chosen by (key1 XOR key2) - 109, pinned by ctlCombinedPayoff.ApplyTemplate:
        // 0 the loss colour (beside GetSettingColor's profit colour), 3 the axes' major grid, 4 the centre strip line
        // on the X axis. Selectors 1 and 2 (two colours both given to the chart's BackColor, one after the other) are
        // not pinned: they give Color.Empty.
        internal static Color GetSettingsColor(PortfolioViewPayoffSettings settings, int key1, int key2)
        {
            switch ((key1 ^ key2) - 109)
            {
                case 0:
                    return settings.NegativeValueColor;
                case 3:
                    return settings.GridColor;
                case 4:
                    return settings.CenterLineColor;
                default:
                    return Color.Empty;
            }
        }

        // Which colour of the legend item is set is not pinned by its one caller (ctlCombinedPayoff.AddSeriesLegendItem,
        // which sets the item's colour itself right after): no effect.
        internal static void SetLegendColors<T0>(T0 item, Color color, int a, int b) where T0 : LegendItem { }
    }
}
