namespace PortfolioCharts
{
    // A colour cell's value ctlPortfolio's grid sort compares (as it reads
    // the other typed cells' current values); no file holds it.
    internal static partial class RenameDialog2
    {
        internal static int ReadCellColor<T0>(T0 cell, char key1, int key2) where T0 : beeUI.ColorGridCell => cell.GetCurrentValue();
    }
}
