// The quick alerts' dialog texts and the alert row's cells (as PortfolioChartControl2.BuildGridRowCells), which
// the GridPartControl/PortfolioGridControl2 pieces call and no file holds; the trailing key arguments are obfuscation and are not read. The resource table these texts come from is not
// in the source, so each gives no text.
namespace IxroLio.Portfolio.Resources.Controls
{
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        internal static void InitializeRow<T0, T1>(T0 row, T1 panel, int key1 = 0, int key2 = 0) where T0 : DevComponents.DotNetBar.SuperGrid.GridRow where T1 : DevComponents.DotNetBar.SuperGrid.GridPanel => beeUI.GenericColumnTag.CreateRowCells(row, panel);
        internal static string AlertsTitle() => string.Empty;
        internal static string DeleteAlertQuestion() => string.Empty;
        internal static string DeleteButtonText() => string.Empty;
        internal static string CancelDeleteButtonText() => string.Empty;
        internal static string ClearAlertsQuestion() => string.Empty;
        internal static string ClearButtonText() => string.Empty;
        internal static string CancelClearButtonText() => string.Empty;
        internal static string GetAlertsCaption() => string.Empty;
        internal static string GetDeleteSelectedMessage() => string.Empty;
        internal static string GetDeleteSelectedYes() => string.Empty;
        internal static string GetDeleteSelectedNo() => string.Empty;
        internal static string GetClearAllMessage() => string.Empty;
        internal static string GetClearAllYes() => string.Empty;
        internal static string GetClearAllNo() => string.Empty;
    }
}
