using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The holder ChartPartControl3.ViewSettings calls as MouseArgsHelper (the axis a mode's
    // label titles: AxisY2, as the same switch's other cases set it directly), which no file holds.
    internal static partial class MouseArgsHelper
    {
        internal static Axis GetMainAxis<T0>(T0 area, int key1, int key2) where T0 : ChartArea => area.AxisY2;
    }
}
