namespace PortfolioCharts
{
    // The leg row fill StrategyPartControl.BinderRows calls, which no file
    // holds; reading: Security.UpdateGridRow, as the twin CtlStrategyMixedLegs fills its leg rows.
    internal sealed partial class StrategyGridForm
    {
        internal static void FillSecurityRow<T0, T1, T2>(T2 row, T0 security, System.DateTime date, T1 font, char key1, int key2) where T0 : galdaLio.Security where T1 : class where T2 : DevComponents.DotNetBar.SuperGrid.GridRow => galdaLio.Security.UpdateGridRow(row, security, date, font as System.Drawing.Font);
    }
}
