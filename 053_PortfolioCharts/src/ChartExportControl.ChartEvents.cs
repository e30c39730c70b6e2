/*
 * Manages the chart's series data and user interaction for the export control. Series point lists
 * are cleared with updates suspended, refilled through FindDataPoint, then resumed, so
 * ClearSeriesPoints must be followed by ResumeSeriesPoints. Two focus handlers work as a pair: one
 * remembers the focused control and moves focus to the chart, the other gives focus back. The
 * wheel handler narrows or widens the strike range slider, and legend clicks toggle a series and
 * its mirror before rescaling.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ChartExportControl : AbstractPartControl
    {
        /// <summary>
        /// Leaves every series with updates suspended, so redraws stay off until ResumeSeriesPoints
        /// resumes each series.
        /// </summary>
        private void ClearSeriesPoints()
        {
            foreach (Series series in this.chart.Series)
            {
                series.Points.SuspendUpdates();
                series.Points.Clear();
            }
        }

        private void ResumeSeriesPoints()
        {
            foreach (Series series in this.chart.Series)
            {
                series.Points.ResumeUpdates();
            }
        }

        /// <summary>
        /// Despite its name, this appends value as a new point on series and then sets that point's
        /// tooltip, tag and label. It returns null for a null series or an out-of-range index.
        /// </summary>
        private static DataPoint FindDataPoint(Series series, string name, double value)
        {
            if (series == null) { return null; }
            int index = series.Points.AddY(value);
            if (index < 0 || index >= series.Points.Count) { return null; }
            object item = series.Points[index];
            if (!(item is DataPoint)) { return null; }
            DataPoint point = item as DataPoint;
            if (string.IsNullOrWhiteSpace(name))
            {
                point.ToolTip = value.ToString(string.Empty);
            }
            else
            {
                point.ToolTip = string.Format(LabelStyleSetter.GetString(424911867, 2L, 0), name, value.ToString(string.Empty));
            }
            point.IsValueShownAsLabel = false;
            point.Tag = value;
            // Values within double.Epsilon of zero get a fixed label instead of a scaled one.
            if (Math.Abs(value) < double.Epsilon)
            {
                point.Label = FontFactory.GetString(8, 141280586, 7);
            }
            else
            {
                point.Label = value.ToScaledString(1);
            }
            return point;
        }

        private void RestoreChartFocus(object sender, EventArgs e)
        {
            // activeControl is cleared first, so a stale control is never refocused when the form
            // is inactive.
            this.activeControl = null;
            // Focus is only taken when this control's form is the active form.
            if (Form.ActiveForm != this.FindForm())
            {
                return;
            }
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
            {
                this.activeControl = Control.FromHandle(focusedHandle);
            }
            this.chart.Focus();
        }

        private void ReleaseFocusedControl(object sender, EventArgs e)
        {
            if (this.activeControl != null)
            {
                this.activeControl.Focus();
            }
        }

        private void OnRangeSliderMouseMove(object sender, MouseEventArgs e)
        {
            NRangeSlider slider = this.controlHost.StrikeRangeSlider;
            int begin = (int)slider.Minimum;
            int end = (int)slider.Maximum;
            // A slider spanning one unit or less has no room to narrow.
            if (end - begin <= 1)
            {
                return;
            }
            // One wheel notch is 120 units. For example, with range 10..50, maximum 100 and Delta
            // 240, steps is 2 and the new range is 12..48. A negative Delta widens the range
            // instead.
            int steps = e.Delta / 120;
            begin = (int)slider.Range.Begin;
            end = (int)slider.Range.End;
            // When the range already ends at the maximum, only the begin moves, by twice the
            // steps, so the width changes as much as it does when both ends move.
            if (Math.Abs(end - slider.Maximum) < double.Epsilon)
            {
                begin += 2 * steps;
            }
            else
            {
                begin += steps;
                end -= steps;
            }
            if (end > slider.Maximum)
            {
                end = (int)slider.Maximum;
            }
            if (begin < slider.Minimum)
            {
                begin = (int)slider.Minimum;
            }
            // A range that would collapse or invert is dropped, and the slider stays unchanged.
            if (begin < end)
            {
                slider.Range = new NRange1DD(begin, end);
            }
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            HitTestResult result = this.chart.HitTest(e.X, e.Y);
            if (result == null)
            {
                return;
            }
            if (result.ChartElementType != ChartElementType.LegendItem)
            {
                return;
            }
            LegendItem legendItem = result.Object as LegendItem;
            if (legendItem == null)
            {
                return;
            }
            Series series = this.chart.Series[legendItem.SeriesName];
            series.Enabled = !series.Enabled;
            // A registered mirror series follows the toggled series' visibility before the scales
            // are recomputed.
            Series mirror;
            if (!this.mirroredSeries.TryGetValue(series, out mirror))
            {
                mirror = null;
            }
            if (mirror != null)
            {
                mirror.Enabled = series.Enabled;
            }
            this.UpdateScales();
        }
    }
}
