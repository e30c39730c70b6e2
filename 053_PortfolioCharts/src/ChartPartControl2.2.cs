/*
 * Adds chart data points with tooltips and optional value labels, saves and restores keyboard
 * focus around the chart, and lets a range slider drive the chart's X-axis bounds. Wheel turns
 * over the slider resize its range, and the slider-changed handler copies that range onto the
 * axis, then reapplies the axis scale. The linker field is shared state: it holds the control
 * saved for refocusing and the series whose point count caps the axis range.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using Nevron.GraphicsCore;
using IxroLio.Portfolio.Resources;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl2 : AbstractPartControl
    {
        private static DataPoint? GetDataPoint(Series series, string name, double value, bool showLabel)
        {
            if (series == null)
                return null;

            // AddY returns the new point's index; any index outside the collection yields null
            // instead of a point.
            int index = series.Points.AddY(value);
            if (index < 0 || index >= series.Points.Count)
                return null;

            var point = series.Points[index];
            if (point == null)
                return null;

            // A blank name gives a tooltip of the value alone; otherwise the trimmed name is
            // formatted together with the value.
            if (string.IsNullOrWhiteSpace(name))
                point.LabelToolTip = value.ToString(string.Empty);
            else
                point.LabelToolTip = string.Format(AxisScaleHelper.GetString(424911866, 9L, 1), name.Trim(), value.ToString(string.Empty));

            point.IsValueShownAsLabel = false;
            if (showLabel)
            {
                point.Tag = value;
                // A zero value, or showLabel false, falls through to the shared default label
                // below.
                if (Math.Abs(value) >= double.Epsilon)
                {
                    point.Label = value.ToScaledString(1);
                    return point;
                }
            }

            point.Label = FontFactory.GetString(5, 141280591, 2);
            return point;
        }

        #region window message management

        private void RestoreFocus(object sender, EventArgs e)
        {
            // Clearing first keeps an old control from being refocused when this form is not the
            // active one.
            linker.Control = null;
            if (Form.ActiveForm == this.FindForm())
            {
                var focused_handle = GetFocus();
                if (focused_handle != IntPtr.Zero)
                    linker.Control = Control.FromHandle(focused_handle);
                chart.Focus();
            }
        }

        private void FocusSavedControl(object sender, EventArgs e)
        {
            if (linker.Control != null) linker.Control.Focus();
        }
        #endregion

        #region private methods

        private void OnRangeSliderMouseWheel(object? sender, MouseEventArgs e)
        {
            int start = (int)rangeSlider.Minimum;
            int end = (int)rangeSlider.Maximum;
            // A full span of 1 or less leaves no room to resize the range.
            if (end - start <= 1)
                return;

            // A standard wheel notch is 120, so delta counts notches.
            var delta = e.Delta / 120;
            start = (int)rangeSlider.Range.Begin;
            end = (int)rangeSlider.Range.End;

            // With the end pinned at the maximum, only the start moves, two steps per notch:
            // 10–100 becomes 12–100. Otherwise both ends move by one step: 10–50 becomes 11–49.
            if (Math.Abs(end - rangeSlider.Maximum) < double.Epsilon)
            {
                start += 2 * delta;
            }
            else
            {
                start += delta;
                end -= delta;
            }

            if (end > rangeSlider.Maximum)
                end = (int)rangeSlider.Maximum;

            if (start < rangeSlider.Minimum)
                start = (int)rangeSlider.Minimum;

            if (start >= end)
                return;

            rangeSlider.Range = new(start, end);
        }

        private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
        {
            try
            {
                var start = (int)Math.Round(rangeSlider.Range.Begin);
                var end = (int)Math.Round(rangeSlider.Range.End);
                if (start < 0) start = 0;

                // The end is capped at the series point count plus one.
                if (end > linker.Series.Points.Count + 1) end = linker.Series.Points.Count + 1;
                if (end <= start)
                {
                    // NaN bounds let the chart pick the axis range automatically.
                    chart.ChartAreas[0].AxisX.Minimum = Double.NaN;
                    chart.ChartAreas[0].AxisX.Maximum = Double.NaN;
                    return;
                }

                chart.ChartAreas[0].AxisX.Minimum = start;
                chart.ChartAreas[0].AxisX.Maximum = end;
            }
            finally
            {
                // Runs even after the early return or an exception.
                ApplyAxisScale();
            }
        }
        #endregion
    }
}
