namespace IxroLio.Portfolio.Resources.Controls
{
    // The panel's cell font StrategyPartControl.ActiveStrategyBinder's ApplyFont sets (as
    // the twin AlertsPartControl.22), which no file holds.
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        internal static void ႨႤ<T0, T1>(T1 panel, T0 font, int key1, char key2) where T0 : class where T1 : DevComponents.DotNetBar.SuperGrid.GridPanel => panel.DefaultVisualStyles.CellStyles.Default.Font = font as System.Drawing.Font;
    }
}
