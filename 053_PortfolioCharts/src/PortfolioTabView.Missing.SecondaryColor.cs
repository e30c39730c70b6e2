namespace PortfolioCharts
{
    // The legs view's second back colour PortfolioChartControl3.2 reads (the bottom colour, as the twin
    // PortfolioChartControl sets it); no file holds it.
    internal sealed partial class PortfolioTabView
    {
        internal static System.Drawing.Color GetSecondaryColor<T0>(T0 view, int key1, int key2) where T0 : galdaLio.Portfolio.PortfolioViewLegs => view.BackgroundBottomColor;
    }
}
