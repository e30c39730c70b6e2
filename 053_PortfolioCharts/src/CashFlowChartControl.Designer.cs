using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The designer no file holds (PortfolioWorkspaceControl creates the control):
    // the chart with its two areas (RefreshAxisScales scales the upper one's Y and the lower one's Y2), a legend, two
    // titles (the constructor hides the second) and twelve series, the six bar series of the constructor's pairs in the
    // upper area and their six line series on the lower area's Y2 (a reading: no file pins the series' types), and the
    // range slider under the chart. No texts.
    internal sealed partial class CashFlowChartControl
    {
        private void InitializeComponent()
        {
            chartData.Components = new System.ComponentModel.Container();
            chart = new Chart();
            rangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            ((System.ComponentModel.ISupportInitialize)chart).BeginInit();
            SuspendLayout();
            chart.ChartAreas.Add(new ChartArea("upper"));
            chart.ChartAreas.Add(new ChartArea("lower"));
            chart.Legends.Add(new Legend());
            chart.Titles.Add(new Title());
            chart.Titles.Add(new Title());
            for (int i = 0; i < 12; i++)
            {
                var series = new Series { ChartArea = i < 6 ? "upper" : "lower", ChartType = i < 6 ? SeriesChartType.Column : SeriesChartType.Line };
                if (i >= 6)
                    series.YAxisType = AxisType.Secondary;
                chart.Series.Add(series);
            }
            chart.Dock = DockStyle.Fill;
            rangeSlider.Dock = DockStyle.Bottom;
            Controls.Add(chart);
            Controls.Add(rangeSlider);
            ((System.ComponentModel.ISupportInitialize)chart).EndInit();
            ResumeLayout(false);
        }
    }
}
