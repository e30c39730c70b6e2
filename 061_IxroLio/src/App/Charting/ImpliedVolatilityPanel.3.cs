/*
 * Keeps the implied-volatility chart in step with a range slider, the mouse wheel and the mouse
 * pointer. A slider change picks the X range, works out rounded Y bounds from the points inside
 * it, stores them in cachedBounds and posts a window message; ApplyRange then copies such a tuple
 * onto the chart axes. The wheel narrows or widens the slider range, which in turn raises the
 * slider change. Mouse moves show the date and value of the point under the cursor. Focus is
 * handed to the chart and later returned to the control that last held it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using beeUI;
using IxroLio.UI;

namespace App.Charting
{
    internal sealed partial class ImpliedVolatilityPanel : AbstractPartControl
    {
        private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
        {
            NRangeSlider slider = gridHost.RangeSlider;
            int begin = (int)slider.Range.Begin;
            int end = (int)slider.Range.End;
            // An empty or inverted slider range changes nothing.
            if (begin >= end)
                return;

            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;

            // When the slider covers its whole span, both Y bounds are NaN rather than bounds
            // taken from the data.
            if (begin == (int)RoundPriceValue(slider.Minimum) && end == (int)RoundPriceValue(slider.Maximum))
            {
                min = max = double.NaN;
            }
            else
            {
                // The slider end may be past the last point, so the loop stops at the last index
                // that exists.
                int last = Math.Min(end, gridHost.Series.Points.Count - 1);
                for (int index = begin; index <= last; index++)
                {
                    DataPoint point = gridHost.Series.Points[index];
                    if (point == null || point.YValues == null || point.YValues.Length == 0)
                        continue;

                    double value = point.YValues[0];
                    max = Math.Max(max, value);
                    min = Math.Min(min, value);
                }

                // Infinity here means no usable point was found, so the bounds fall back to NaN.
                if (double.IsInfinity(min) || double.IsInfinity(max))
                {
                    min = max = double.NaN;
                }
                else
                {
                    // The bounds always include -2.5 to 2.5 and are then widened to whole numbers:
                    // data from 1.3 to 3.7 gives min -2.5, floored to -3, and max 3.7, ceiled to
                    // 4.
                    max = Math.Max(max, 2.5);
                    min = Math.Min(min, -2.5);
                    min = Math.Floor(min);
                    max = Math.Ceiling(max);
                }
            }

            // The tuple order (X begin, X end, Y min, Y max) is the order ApplyRange hands to
            // SetAxisYRange.
            cachedBounds.Value = new Tuple<double, double, double, double>(begin, end, min, max);
            UIExtensions.PostMessage(HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ApplyRange(Tuple<double, double, double, double> range)
        {
            if (range == null)
                return;

            SetAxisYRange(range.Item1, range.Item2, range.Item3, range.Item4);
        }

        /// <summary>
        /// Sets both the X axis and the secondary Y axis (AxisY2) of the first chart area.
        /// </summary>
        private void SetAxisYRange(double xMinimum, double xMaximum, double yMinimum, double yMaximum)
        {
            chart.ChartAreas[0].AxisX.Minimum = xMinimum;
            chart.ChartAreas[0].AxisX.Maximum = xMaximum;
            chart.ChartAreas[0].AxisY2.Minimum = yMinimum;
            chart.ChartAreas[0].AxisY2.Maximum = yMaximum;
        }

        private void RestoreFocusedControl(object sender, EventArgs e)
        {
            gridHost.LastFocusedControl = null;

            // A control is only recorded when this panel's form is the active form.
            if (Form.ActiveForm != FindForm())
                return;

            IntPtr handle = GetFocus();
            if (handle != IntPtr.Zero)
                gridHost.LastFocusedControl = Control.FromHandle(handle);

            chart.Focus();
        }

        private void ResetCursorPosition(object sender, EventArgs e)
        {
            ChartArea area = chart.ChartAreas[0];
            // Placing the cursor one unit below the axis minimum puts it outside the shown X
            // range.
            area.CursorX.SetCursorPosition(area.AxisX.Minimum - 1d);

            if (gridHost.LastFocusedControl != null)
                gridHost.LastFocusedControl.Focus();
        }

        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            NRangeSlider slider = gridHost.RangeSlider;
            // Each 120-unit wheel notch moves both ends one step inward; a Delta of 240 narrows
            // the range by 2 at each end, and a negative Delta widens it.
            int step = e.Delta / 120;
            int begin = (int)slider.Range.Begin;
            int end = (int)slider.Range.End;

            begin += step;
            end -= step;

            // Both ends are clamped to the slider limits, and a range that would collapse is
            // dropped.
            if (end > slider.Maximum)
                end = (int)slider.Maximum;
            if (begin < slider.Minimum)
                begin = (int)slider.Minimum;

            if (begin >= end)
                return;

            slider.Range = new NRange1DD(begin, end);
        }

        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            PointF location = new PointF();
            location.X = e.X;
            location.Y = e.Y;

            ChartArea area = chart.ChartAreas[0];
            area.CursorX.SetCursorPixelPosition(location, true);

            double position = area.CursorX.Position;
            if (double.IsNaN(position))
                return;

            int count = gridHost.Series.Points.Count;
            // The cursor position is taken one less before it is turned into a point index, and
            // indexes outside the series are ignored.
            int index = (int)RoundPriceValue(position - 1d);
            if (index < 0 || index >= count)
                return;

            // XValue holds an OLE Automation date, shown with the X axis label format.
            DateTime date = DateTime.FromOADate(gridHost.Series.Points[index].XValue);
            statusLabel.Text = date.ToString(chart.ChartAreas[0].AxisX.LabelStyle.Format);
            legendLabel.Text = gridHost.Series.Points[index].YValues[0].ToString("F2", CultureInfo.InvariantCulture);
        }
    }
}
