namespace PortfolioCharts
{
    // The wrappers the charts call on PortfolioChartControl3 and no file
    // holds: an axis label's text (ChartPartControl.Histogram, PortfolioChartControl2.ChartPopulation), a hedge history day's hedge unrealized
    // value (HedgeHistoryPanel.Redraw) and a strategy's main underlying (StrategyPartControl.AlertApplying; the option's GetUnderlying
    // takes a char key).
    internal sealed partial class PortfolioChartControl3
    {
        internal static void SetLabelText<T0, T1>(T0 label, T1 text, int key1, int key2) where T0 : System.Windows.Forms.DataVisualization.Charting.CustomLabel where T1 : class => label.Text = text as string;

        internal static double GetHedgeUnrealized(galdaLio.Portfolio.PortfolioHedgeHistoryData data, int key1, char key2) => data.HedgeUnRealized;

        internal static galdaLio.Underlyings.Underlying GetUnderlying<T0>(T0 strategy, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => strategy.MainUnderlying;
    }
}
