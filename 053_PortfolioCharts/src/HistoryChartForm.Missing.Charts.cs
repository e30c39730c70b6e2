using Nevron.Chart;
using Nevron.Chart.WinForm;

namespace PortfolioCharts
{
    // The chart control's charts PortfolioAnalysisControl.Surface and .AxisScale read, which
    // no file holds.
    internal sealed partial class HistoryChartForm
    {
        internal static NChartCollection GetCharts<T0>(T0 control, int key1, int key2) where T0 : NChartControl => control.Charts;
    }
}
