/*
 * Builds labelled chart data points and keeps the chart's visible X window in step with a range
 * slider. A point's label comes from its value, an optional label text and, when scaled, a scaled
 * string, with the raw value kept in Tag. Two focus handlers share chartHost.PreviousFocus: one
 * records which control had focus before the chart takes it, and the other gives focus back to it.
 * Wheel movement on the slider shifts or narrows its range, and each range change sets the X axis
 * bounds and redraws the chart.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
    {
        private static DataPoint BuildDataPoint(Series series, string label, double value, bool scaled)
        {
            if (series == null)
            {
                return null;
            }

            // AddY appends the point and returns its index, which is bounds-checked before it is
            // used as an indexer.
            int index = series.Points.AddY(value);
            if (index < 0 || index >= series.Points.Count)
            {
                return null;
            }

            DataPoint point = series.Points[index];
            if (point == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(label))
            {
                point.Label = value.ToString(string.Empty);
            }
            else
            {
                // The trimmed label and the value are combined through a format string looked up
                // at run time.
                point.Label = string.Format(
                    IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(0, 1365469625, typeof(PortfolioChartControl.SortHelper)),
                    label.Trim(),
                    value.ToString(string.Empty));
            }

            point.IsValueShownAsLabel = false;
            if (!scaled)
            {
                return point;
            }

            // Tag keeps the raw value when scaled; a zero value keeps its unscaled label.
            point.Tag = value;
            if (Math.Abs(value) < double.Epsilon)
            {
                return point;
            }

            point.Label = global::calneVo.Extensions.ToScaledString(value, 1);
            return point;
        }

        private void FocusParentControl(object sender, EventArgs e)
        {
            // Cleared first so that a stale control is not restored when this form is not the
            // active one.
            chartHost.PreviousFocus = null;
            if (Form.ActiveForm != FindForm())
            {
                return;
            }

            // Control.FromHandle gives null when the focused handle is not a managed control.
            IntPtr handle = GetFocus();
            if (handle != IntPtr.Zero)
            {
                chartHost.PreviousFocus = Control.FromHandle(handle);
            }

            chartHost.Chart.Focus();
        }

        private void ClearChartHost(object sender, EventArgs e)
        {
            if (chartHost.PreviousFocus != null)
            {
                chartHost.PreviousFocus.Focus();
            }
        }

        private void OnRangeSliderMouseMove(object sender, MouseEventArgs e)
        {
            int begin = (int)rangeSlider.Minimum;
            int end = (int)rangeSlider.Maximum;
            if (end - begin <= 1)
            {
                return;
            }

            // One wheel notch is 120, so a Delta of 240 gives 2. With the range at 10..50 and a
            // maximum of 50, begin moves by 2*delta to give 12..50. A range of 10..40 shrinks from
            // both ends to 11..39, and a negative delta widens it.
            int delta = e.Delta / 120;
            begin = (int)rangeSlider.Range.Begin;
            end = (int)rangeSlider.Range.End;
            if (Math.Abs(end - rangeSlider.Maximum) < double.Epsilon)
            {
                begin += 2 * delta;
            }
            else
            {
                begin += delta;
                end -= delta;
            }

            if (end > rangeSlider.Maximum)
            {
                end = (int)rangeSlider.Maximum;
            }

            if (begin < rangeSlider.Minimum)
            {
                begin = (int)rangeSlider.Minimum;
            }

            // After clamping, any move that would leave begin at or past end is dropped.
            if (begin < end)
            {
                rangeSlider.Range = new NRange1DD(begin, end);
            }
        }

        private void OnRangeChanged(object sender, RangeSliderEventArgs e)
        {
            try
            {
                int begin = (int)Math.Abs(rangeSlider.Range.Begin);
                int end = (int)Math.Abs(rangeSlider.Range.End);
                if (begin < 0)
                {
                    begin = 0;
                }

                // The end is capped one past the primary series' point count.
                if (end > primarySeries.Points.Count + 1)
                {
                    end = primarySeries.Points.Count + 1;
                }

                if (end > begin)
                {
                    chartHost.Chart.ChartAreas[0].AxisX.Minimum = begin;
                    chartHost.Chart.ChartAreas[0].AxisX.Maximum = end;
                }
                else
                {
                    // NaN bounds put the axis back on automatic scaling.
                    chartHost.Chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chartHost.Chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                }
            }
            finally
            {
                // Runs in finally so the chart is redrawn even if setting the axis bounds throws.
                RedrawChart();
            }
        }
    }
}
