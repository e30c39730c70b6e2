namespace PortfolioCharts
{
    // A nested type HedgeSettingsPanel2 hands a decoder as key (no
    // text: its table is not in the source), which no file holds.
    internal sealed partial class PortfolioChartPanel
    {
        internal sealed class BorderColorHolder
        {
        }
    }
}
