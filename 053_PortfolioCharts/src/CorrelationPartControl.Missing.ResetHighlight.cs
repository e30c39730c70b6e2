namespace PortfolioCharts
{
    // The highlight reset StrategyPartControl.RowCells makes after writing a price
    // cell's value, which no file holds on this class: the cell's own ResetHighlight (034 PriceGridCell).
    internal sealed partial class CorrelationPartControl
    {
        internal static void ResetHighlight(beeUI.PriceGridCell2 cell, int key1, char key2) => cell.ResetHighlight();
    }
}
