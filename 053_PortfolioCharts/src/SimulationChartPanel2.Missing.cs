namespace PortfolioCharts
{
    // The decoder-key types ChartPartControl3's designer,
    // StrategyChartPart.InitializeComponent, ChartPartControl.3's designer, GridPartControl.StrategyFiles, PortfolioChartControl2.ChartPopulation's designer and
    // SecurityFactory.Futures pass (typeof), which no file holds; the decoders' table is not in the source, so they carry nothing.
    internal sealed partial class SimulationChartPanel2
    {
        internal sealed class DisplayMode { }

        internal sealed class StrategyValueCapture { }

        internal sealed class StrategyDeltaCapture { }

        internal sealed class StrategyGreekCapture { }
    }
}
