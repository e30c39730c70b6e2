namespace PortfolioCharts
{
    // Decoder-key types PortfolioChartControl's and PortfolioChartControl3.2's designers hand a decoder (no text:
    // its table is not in the source), which no file holds; they carry nothing.
    internal sealed class PortfolioChartView
    {
    }

    internal sealed class PortfolioChartControl6
    {
    }

    internal sealed class PortfolioViewHost
    {
    }

    internal sealed partial class AnalysisPanel
    {
        internal sealed class DelegateCache
        {
        }
    }

    internal sealed partial class PortfolioChartPanel
    {
        internal sealed class StrategyHolder
        {
        }
    }

    internal sealed partial class PortfolioGridControl2
    {
        internal sealed class ReportSettings
        {
        }
    }
}
