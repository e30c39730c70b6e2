namespace PortfolioCharts
{
    // Written for the start's closure (H053k): the nested type GallalorImport.7's decoder call takes as its key (typeof),
    // which no file holds (its members: PortfolioHistoryControl.Gaps.H053af.cs).
    internal sealed partial class PortfolioHistoryControl
    {
        internal sealed partial class EditorHandlerState
        {
        }
    }
}
