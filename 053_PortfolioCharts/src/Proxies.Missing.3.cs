using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // Wrappers the portfolio window's files call on these classes and no file holds, each doing what its
    // name and arguments say; the trailing key arguments are obfuscation and are not read.

    internal sealed partial class SuspendedStrategyPair
    {
        internal static ChartAreaCollection GetChartAreas<T0>(T0 chart, int key1, int key2) where T0 : Chart
        {
            return chart.ChartAreas;
        }
    }

    internal sealed partial class QuickAlertsPanel
    {
        internal static ChartAreaCollection GetChartAreas<T0>(T0 chart, int key1, int key2) where T0 : Chart
        {
            return chart.ChartAreas;
        }
    }

    internal sealed partial class CashFlowSettingsPanel
    {
        internal static SeriesCollection GetChartSeries<T0>(T0 chart, int key1, int key2) where T0 : Chart
        {
            return chart.Series;
        }
    }

    internal abstract partial class SecurityPricer
    {
        internal static double ComputeAbsoluteValue(double value, int key1, int key2)
        {
            return Math.Abs(value);
        }
    }

    internal sealed partial class PortfolioSettingsForm
    {
        internal static double ComputeAbsoluteValue(double value, int key1, int key2)
        {
            return Math.Abs(value);
        }

        internal static PortfolioViewSettings GetChartsViewSettings<T0>(T0 portfolio, int key1, int key2) where T0 : PortfolioData
        {
            return portfolio.ChartsViewSettings;
        }
    }

    internal sealed partial class PortfolioTabsControl
    {
        internal static DateTime GetTimestamp(int key1, int key2)
        {
            return DateTime.Now;
        }
    }

    internal sealed partial class PortfolioPanel3
    {
        internal static DateTime GetTimestamp(int key1, int key2)
        {
            return DateTime.Now;
        }
    }

    internal sealed partial class ColorSettingsControl
    {
        internal static GridPanel GetPrimaryGridPanel<T0>(T0 grid, int key1, int key2) where T0 : SuperGridControl
        {
            return grid.PrimaryGrid;
        }
    }

    internal sealed partial class SimulationSettingsPanel
    {
        internal static galdaLio.Underlyings.Underlying GetMainUnderlying<T0>(T0 strategy, int key1, int key2) where T0 : StrategyContext
        {
            return strategy.MainUnderlying;
        }
    }

    internal sealed partial class HedgeSettingsControl
    {
        internal static void SetItemText<T0, T1>(T1 item, T0 text, int key1, int key2) where T0 : class where T1 : ToolStripItem
        {
            item.Text = text as string;
        }
    }
}

namespace PortfolioCharts
{
    // Colour wrappers the portfolio window's files call with two key arguments only: they choose a colour by
    // the keys, and no caller, twin or table pins which colour a key gives. These bodies are not
    // pinned by any caller: each returns the empty colour.
    internal sealed partial class CashFlowSettingsPanel
    {
        internal static System.Drawing.Color MakeColor(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }

    internal sealed partial class PortfolioColorPanel
    {
        internal static System.Drawing.Color PickColor(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }

    internal abstract partial class SecurityBuilder
    {
        internal static System.Drawing.Color PickColor(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }

    internal sealed partial class ColorSettingsControl
    {
        internal static System.Drawing.Color GetNamedColor(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }

    internal sealed partial class SuspendedStrategyPair
    {
        internal static System.Drawing.Color PickHighlightColor(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }

    internal sealed partial class VarSettingsControl
    {
        internal static System.Drawing.Color ColorFromIndex(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }

    internal sealed partial class PortfolioGridControl
    {
        internal static System.Drawing.Color GetTransparentOrDefault(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }

    internal sealed partial class PortfolioCorrelationPanel
    {
        internal static System.Drawing.Color MakeColor(int key1, int key2)
        {
            return System.Drawing.Color.Empty;
        }
    }
}

namespace PortfolioCharts
{
    // More wrappers the portfolio window's files call and no file holds, each doing what its name and
    // arguments say; the trailing key arguments are obfuscation and are not read.
    internal sealed partial class CurrencyRateControl
    {
        internal static double GetLastPrice<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            return security.Last;
        }

        internal static double GetPositionSize<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            return security.Quantity;
        }
    }

    internal sealed partial class PortfolioColorPanel
    {
        internal static DateTime GetExpiryDate<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security
        {
            return security.ExpiryDate;
        }
    }

    internal sealed partial class PortfolioGridControl
    {
        internal static Axis GetAxisX<T0>(T0 area, int key1, int key2) where T0 : ChartArea
        {
            return area.AxisX;
        }
    }

    internal sealed partial class PortfolioTabsControl
    {
        internal static bool AreStringsEqual<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }
    }

    internal sealed partial class CorrelationSettingsControl
    {
        internal static bool IsNullOrEmptyString<T0>(T0 text, int key1, int key2) where T0 : class
        {
            return string.IsNullOrEmpty(text as string);
        }
    }
}
