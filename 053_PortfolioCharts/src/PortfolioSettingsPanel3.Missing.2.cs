namespace PortfolioCharts
{
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    // Designer wrappers ChartPartControl4.Layout, StrategyChartPart.InitializeComponent (the axis
    // labels' flag after ForeColor, IsStaggered as in PortfolioChartControl.Designer) and GridPartControl.ControlBuilding (the colour dialog's
    // AnyColor before FullOpen, as AlertsPartControl.Designer; the menu's items) and the hedge value HedgeHistoryChartPart plots,
    // which no file holds.
    internal sealed partial class PortfolioSettingsPanel3
    {
        internal static void ChartLabelHelper(LabelStyle style, bool value, int key1, int key2) => style.IsStaggered = value;

        internal static void ColorDialogHelper<T0>(T0 dialog, bool value, int key1, int key2) where T0 : ColorDialog => dialog.AnyColor = value;

        internal static ToolStripItemCollection GetToolStripItems<T0>(T0 strip, int key1, int key2) where T0 : ToolStrip => strip.Items;

        internal static double GetHedgeUnrealized(galdaLio.Portfolio.PortfolioHedgeHistoryData data, int key1, int key2) => data.HedgeUnRealized;
    }
}
