namespace PortfolioCharts
{
    // The wrappers the histograms call on HedgeSettingsForm2 and no file
    // holds: a chart area's X axis (CashFlowChartPanel.AxisScale reads its minimum and maximum), an axis minimum
    // (ctlExpositionByExpiryHistogram sets 0 before the maximum, as ChartPartControl4.Scale does) and the cash-flow settings'
    // positive value colour (CashFlowChartPanel.Styling's label colour for non-negative points).
    internal sealed partial class HedgeSettingsForm2
    {
        internal static System.Windows.Forms.DataVisualization.Charting.Axis GetAxisX<T0>(T0 area, int key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea => area.AxisX;

        internal static void SetMinimum(System.Windows.Forms.DataVisualization.Charting.Axis axis, double minimum, int key1, int key2) => axis.Minimum = minimum;

        internal static System.Drawing.Color GetPositiveValueColor<T0>(T0 settings, int key1, char key2) where T0 : galdaLio.Portfolio.PortfolioViewCashFlowSettings => settings.PositiveValueFontColor;
    }
}
