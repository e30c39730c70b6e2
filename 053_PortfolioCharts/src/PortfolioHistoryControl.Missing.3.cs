namespace PortfolioCharts
{
    // A nested type IxroLio.Portfolio.Resources.Import's designer
    // and HedgeSettingsPanel2 hand a decoder as key (no text: its table is not in the source), which no file holds.
    internal sealed partial class PortfolioHistoryControl
    {
        internal sealed class DelegateCache
        {
        }
    }
}
