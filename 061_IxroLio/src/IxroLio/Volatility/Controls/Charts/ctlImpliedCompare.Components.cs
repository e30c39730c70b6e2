// The implied-volatility comparison's designer part (InitializeComponent) and the three handlers its constructor and
// window procedure name that no piece of ctlImpliedCompare holds. Written from what the pieces use: one chart area with
// a strip line on its X axis, two titles (the second shows the load notices), a legend, four series taken by position
// (each symbol's change in percent as an area, each symbol's implied volatility index as a line on the Y2 axis), the
// labels the crosshair fills, the range slider, and the chart and toolbar panels. Colours come from the constructor;
// no texts are set.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlImpliedCompare
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            chart = new Chart();
            layoutPanel = new beeUI.beeTableLayoutPanel();
            primaryLabel = new Label();
            secondaryLabel = new Label();
            statusLabel = new Label();
            chartState.MaxLabel = new Label();
            chartState.AverageLabel = new Label();
            chartState.StatusLabel = new Label();
            chartState.ChartPanel = new Panel();
            chartState.ToolbarPanel = new Panel();
            chartState.RangeSlider = new Nevron.UI.WinForm.Controls.NHRangeSlider();
            ((System.ComponentModel.ISupportInitialize)chart).BeginInit();
            chartState.ChartPanel.SuspendLayout();
            layoutPanel.SuspendLayout();
            SuspendLayout();

            ChartArea area = new ChartArea();
            area.AxisX.StripLines.Add(new StripLine());
            chart.ChartAreas.Add(area);
            chart.Legends.Add(new Legend { Docking = Docking.Top });
            chart.Titles.Add(new Title());
            chart.Titles.Add(new Title { Docking = Docking.Top });
            SeriesChartType[] types = { SeriesChartType.Area, SeriesChartType.Area, SeriesChartType.Line, SeriesChartType.Line };
            for (int i = 0; i < types.Length; i++)
            {
                chart.Series.Add(new Series
                {
                    Name = "Series" + (i + 1),
                    ChartArea = area.Name,
                    ChartType = types[i],
                    XValueType = ChartValueType.DateTime,
                    IsXValueIndexed = true,
                    YAxisType = i < 2 ? AxisType.Primary : AxisType.Secondary,
                    BorderWidth = i < 2 ? 1 : 2
                });
            }
            chart.Dock = DockStyle.Fill;

            // Under the chart: the date under the cursor and the four values there.
            layoutPanel.ColumnCount = 6;
            layoutPanel.Dock = DockStyle.Bottom;
            layoutPanel.AutoSize = true;
            foreach (Label label in new[] { primaryLabel, secondaryLabel, chartState.MaxLabel, chartState.AverageLabel, chartState.StatusLabel, statusLabel })
            {
                label.AutoSize = true;
                layoutPanel.Controls.Add(label);
            }

            chartState.RangeSlider.Dock = DockStyle.Bottom;
            chartState.RangeSlider.Height = 20;
            chartState.ToolbarPanel.Dock = DockStyle.Top;
            chartState.ToolbarPanel.Height = 2;

            chartState.ChartPanel.Dock = DockStyle.Fill;
            chartState.ChartPanel.Controls.Add(chart);
            chartState.ChartPanel.Controls.Add(chartState.RangeSlider);
            chartState.ChartPanel.Controls.Add(layoutPanel);
            chartState.ChartPanel.Controls.Add(chartState.ToolbarPanel);

            Controls.Add(chartState.ChartPanel);
            Size = new Size(800, 450);
            ((System.ComponentModel.ISupportInitialize)chart).EndInit();
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            chartState.ChartPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>Tags each series' last value on its Y axis.</summary>
        // Follows its first-commit sibling ChartPartControl.DataUpdates.cs:18 (Chart_PostPaint).
        private void OnChartPaint(object sender, PaintEventArgs e)
        {
            try
            {
                ChartArea area = chart.ChartAreas[0];
                Size size = chart.ClientSize;
                // Area positions are percentages of the chart, inner plot positions percentages of the area.
                float areaX = area.Position.X * size.Width / 100f;
                float areaWidth = area.Position.Width * size.Width / 100f;
                float areaHeight = area.Position.Height * size.Height / 100f;
                Rectangle plot = new Rectangle(
                    (int)Math.Round(area.InnerPlotPosition.X * areaWidth / 100f),
                    (int)Math.Round(area.InnerPlotPosition.Y * areaHeight / 100f),
                    (int)Math.Round(area.InnerPlotPosition.Width * areaWidth / 100f),
                    (int)Math.Round(area.InnerPlotPosition.Height * areaHeight / 100f));
                foreach (beeUI.LastValueMarker marker in new[] { lastValueMarker, chartState.PrimaryMarker, secondaryMarker, chartState.SecondaryMarker })
                    marker?.Paint(e.Graphics, Font, plot, areaX);
            }
            catch (Exception exception)
            {
                zalneBex.Logger.Iceberg.Error(exception);
            }
        }

        /// <summary>Shows or hides the series whose legend item was clicked.</summary>
        // Follows its first-commit sibling ImpliedVolatilityChart.Legend.cs:153 (ToggleSeriesOnLegendClick).
        private void ToggleSeriesOnLegendClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            HitTestResult result = chart.HitTest(e.X, e.Y);
            if (result == null || result.ChartElementType != ChartElementType.LegendItem || !(result.Object is LegendItem legendItem))
                return;
            Series series = chart.Series[legendItem.SeriesName];
            if (series == null)
                return;
            series.Enabled = !series.Enabled;
            chart.Invalidate();
        }

        /// <summary>Applies the axis limits handed over with message 1028 (X, Y and Y2 minimum and maximum).</summary>
        // Follows its first-commit sibling ChartPartControl.Zoom.cs:63 (ApplyRangeBounds). Nothing built sets
        // chartState.ValueCache (ctlImpliedCompare.Setup.cs makes it empty), so message 1028 hands it null.
        private void UpdateStatistics(Tuple<double, double, double, double, double, double> limits)
        {
            if (limits == null)
                return;
            ApplyAxisLimits(limits.Item1, limits.Item2, limits.Item3, limits.Item4, limits.Item5, limits.Item6);
        }
    }
}
