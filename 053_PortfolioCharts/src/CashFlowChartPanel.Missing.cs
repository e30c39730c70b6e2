using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // What CashFlowChartPanel.cs calls and no file holds, as the twin
    // CashFlowChartControl does: the background build's owner and result (INT_FullRedraw sets them, .9's Run fills Data, .10
    // posts it); the shared ratio's tests and values (on dispose any value becomes 0, on redraw a value above zero takes the
    // 50-step average towards 0, as CashFlowChartControl.Nested's DelegateCache); the designer no file holds, as the twin
    // CashFlowChartControl.Designer: the chart with two areas, a legend, two titles and twelve series (the six bar
    // series of the constructor's pairs in the upper area, their line series on the lower area's Y2; a reading), the range
    // slider under the chart. No texts.
    internal sealed partial class CashFlowChartPanel
    {
        private sealed partial class HistogramContext
        {
            public CashFlowChartPanel Owner;
            public ChartModel Data;
        }

        internal sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            internal bool MarkPortfolioFlag(double value) => true;
            internal double ZeroOutput(double value) => 0d;
            internal bool IsPositiveValue(double value) => Math.Abs(value) > double.Epsilon;
            internal double ClampToRange(double value) => calneVo.Extensions.XAverage(value, 0.0, 50);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            chart = new Chart();
            chartState.RangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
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
            chartState.RangeSlider.Dock = DockStyle.Bottom;
            Controls.Add(chart);
            Controls.Add(chartState.RangeSlider);
            ((System.ComponentModel.ISupportInitialize)chart).EndInit();
            ResumeLayout(false);
        }
    }
}
