namespace PortfolioCharts
{
    // The blink flag INT_Redraw flips and the cell styler of
    // ctlPortfolio.FormsControl reads, the flag that makes the next redraw auto-size, and the refresh timer Dispose stops
    // (a System.Threading.Timer, as the twin PortfolioGridControl's); no piece holds them.
    internal sealed partial class PortfolioGridControl2
    {
        private bool isEditing;
        private bool isInitialized;
        private System.Threading.Timer refreshTimer;
    }
}
