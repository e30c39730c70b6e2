/*
 * Feeds and drives a line chart with a range slider: it pauses and clears series while points are
 * rebuilt, builds labelled data points, and handles input. SuspendSeriesUpdates must be paired
 * with ResumeSeriesUpdates around point additions made through BuildDataPoint. Two timers share
 * FocusedControl: the watch tick records which control has focus and moves focus to the chart, and
 * the focus tick hands focus back to the recorded control. Legend clicks toggle series visibility,
 * and wheel input narrows or widens the slider range.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;

namespace PortfolioCharts
{

    internal sealed partial class PortfolioChartControl: IxroLio.UI.AbstractPartControl
    {

        #region Private methods

            /// <summary>
            /// Besides pausing redraws, this empties every series, so callers must add all points
            /// again before calling ResumeSeriesUpdates.
            /// </summary>
            private void SuspendSeriesUpdates()
            {

                foreach (var series in this.chartHost.LineChart.Series)
                {
                    series.Points.SuspendUpdates();
                    series.Points.Clear();
                }

            }

            private void ResumeSeriesUpdates()
            {

                foreach (var series in this.chartHost.LineChart.Series)
                {
                    series.Points.ResumeUpdates();
                }

            }

            /// <summary>
            /// Returns null when the series is null or the new point cannot be read back at the
            /// index AddY returned.
            /// </summary>
            private static DataPoint BuildDataPoint(Series chart, string label, double value)
            {

                if (chart == null)
                {
                    return null;
                }

                var index = chart.Points.AddY(value);
                if (index < 0)
                {
                    return null;
                }

                if (index >= chart.Points.Count)
                {
                    return null;
                }

                var point = chart.Points[index];
                if (!(point is DataPoint))
                {
                    return null;
                }

                if (string.IsNullOrEmpty(label))
                {
                    (point as DataPoint).ToolTip = value.ToString(string.Empty);
                }
                else
                {
                    (point as DataPoint).ToolTip = $"Key: {label}{Environment.NewLine}Quantity: {value}";
                }

                (point as DataPoint).IsValueShownAsLabel = false;
                // Tag keeps the raw value, while Label holds only formatted text.
                point.Tag = value;

                // No double is smaller in magnitude than double.Epsilon except zero, so only an
                // exact zero gets the "NA" resource label.
                if (Math.Abs(value) < double.Epsilon)
                {
                    point.Label = IxroLio.Portfolio.Properties.Resources.GetString("NA", 7760723819924619810);
                }
                else
                {
                    point.Label = value.ToScaledString();
                }

                return point as DataPoint;
            }

        #endregion

        #region event handler

            private void OnFocusTimerTick(object sender, EventArgs e)
            {
                if (this.FocusedControl == null)
                {
                    return;
                }

                this.FocusedControl.Focus();
            }

            private void OnFocusWatchTick(object sender, EventArgs e)
            {
                // Cleared first so a stale control is never refocused when another form is active.
                this.FocusedControl = null;

                if (Form.ActiveForm != this.ParentForm)
                {
                    return;
                }

                // The native focused window is mapped back to a WinForms control; if the handle is
                // zero, FocusedControl stays null.
                var handle_of_window = GetFocus();
                if (handle_of_window != IntPtr.Zero)
                {
                    this.FocusedControl = Control.FromHandle(handle_of_window);
                }

                this.chartHost.LineChart.Focus();
            }

            private void OnRangeSliderDrag(object sender, MouseEventArgs e)
            {
                var slider = this.chartHost.RangeSlider;

                int in_begin = (int)slider.Minimum;
                int in_end = (int)slider.Maximum;
                // A slider spanning one unit or less cannot be narrowed any further.
                if (in_end - in_begin <= 1)
                {
                    return;
                }

                // Each wheel notch reports 120, so direction is +1 or -1 per notch. Example: range
                // 10..50 with Maximum 100 and Delta 120 becomes 11..49.
                int direction = e.Delta / 120;
                in_begin = (int)slider.Range.Begin;
                in_end = (int)slider.Range.End;

                // When the range already touches Maximum, only the start moves, by twice as much,
                // so 10..100 becomes 12..100.
                if (Math.Abs(in_end - slider.Maximum) < double.Epsilon)
                {
                    in_begin += 2 * direction;
                }
                else
                {
                    in_begin += direction;
                    in_end -= direction;
                }

                if (in_end > slider.Maximum)
                {
                    in_end = (int)slider.Maximum;
                }

                if (in_begin < slider.Minimum)
                {
                    in_begin = (int)slider.Minimum;
                }

                // A change that would leave an empty or inverted range is dropped.
                if (in_begin >= in_end)
                {
                    return;
                }

                slider.Range = new Nevron.GraphicsCore.NRange1DD(in_begin, in_end);
            }

            private void OnChartMouseClick(object sender, MouseEventArgs e)
            {

                if (e.Button != MouseButtons.Left)
                {
                    return;
                }


                var hit_test_result = this.chartHost.LineChart.HitTest(e.X, e.Y);
                if (hit_test_result == null)
                {
                    return;
                }

                if (hit_test_result.ChartElementType != ChartElementType.LegendItem)
                {
                    return;
                }

                var item = hit_test_result.Object as LegendItem;
                if (item == null)
                {
                    return;
                }

                // The legend item's series is toggled, and its entry in OriginalSeriesLookup, if
                // any, is set to the same state.
                var series = this.chartHost.LineChart.Series[item.SeriesName];

                series.Enabled = !series.Enabled;

                Series original;
                if (!this.chartHost.OriginalSeriesLookup.TryGetValue(series, out original))
                {
                    original = null;
                }

                if (original != null)
                {
                    original.Enabled = series.Enabled;
                }

                // Axes are rescaled so the remaining enabled series fill the plot.
                this.RescaleAxes();
            }

        #endregion

    }

}
