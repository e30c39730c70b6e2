namespace PortfolioCharts
{
    // The nested type HedgeSummaryPanel.Components (InitializeComponent) hands its string decoder as a key, which no file holds; the decoder's table is
    // not in the source, so the type holds nothing.
    internal abstract partial class UnderlyingSecurityFactory
    {
        internal sealed class ReportFileCleaner
        {
        }
    }
}
