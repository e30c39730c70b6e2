namespace PortfolioCharts
{
    // The focus ChartPartControl.ChartCacheContext moves to its owner (as its twin
    // PortfolioChartControl3.TryFocusControl, on the same key xor), which no file holds.
    internal sealed partial class PieChartSettingsPanel
    {
        internal static bool TryFocusControl<T0>(T0 control, int key1, int key2) where T0 : System.Windows.Forms.Control => control.Focus();
    }
}
