namespace PortfolioCharts
{
    // The nested type GallalorImport.RunImport's decoder call takes as its key (typeof),
    // which no file holds (its members: PortfolioHistoryControl.Missing.cs).
    internal sealed partial class PortfolioHistoryControl
    {
        internal sealed partial class EditorHandlerState
        {
        }
    }
}
