namespace PortfolioCharts
{
    // The legend test ChartPartControl.3.2 skips series by and the
    // portfolio's disabled-strategy test ctlPortfolio, CashFlowChartPanel.HistogramRun and PortfolioChartControl.8 run, which no file holds.
    internal sealed partial class PortfolioTabView2
    {
        internal static bool IsLegendVisible<T0>(T0 series, char key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties => series.IsVisibleInLegend;
        internal static bool CheckStrategyDisabled<T0, T1>(T1 portfolio, T0 strategy, char key1, char key2) where T0 : galdaLio.Strategies.StrategyContext where T1 : galdaLio.Portfolio.PortfolioData => portfolio.IsStrategyDisabled(strategy);
    }
}
