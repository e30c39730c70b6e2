namespace PortfolioCharts
{
    // The disposed check on an underlying BloombergImportApplier.SecurityCreation and
    // BloombergUnderlyingFactory.SecurityCreation make (as the twin HedgeChartControl.IsSecurityDisposed) and the grid's editor cell PortfolioPartControl
    // compares (as CorrelationSettingsControl.GetEditorCell), which no file holds with these keys.
    internal sealed partial class VarSettingsPanel
    {
        internal static bool IsSecurityDisposed<T0>(T0 security, int key1, int key2) where T0 : galdaLio.Security => security.IsDisposed;

        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetEditorCell<T0>(T0 grid, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl => grid.EditorCell;
    }
}
