using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl4
    {
        /// <summary>
        /// ChartPartControl2's state (its state field): the portfolio and periodicity it charts, the
        /// three series and the strip line of the chart, its labels (low, status, cursor, price, high, volume, date), the highlight colour, the
        /// selected point, the render signal and the six periodicity menu items. No file held the
        /// class; each member is typed by what ChartPartControl2's pieces assign to it or do with it.
        /// </summary>
        internal sealed class ChartViewState
        {
            public PortfolioData Portfolio;
            public PeriodicityPair Periodicity;
            public Series PriceSeries;
            public Series TrendSeries;
            public Series VolumeSeries;
            public StripLine ReferenceLine;
            public Label LowLabel;
            public Label StatusLabel, CursorLabel, PriceLabel, HighLabel, VolumeLabel, DateLabel;
            public Color HighlightColor;
            public int SelectedIndex;
            public ManualResetEvent RenderCompleted;
            public ToolStripMenuItem ZoomInMenuItem;
            public ToolStripMenuItem ZoomOutMenuItem;
            public ToolStripMenuItem ResetZoomMenuItem;
            public ToolStripMenuItem ExportMenuItem;
            public ToolStripMenuItem PrintMenuItem;
            public ToolStripMenuItem SettingsMenuItem;
        }
    }
}
