using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    // The designer the constructor calls, which no file holds: the plainest one
    // that creates what the other pieces use (the chart with its two areas, two titles, a legend and the twelve series the
    // constructor takes by index, and the range slider below it); the resource texts are not in the source, so none is set.
    internal sealed partial class CashFlowChartPart
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            chart = new Chart();
            rangeSlider = new NHRangeSlider();
            ((System.ComponentModel.ISupportInitialize)chart).BeginInit();
            SuspendLayout();
            chart.ChartAreas.Add(new ChartArea());
            chart.ChartAreas.Add(new ChartArea());
            chart.Titles.Add(new Title());
            chart.Titles.Add(new Title());
            chart.Legends.Add(new Legend());
            for (int i = 0; i < 12; i++)
                chart.Series.Add(new Series());
            chart.Dock = DockStyle.Fill;
            rangeSlider.Dock = DockStyle.Bottom;
            Controls.Add(chart);
            Controls.Add(rangeSlider);
            ((System.ComponentModel.ISupportInitialize)chart).EndInit();
            ResumeLayout(false);
        }
    }
}
