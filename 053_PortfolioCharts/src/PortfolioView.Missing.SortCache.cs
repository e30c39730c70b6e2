namespace PortfolioCharts
{
    // The type PayoffSettingsPanel's designer hands a decoder as key (it carries
    // nothing), which no file holds.
    internal sealed partial class PortfolioView
    {
        internal sealed class SortCache
        {
        }
    }
}
