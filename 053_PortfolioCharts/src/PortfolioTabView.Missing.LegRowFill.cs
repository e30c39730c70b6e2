namespace PortfolioCharts
{
    // The leg row fill PortfolioGridControl2.SecurityRows calls, which no file
    // holds; reading: Security.UpdateGridRow, as the twin CtlStrategyMixedLegs fills its leg rows.
    internal sealed partial class PortfolioTabView
    {
        internal static void FillSecurityRow(DevComponents.DotNetBar.SuperGrid.GridRow row, galdaLio.Security security, System.DateTime date, System.Drawing.Font font) => galdaLio.Security.UpdateGridRow(row, security, date, font);
    }
}
