namespace IxroLio.Portfolio.Resources.Controls
{
    // The wrappers PortfolioPartControl, SecurityFactory, SecurityPricer and
    // SimulationChartPanel.ChartState call on this class and no file holds: the row's cells (as ctlStrategiesQuickAlerts.InitializeRow),
    // the fixed minimum tick (beside SetPriceDecimals' fixed digits), the history folder (the data folder, as
    // ctlStrategiesQuickAlerts.GetDataFolder) and the underlying's net price (as the twin OptionsDialog.CalculateNetPrice);
    // the trailing keys are obfuscation and are not read.
    internal static partial class ctlPortfolio
    {
        internal static void ႨႷ<T0, T1>(T1 row, T0 panel, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel where T1 : DevComponents.DotNetBar.SuperGrid.GridRow => beeUI.GenericColumnTag.CreateRowCells(row, panel);
        internal static void SetFixedMinTick<T0>(T0 security, double minTick, char key1, int key2) where T0 : galdaLio.Security => security.SetFixedMinTick(minTick);
        internal static string GetHistoryFolder(int key1, int key2) => calneVo.UserFolders.AppData;
        internal static double GetTheoreticalUnderlyingPrice<T0, T1>(T0 underlying, System.DateTime date, T1 tradingClass, System.DateTime expiry, double price, int key1, int key2) where T0 : galdaLio.Underlyings.Underlying where T1 : class
            => underlying.GetNetPrice(date, (string)(object)tradingClass, expiry, price);
    }
}
