namespace PortfolioCharts
{
    // The types ChartPartControl4's designer hands its decoders as keys (typeof;
    // NewLineTypeMarker also PortfolioChartControl2.ChartPopulation's designer), which no file holds; they carry nothing.
    internal sealed class ChartKeyHolder
    {
    }

    internal sealed class NewLineTypeMarker
    {
    }
}
