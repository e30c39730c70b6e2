namespace PortfolioCharts
{
    // The decoder-key type ChartPartControl3's designer passes (typeof),
    // which no file holds; the decoder's table is not in the source, so it carries nothing.
    internal sealed partial class ChartPartControl3
    {
        internal sealed class ႤႨႥ { }
    }
}
