namespace PortfolioCharts
{
    // The resize handler ChartExportControl attaches (as its twin
    // PortfolioChartControl.11 on SizeChanged), which no file holds.
    internal sealed partial class PortfolioMarginsSettingsControl
    {
        internal static void ႥႣ<T0, T1>(T0 control, T1 handler, int key1, int key2) where T0 : System.Windows.Forms.Control where T1 : System.Delegate => control.SizeChanged += handler as System.EventHandler;
    }
}
