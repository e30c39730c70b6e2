using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The holder ChartPartControl3.ViewSettings calls as EventBinder (an axis title, as the
    // same switch's other cases set it directly), which no file holds.
    internal static partial class EventBinder
    {
        internal static void SetTitle<T0, T1>(T0 axis, T1 title, int key1, int key2) where T0 : Axis => axis.Title = title as string;
    }
}
