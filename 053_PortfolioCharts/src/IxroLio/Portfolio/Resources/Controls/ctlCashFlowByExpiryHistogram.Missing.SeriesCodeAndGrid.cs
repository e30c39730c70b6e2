namespace IxroLio.Portfolio.Resources.Controls
{
    // The option's trading class PortfolioChartControl prices it by and the grid line colour PortfolioChartControl3.2 sets; no file holds it.
    internal static partial class ctlCashFlowByExpiryHistogram
    {
        internal static string GetSeriesCode(galdaLio.Options.Option option, char key1, int key2) => option.TradingClass;

        internal static void SetGridLineColor<T0>(T0 grid, System.Drawing.Color color, int key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Grid => grid.LineColor = color;
    }
}
