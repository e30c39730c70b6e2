using System.Drawing;
using System.Windows.Forms;

namespace PortfolioCharts
{
    // The names CashFlowChartPart.SeriesEvents reads its chart model's fields by (the
    // positive label colour the constructor sets beside the bar colour, and the control focused before the chart took focus,
    // which Dispose clears), which no file holds under them.
    internal static partial class ChartCollectionHelper
    {
        internal sealed partial class ChartModel
        {
            public Color ႭႭ { get { return FillColor; } }
            public Control ႭႥ { get { return HostControl; } set { HostControl = value; } }
        }
    }
}
