namespace PortfolioCharts
{
    // The price cell's highlight reset StrategyPartControl.RowCells calls after a new
    // value, which no file holds; the keys are obfuscation and are not read.
    internal static partial class RenameStrategyForm
    {
        internal static void ResetHighlight<T0>(T0 cell, char key1, int key2) where T0 : beeUI.PriceGridCell => cell.ResetHighlight();
    }
}
