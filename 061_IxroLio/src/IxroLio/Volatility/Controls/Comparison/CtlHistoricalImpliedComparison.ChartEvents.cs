/*
 * Turns mouse activity on the comparison chart into view updates. A click maps the cursor's
 * x-position inside the first chart area's inner plot to a column index and stores it in
 * view.Offset. A mouse move inside the plot posts a window message to the view. A left click on a
 * legend item shows or hides its series. The click handler and the refresh handler both end by
 * rearming pollTimer with a 20 ms due time.
 */
using System;
using System.Drawing;
using beeUI;
using System.Windows.Forms;
using zalneBex;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison : UserControl
    {
        private void HandleChartClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Offset stays -1 when the click exits early, so an empty chart or a click outside
                // the plot's width clears the previous column.
                view.Offset = -1;

                // The longest series sets the column count, so shorter series don't narrow the
                // index range.
                int totalColumns = 0;

                foreach (Series series in view.ChartView.Series)
                    if (series != null)
                        totalColumns = Math.Max(totalColumns, series.Points.Count);

                if (totalColumns < 1) return;

                ChartArea area = view.ChartView.ChartAreas[0];
                Size chartSize = view.ChartView.ClientSize;

                // Position is a percent of the chart's client size and InnerPlotPosition a percent
                // of the area, hence the 0.01 factors. On an 800 px chart, area X 5 and width 90
                // give 40 and 720 px. Inner X 10 and width 80 then give 72 and 576 px.
                float areaLeft = area.Position.X * chartSize.Width * 0.01f;
                float areaWidth = area.Position.Width * chartSize.Width * 0.01f;
                float areaTop = area.Position.Y * chartSize.Height * 0.01f;
                float areaHeight = area.Position.Height * chartSize.Height * 0.01f;

                float plotLeft = area.InnerPlotPosition.X * areaWidth * 0.01f;
                float plotWidth = area.InnerPlotPosition.Width * areaWidth * 0.01f;
                float plotTop = area.InnerPlotPosition.Y * areaHeight * 0.01f;
                float plotHeight = area.InnerPlotPosition.Height * areaHeight * 0.01f;

                double areaX = e.X - areaLeft - plotLeft;

                if (areaX < 0 || areaX >= plotWidth) return;

                // Math.Round rounds halves to even. With 10 columns over 400 px, areaX 20 gives
                // 1.0, so 1, and areaX 40 gives 1.5, so 2; results run from 0 to totalColumns.
                int index = (int)Math.Round(areaX * totalColumns / plotWidth + 0.5);
                if (index < 0 || index > totalColumns) return;

                float innerLeft = areaLeft + plotLeft;
                float innerTop = areaTop + plotTop;

                // Width was already checked, so this adds the vertical test. The raw pixel
                // coordinates, not the index, are passed on.
                if (e.X >= innerLeft && e.X <= innerLeft + plotWidth &&
                    e.Y >= innerTop && e.Y <= innerTop + plotHeight)
                {
                    SetSelectedIndex(e.X);
                    SetRowCount(e.Y);
                }
                else
                {
                    SetSelectedIndex(-1);
                    SetRowCount(-1);
                }

                view.Offset = index;

                // The null-conditional call skips scheduling while pollTimer is null.
                pollTimer?.Change(20, -1);
            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); }
        }

        private void StartRefreshTimer(object sender, EventArgs e)
        {
            ResetAxes();

            pollTimer?.Change(20, -1);
        }

        private void HandleChartMouseMove(object sender, MouseEventArgs e)
        {
            ChartArea area = view.ChartView.ChartAreas[0];
            Size chartSize = view.ChartView.ClientSize;

            float areaLeft = area.Position.X * chartSize.Width * 0.01f;
            float areaWidth = area.Position.Width * chartSize.Width * 0.01f;
            float areaTop = area.Position.Y * chartSize.Height * 0.01f;
            float areaHeight = area.Position.Height * chartSize.Height * 0.01f;

            float plotLeft = area.InnerPlotPosition.X * areaWidth * 0.01f;
            float plotWidth = area.InnerPlotPosition.Width * areaWidth * 0.01f;
            float plotTop = area.InnerPlotPosition.Y * areaHeight * 0.01f;
            float plotHeight = area.InnerPlotPosition.Height * areaHeight * 0.01f;

            float innerLeft = areaLeft + plotLeft;
            float innerTop = areaTop + plotTop;

            // Same geometry as the click handler; only points inside the inner plot post message
            // 1030.
            if (e.X >= innerLeft && e.X <= innerLeft + plotWidth &&
                e.Y >= innerTop && e.Y <= innerTop + plotHeight)
                UIExtensions.PostMessage(view.Handle, 1030u, IntPtr.Zero, IntPtr.Zero);
        }

        private void HandleLegendClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            HitTestResult result = view.ChartView.HitTest(e.X, e.Y);

            if (result == null || result.ChartElementType != ChartElementType.LegendItem)
                return;

            LegendItem legendItem = result.Object as LegendItem;

            if (legendItem == null || string.IsNullOrEmpty(legendItem.SeriesName))
                return;

            // Toggling Enabled hides or shows the series and keeps its points.
            Series series = view.ChartView.Series[legendItem.SeriesName];

            if (series != null)
                series.Enabled = !series.Enabled;
        }
    }
}
