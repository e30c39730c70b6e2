using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The hedge history chart's third axis ChartPartControl2.HedgeSettings colours (line and
    // labels, then its ticks, grid, title and strip line directly: AxisY2, as the twin HedgeHistoryChartPart.Settings) and the default value
    // SimulationAnalysisView.RunContext sets on its range beside its maximum and minimum; no file holds them.
    internal sealed partial class AxisAccess
    {
        internal static Axis GetAxisY2<T0>(T0 area, int key1, int key2) where T0 : ChartArea => area.AxisY2;

        internal static void SetDefaultValue<T0>(T0 range, double value, char key1, int key2) where T0 : galdaLio.Analysis.PayoffRange => range.DefaultValue = value;
    }
}
