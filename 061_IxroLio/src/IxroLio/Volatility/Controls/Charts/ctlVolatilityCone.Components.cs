// The volatility cone's designer part (InitializeComponent) and RefreshChart: no piece of ctlVolatilityCone holds them.
// Written from what the pieces use: one chart area, four titles (0..3), a legend, six series taken by position
// (mean line, 1- and 2-deviation bands, min/max range, call and put implied volatility points, on the Y2 axis that
// UpdateAxisMaximum scales), the hover labels and the refresh timer. Colours come from ApplyTheme; no texts are set.
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlVolatilityCone
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            _chartPanel = new Panel();
            chartHost.Chart = new Chart();
            titleLabel = new System.Windows.Forms.Label();
            minLabel = new System.Windows.Forms.Label();
            lowerValueLabel = new System.Windows.Forms.Label();
            averageLabel = new System.Windows.Forms.Label();
            _statusLabel = new System.Windows.Forms.Label();
            changeLabel = new System.Windows.Forms.Label();
            lowerLabel = new System.Windows.Forms.Label();
            chartHost.StatusLabel = new System.Windows.Forms.Label();
            chartHost.TitleLabel = new System.Windows.Forms.Label();
            refreshTimer = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)chartHost.Chart).BeginInit();
            _chartPanel.SuspendLayout();
            SuspendLayout();

            ChartArea area = new ChartArea();
            chartHost.Chart.ChartAreas.Add(area);
            chartHost.Chart.Legends.Add(new Legend());
            for (int i = 0; i < 4; i++)
                chartHost.Chart.Titles.Add(new Title());
            SeriesChartType[] types = { SeriesChartType.Line, SeriesChartType.Range, SeriesChartType.Range, SeriesChartType.Range, SeriesChartType.Point, SeriesChartType.Point };
            foreach (SeriesChartType type in types)
            {
                Series series = new Series { ChartArea = area.Name, ChartType = type, YAxisType = AxisType.Secondary };
                if (type == SeriesChartType.Range)
                {
                    // The bands show as their border lines (ApplyTheme colours them); the fill stays clear.
                    series.YValuesPerPoint = 2;
                    series.Color = Color.Transparent;
                    series.BorderWidth = 2;
                }
                if (type == SeriesChartType.Point)
                    series.MarkerStyle = MarkerStyle.Circle;
                chartHost.Chart.Series.Add(series);
            }
            chartHost.Chart.Dock = DockStyle.Fill;

            FlowLayoutPanel labels = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            foreach (System.Windows.Forms.Label label in new[] { titleLabel, chartHost.StatusLabel, chartHost.TitleLabel, lowerLabel, lowerValueLabel, _statusLabel, minLabel, averageLabel, changeLabel })
            {
                label.AutoSize = true;
                labels.Controls.Add(label);
            }

            _chartPanel.Dock = DockStyle.Fill;
            _chartPanel.Controls.Add(chartHost.Chart);
            _chartPanel.Controls.Add(labels);

            refreshTimer.Interval = 100;
            refreshTimer.Tick += OnRefreshTimerTick;
            refreshTimer.Enabled = true;

            Controls.Add(_chartPanel);
            Size = new Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)chartHost.Chart).EndInit();
            _chartPanel.ResumeLayout(false);
            _chartPanel.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>Rescales the Y2 axis to the enabled series' maxima and redraws (after new data or a legend click).</summary>
        private void RefreshChart()
        {
            UpdateAxisMaximum();
            chartHost.Chart.Invalidate();
        }
    }
}
