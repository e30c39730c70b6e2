namespace PortfolioCharts
{
    // The series' chart area CashFlowChartPanel.AxisScale compares with the first
    // area's name, and the strategy's name ChartDashboardPart.SeriesRebuild puts in a series name (as its twin ChartDashboardControl) and
    // CryptoPRO.Portfolio's selector reads, which no file holds.
    internal static partial class TextBuilder
    {
        internal static string GetChartArea<T0>(T0 series, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Series => series.ChartArea;

        internal static string GetName<T0>(T0 strategy, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.Name;

        internal static string FormatContext<T0>(T0 strategy, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.Name;
    }
}
