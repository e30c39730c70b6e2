/*
 * Handles the chart's mouse, legend, paint, refresh and menu events, with all handlers sharing the
 * fields held in state. Left-clicking a legend entry switches its series on or off, and the legend
 * is rebuilt with greyed text for disabled series. Mouse movement stores the pointer's x pixel and
 * signals RenderCompleted. The paint handler turns that pixel into an axis value, finds the
 * nearest trend point and fills the detail labels from the point at the same index in each series.
 * The refresh handler sends a window message only after that signal, and clearing the selection
 * resets the index to -1.
 */
namespace PortfolioCharts
{
    #region Using Directives

    using DataFeed;

    using IxroLio.UI;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    using Series = System.Windows.Forms.DataVisualization.Charting.Series;

    #endregion

    internal sealed partial class ChartPartControl2 : AbstractPartControl
    {
        /// <summary>
        /// Acts only on a left click that hits a LegendItem. Any other click, or a hit whose object
        /// is not a LegendItem, does nothing. The series is found by the SeriesName that
        /// BuildLegendItems stored on the item.
        /// </summary>
        private void ToggleLegendSeries(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            HitTestResult hitTestResult = chart.HitTest(e.X, e.Y);
            if (hitTestResult == null)
                return;

            if (hitTestResult.ChartElementType != ChartElementType.LegendItem)
                return;

            var legendItem = hitTestResult.Object as LegendItem;
            if (legendItem == null)
                return;

            var series = chart.Series[legendItem.SeriesName];
            series.Enabled = !series.Enabled;
        }

        /// <summary>
        /// Replaces the legend with items built in the list's fixed order, so that order is the
        /// legend order. Series hidden from the legend are skipped, and Name is used when
        /// LegendText is null or empty.
        /// </summary>
        private void BuildLegendItems(object sender, CustomizeLegendEventArgs e)
        {
            LegendItem item;
            LegendCell cell;
            LegendImageStyle swatchStyle = LegendImageStyle.Line;

            var list = new List<Series>
            {
                state.TrendSeries,
                state.VolumeSeries,
                state.PriceSeries,
                atNowSeries,
                drawdownSeries,
                equitySeries
            };

            // Clearing first removes the default items, so each listed series appears once.
            e.LegendItems.Clear();

            foreach (var series in list)
            {
                if (!series.IsVisibleInLegend)
                    continue;

                string text = series.LegendText;
                if (string.IsNullOrEmpty(text))
                    text = series.Name;

                item = new LegendItem();

                item.BorderWidth = series.BorderWidth;
                item.MarkerStyle = series.MarkerStyle;
                item.BorderDashStyle = series.BorderDashStyle;
                item.Color = series.Color;
                item.ImageStyle = swatchStyle;
                // ToggleLegendSeries uses this name to find the series again.
                item.SeriesName = series.Name;
                item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);

                cell = new LegendCell();
                cell.Alignment = ContentAlignment.MiddleLeft;
                cell.CellType = LegendCellType.Text;

                // A toggle changes Enabled, so the next legend build shows the series' new state
                // by its text colour.
                cell.ForeColor = series.Enabled ? enabledColor : disabledColor;
                cell.Text = text;
                item.Cells.Add(cell);
                e.LegendItems.Add(item);
            }
        }

        private void OnSelectionCleared(object sender, EventArgs e)
        {
            ClearLabels();

            // Uses the same offset PaintMarkers sets when nothing is selected.
            if (state.ReferenceLine != null)
                state.ReferenceLine.IntervalOffset = double.NegativeInfinity;

            // -1 is the value PaintMarkers treats as no selection.
            state.SelectedIndex = -1;
        }

        private void UpdateHoverIndex(object sender, MouseEventArgs e)
        {
            // Stores a pixel position, not a point index; PaintMarkers converts it. Setting
            // RenderCompleted lets the next StopRefreshThread call go ahead.
            state.SelectedIndex = e.X;
            state.RenderCompleted.Set();
        }

        private void PaintMarkers(object sender, ChartPaintEventArgs e)
        {
            try
            {
                if (state.SelectedIndex < 0)
                {
                    state.ReferenceLine.IntervalOffset = double.NegativeInfinity;
                    ClearLabels();
                    return;
                }

                // Converts the pixel on the first chart area's x axis. For example, a value of 3.4
                // against XValues 1, 2, 3, 4 gives distances 2.4, 1.4, 0.4 and 0.6, so index 2 is
                // chosen.
                var xValue = chart.ChartAreas[0].AxisX.PixelPositionToValue(state.SelectedIndex);
                var pointIndex = FindNearestPointIndex(xValue, state.TrendSeries);

                if (pointIndex < 0 || pointIndex >= state.TrendSeries.Points.Count)
                {
                    ClearLabels();
                    return;
                }

                // Every series is read at the trend index. If one throws, the error is logged,
                // labels already set keep their new text and the rest keep their old text.
                try
                {
                    state.ReferenceLine.IntervalOffset = pointIndex;
                    detailLabelOne.Text = state.TrendSeries.Points[pointIndex].AxisLabel;
                    SetLabelFromPoint(detailLabelTwo, state.TrendSeries.Points[pointIndex]);
                    SetLabelFromPoint(dateLabel, state.VolumeSeries.Points[pointIndex]);
                    SetLabelFromPoint(state.VolumeLabel, state.PriceSeries.Points[pointIndex]);
                    SetLabelFromPoint(detailLabelFour, atNowSeries.Points[pointIndex]);
                    SetLabelFromPoint(changeLabel, drawdownSeries.Points[pointIndex]);
                    SetLabelFromPoint(state.DateLabel, equitySeries.Points[pointIndex]);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Scans all points linearly and returns -1 for a null or empty series. Because only a
        /// strictly smaller distance replaces the best, a tie keeps the earliest index.
        /// </summary>
        private static int FindNearestPointIndex(double threshold, Series series)
        {
            if (series == null)
                return -1;

            if (series.Points == null || series.Points.Count < 1)
                return -1;

            var distanceToLastSeries = double.PositiveInfinity;
            var nearestDataPntIdx = -1;

            for (int i = 0, l = series.Points.Count; i < l; i++)
            {
                object pntObject = series.Points[i];
                if (!(pntObject is DataPoint))
                    continue;

                var dp = (DataPoint)pntObject;
                var distance = Math.Abs(dp.XValue - threshold);

                if (distance >= distanceToLastSeries)
                    continue;

                distanceToLastSeries = distance;
                nearestDataPntIdx = i;
            }

            return nearestDataPntIdx;
        }

        private void ClearLabels()
        {
            detailLabelOne.Text = string.Empty;
            detailLabelTwo.Text = string.Empty;
            dateLabel.Text = string.Empty;
            state.VolumeLabel.Text = string.Empty;
            detailLabelFour.Text = string.Empty;
            changeLabel.Text = string.Empty;
            state.DateLabel.Text = string.Empty;
        }

        /// <summary>
        /// The timer is off while the body runs, and the finally block turns it back on, even after
        /// an early return, unless the control is disposed or disposing.
        /// </summary>
        private void StopRefreshThread(object sender, EventArgs e)
        {
            try
            {
                if (IsDisposed || Disposing)
                    return;

                refreshTimer.Enabled = false;

                // Waits at most 1 ms and goes on only if a hover has signalled since the last
                // reset.
                if (!state.RenderCompleted.WaitOne(1))
                    return;

                // Resetting before sending means each hover signal leads to at most one message.
                state.RenderCompleted.Reset();
                beeUI.UIExtensions.SendMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
            finally
            {
                if (!base.IsDisposed && !base.Disposing)
                    refreshTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing while Periodicity is null. If the list overload returns false, the
        /// periodicity falls back to daily with a count of 1 and the daily item is checked.
        /// </summary>
        private void UpdateMenuItems(object sender, CancelEventArgs e)
        {
            if (state.Periodicity == null)
                return;

            var menuItems = new List<ToolStripMenuItem>
            {
                state.ZoomInMenuItem,
                contextMenuItem,
                state.ZoomOutMenuItem,
                state.ResetZoomMenuItem,
                state.ExportMenuItem,
                state.PrintMenuItem,
                state.SettingsMenuItem,
                hideMenuItem,
                menuDaily,
                exportMenuItem
            };

            if (UpdateMenuItems(menuItems))
                return;

            state.Periodicity = new PeriodicityPair(DataFeed.Periodicity.Daily, 1);
            menuDaily.Checked = true;
        }
    }
}
