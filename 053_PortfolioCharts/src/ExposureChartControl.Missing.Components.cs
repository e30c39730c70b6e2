// ExposureChartControl's designer, which no file holds (.8's is another version's): the plainest one that creates the
// controls the pieces use (the chart with its two areas, the four series and their four totals, and the range slider), adds and docks them; no texts.
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ExposureChartControl
    {
        private void InitializeChartControls()
        {
            chartHost.chart = new Chart();
            chartHost.rangeSlider = new NHRangeSlider();
            SuspendLayout();
            chartHost.chart.ChartAreas.Add(new ChartArea());
            chartHost.chart.ChartAreas.Add(new ChartArea());
            chartHost.chart.Legends.Add(new Legend());
            // series 0-3 per underlying in the first area, their totals 4-7 in the second
            for (int i = 0; i < 8; i++)
            {
                chartHost.chart.Series.Add(new Series());
                chartHost.chart.Series[i].ChartArea = chartHost.chart.ChartAreas[i < 4 ? 0 : 1].Name;
            }
            chartHost.chart.Dock = DockStyle.Fill;
            chartHost.rangeSlider.Dock = DockStyle.Bottom;
            Controls.Add(chartHost.chart);
            Controls.Add(chartHost.rangeSlider);
            ResumeLayout(false);
        }
    }
}
