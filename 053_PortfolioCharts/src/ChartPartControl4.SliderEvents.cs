/*
 * Helpers and event handlers that fill the chart and keep its visible X range tied to a range
 * slider. CreateDataPoint appends a Y value to a series and gives the new point a tooltip and
 * either a scaled label or a Tag holding the raw value. When the owning form is active, the
 * control holding focus is stored in focusedControl before focus moves to the chart, and
 * RefreshFocusedControl later hands focus back to it. Mouse wheel steps resize the slider range,
 * and each range change is copied to the first chart area's X axis and followed by a scale update.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl4 : AbstractPartControl
    {
        /// <summary>
        /// Returns null when the series is null or the index from AddY falls outside the point
        /// list, so callers must check the result.
        /// </summary>
        private static DataPoint CreateDataPoint(Series serie, string tooltip, double value, bool showAsLabel)
        {
            if (serie == null)
                return null;
            
            int index = serie.Points.AddY(value);

            if (index < 0)
                return null;

            if (index >= serie.Points.Count)
            {
                return null;
            }

            var obj = serie.Points[index];
            if (!(obj is DataPoint))
                return null;

            if (string.IsNullOrEmpty(tooltip))
            {
                (obj as DataPoint).ToolTip = value.ToString(string.Empty);
            }
            else
            {
                (obj as DataPoint).ToolTip = 
                    $"{tooltip} in {value.ToString(string.Empty)} contratti";
            }
            
            (obj as DataPoint).IsValueShownAsLabel = false;
            
            // With showAsLabel the label shows the scaled value; otherwise the raw value goes into
            // Tag and a zero value gets an empty label.
            if (showAsLabel)
            {
                (obj as DataPoint).Label = value.ToScaledString();
            }
            else
            {
                (obj as DataPoint).Tag = value;
                if (Math.Abs(value) < double.Epsilon) (obj as DataPoint).Label = string.Empty;
            }

            return obj as DataPoint;
        }
        
        
        private void FocusChartOnActivate(object sender, EventArgs e)
        {
            // Cleared first so an old control is not refocused when this form is not the active
            // one.
            focusedControl = null;

            if (Form.ActiveForm != FindForm())
            {
                return;
            }

            IntPtr hWnd = GetFocus();

            if (hWnd != IntPtr.Zero)
            {
                focusedControl = Control.FromHandle(hWnd);
            }

            chart.Focus();
        }

        private void RefreshFocusedControl(object sender, EventArgs e)
        {
            focusedControl?.Focus();
        }

        private void OnRangeSliderMouseMove(object sender, MouseEventArgs e)
        {
            var w = (int)chartState.RangeSlider.Minimum;
            var x = (int)chartState.RangeSlider.Maximum;
            
            if (x-w<=1)
                return;
            
            // One wheel notch is 120 units, so delta counts notches; a Delta of -240 gives -2.
            int delta = e.Delta/120;

            w = (int)chartState.RangeSlider.Range.Begin;
            x = (int)chartState.RangeSlider.Range.End;

            // If the range already ends at the slider maximum, only the start moves, by twice the
            // step; otherwise both ends move toward each other by delta, so 10..50 with delta 1
            // becomes 11..49.
            if (Math.Abs(x - chartState.RangeSlider.Maximum) < double.Epsilon)
            {
                w += 2 * delta;
            }
            else
            {
                w += delta;
                x -= delta;
            }

            if (x > chartState.RangeSlider.Maximum)
            {
                x = (int)chartState.RangeSlider.Maximum;
            }

            if (w < chartState.RangeSlider.Minimum)
            {
                w = (int)chartState.RangeSlider.Minimum;
            }

            // A step that would leave the range empty or inverted is dropped.
            if (w >= x)
                return;

            chartState.RangeSlider.Range = new NRange1DD(w, x);
        }

        private void OnRangeChanged(object sender, RangeSliderEventArgs e)
        {
            try
            {
                var begin = (int)Math.Floor(chartState.RangeSlider.Range.Begin);
                var end = (int)Math.Floor(chartState.RangeSlider.Range.End);

                if (begin < 0) begin = 0;
                // The end is capped at the point count plus one, so 30 points allow an axis
                // maximum of 31.
                if (end > chartState.SeriesAtExpiry.Points.Count + 1) end = chartState.SeriesAtExpiry.Points.Count + 1;

                // An empty range sets both axis limits to NaN, which lets the chart choose them
                // automatically.
                if (end <= begin)
                {
                    chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                    return;
                }

                chart.ChartAreas[0].AxisX.Minimum = begin;
                chart.ChartAreas[0].AxisX.Maximum = end;
            }
            finally
            {
                // Runs on every path, including the early return and any exception.
                UpdateChartScale();
            }
        }
    }
}
