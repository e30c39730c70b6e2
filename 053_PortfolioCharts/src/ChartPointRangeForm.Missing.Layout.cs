// ChartPointRangeForm's designer, which no file holds: the plainest one that creates what the pieces use (the chart with
// its two areas and eight series, laid out as the twin ExposureChartControl's, and the range slider), adds and docks them; no texts.
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ChartPointRangeForm
    {
        private void InitializeComponent()
        {
            this.model.Components = new Container();
            this.model.Chart = new Chart();
            this.model.RangeSlider = new NHRangeSlider();
            SuspendLayout();
            this.model.Chart.ChartAreas.Add(new ChartArea());
            this.model.Chart.ChartAreas.Add(new ChartArea());
            this.model.Chart.Legends.Add(new Legend());
            for (int i = 0; i < 8; i++)
            {
                this.model.Chart.Series.Add(new Series());
                this.model.Chart.Series[i].ChartArea = this.model.Chart.ChartAreas[i < 4 ? 0 : 1].Name;
            }
            this.model.Chart.Dock = DockStyle.Fill;
            this.model.RangeSlider.Dock = DockStyle.Bottom;
            Controls.Add(this.model.Chart);
            Controls.Add(this.model.RangeSlider);
            ResumeLayout(false);
        }
    }
}
