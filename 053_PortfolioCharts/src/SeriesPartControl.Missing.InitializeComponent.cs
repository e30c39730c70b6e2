// SeriesPartControl's designer, which its constructor calls and no file holds:
// the plainest one creating what its pieces use: the chart (two areas, two titles, a legend, the twelve series the
// constructor picks by index) and the range slider, docked; no texts.
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    internal sealed partial class SeriesPartControl
    {
        private void InitializeComponent()
        {
            bindings.components = new Container();
            chart = new Chart();
            bindings.rangeSlider = new NHRangeSlider();
            ((ISupportInitialize)chart).BeginInit();
            SuspendLayout();
            chart.ChartAreas.Add(new ChartArea());
            chart.ChartAreas.Add(new ChartArea());
            chart.Titles.Add(new Title());
            chart.Titles.Add(new Title());
            chart.Legends.Add(new Legend());
            for (int i = 0; i < 12; i++)
                chart.Series.Add(new Series());
            chart.Dock = DockStyle.Fill;
            bindings.rangeSlider.Dock = DockStyle.Bottom;
            Controls.Add(chart);
            Controls.Add(bindings.rangeSlider);
            ((ISupportInitialize)chart).EndInit();
            ResumeLayout(false);
        }
    }
}
