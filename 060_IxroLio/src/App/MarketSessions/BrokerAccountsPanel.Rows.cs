namespace App.MarketSessions
{
    internal sealed partial class BrokerAccountsPanel
    {
        internal static void CreateGridRowCells<T0, T1>(T0 row, T1 panel, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridRow where T1 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            row.CreateCells(panel);
        }
    }
}
