namespace PortfolioCharts
{
    // Wrappers CashFlowChartPanel and ChartExportControl (the message's
    // number their WndProc tests), GridPartControl.ControlBuilding (the detail panel style's border) and SimulationAnalysisView.RunContext (the
    // range's minimum, as its twin SetMaxValue) call on PortfolioGridControl, which no file holds.
    internal sealed partial class PortfolioGridControl
    {
        internal static int GetWindowMessage(ref System.Windows.Forms.Message message, int key1, int key2) => message.Msg;

        internal static void SetBorder<T0>(T0 style, DevComponents.DotNetBar.eBorderType border, int key1, int key2) where T0 : DevComponents.DotNetBar.ItemStyle => style.Border = border;

        internal static void SetMinValue(galdaLio.Analysis.PayoffRange range, double value, int key1, int key2) => range.MinValue = value;
    }
}
