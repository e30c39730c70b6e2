namespace PortfolioCharts
{
    // The container's rows, the control's font and the panel's cell font
    // StrategyPartControl.ActiveStrategyBinder reads and sets (as the twin AlertsPartControl.21/.22), which no file holds.
    internal sealed partial class StrategyGridForm
    {
        internal static DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetGridRows<T0>(T0 container, int key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer => container.Rows;

        internal static System.Drawing.Font GetControlFont<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control => control.Font;

        internal static void SetFont<T0, T1>(T0 panel, T1 font, char key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel where T1 : class => panel.DefaultVisualStyles.CellStyles.Default.Font = font as System.Drawing.Font;
    }
}
