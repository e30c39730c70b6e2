using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The Y axis label format CashFlowChartPanel.AxisScale sets from the scaled maximum (as
    // it sets AxisY2's LabelStyle.Format directly), which no file holds.
    internal static partial class LabelStyleSetter
    {
        internal static void SetFormat<T0, T1>(T1 style, T0 format, int key1, int key2) where T1 : LabelStyle => style.Format = format as string;
    }
}
