namespace PortfolioCharts
{
    // The nested types PayoffColorPanel's designer and SecurityFactory.Forwards hand
    // their decoders as keys (typeof), which no file holds; they carry nothing.
    internal sealed partial class CommitmentPieChartPart
    {
        internal sealed class DelegateCache
        {
        }

        internal sealed class SelectionKind
        {
        }
    }
}
