namespace PortfolioCharts
{
    // The pie chart's second background colour PortfolioChartPart reads
    // (its first is BackgroundTopColor), which no file holds.
    internal sealed partial class PortfolioPanel3
    {
        internal static System.Drawing.Color GetPieBackgroundColor<T0>(T0 settings, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewMarginsPieChartSettings => settings.BackgroundBottomColor;
    }
}
