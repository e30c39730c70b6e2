namespace PortfolioCharts
{
    // The legs view's colour PortfolioChartControl reads under one name for two getters, told apart by the keys: the
    // chart's second back colour (the view's bottom colour) and the positive points' colour.
    internal static partial class JsonNetSerializer
    {
        internal static System.Drawing.Color GetLegColor(galdaLio.Portfolio.PortfolioViewLegs settings, int key1, int key2)
            => key1 == 869 ? settings.BackgroundBottomColor : settings.PositiveValueColor;
    }
}
