using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Portfolio;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    // The wrappers PortfolioCharts.bd, PortfolioHistoryControl.DataPoints/.Settings
    // and StrategyPartControl.StrategyCommands call on this class, which no file holds: the secondary Y axis, the history chart's settings,
    // the history record's unaccounted amount (added to the unrealized figure, as .5 reads the same mode) and the underlying's
    // symbol (when it has no historical-data symbol).
    internal static partial class SimulationOptions
    {
        internal static Axis GetSecondaryYAxis<T0>(T0 area, int key1, int key2) where T0 : ChartArea => area.AxisY2;

        internal static PortfolioViewHistoryDataSettings GetHistoryChartSettings(PortfolioViewSettings settings, int key1, int key2) => settings.HistoryChart;

        internal static double GetUnaccountedAmount(PortfolioHistoryData data, int key1, int key2) => data.UnAccounted;

        internal static SymbolSelection GetSecuritySymbol<T0>(T0 underlying, int key1, int key2) where T0 : Underlying => underlying.Symbol;
    }
}
