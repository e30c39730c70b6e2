/*
 * Keeps the chart's secondary Y axis fitted to the values inside the range slider's X window and
 * lets mouse wheel deltas move that window's edges. When the slider changes, the X axis limits are
 * set first and then the Y bounds are rebuilt from every series and four strip-line offsets. Those
 * bounds are padded, and a label format is chosen from the main underlying's price digits.
 * Attachment and parent changes reset the layout and record the control that has focus as the grid
 * host's chart control.
 */
#region using directives

using beeUI;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Resources;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#endregion

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlHistoryProbability : AbstractPartControl
    {
        #region Private Methods

        private void UpdateAxisBounds()
        {
            int digit;
            double minValueYAxis = double.PositiveInfinity, maxValueYAxis = double.NegativeInfinity;
            // Bounds start at +/- infinity so that the first finite value replaces them, and only
            // points whose X falls inside the slider's current range are counted.
            foreach (Series ser in chart.Series) AccumulateSeriesRange(ser, gridHost.RangeSlider.Range.Begin, gridHost.RangeSlider.Range.End, ref minValueYAxis, ref maxValueYAxis);
            // Strip-line offsets are included so that these reference lines stay on screen even
            // when no data point reaches them.
            foreach (StripLine line in new[] { gridHost.LowerStripLine, gridHost.MiddleStripLine, gridHost.MarginStripLine, ReferenceStripLine })
            {
                double offset = line.IntervalOffset;
                if (double.IsNaN(offset) || double.IsInfinity(offset)) continue;
                maxValueYAxis = Math.Max(maxValueYAxis, offset);
                minValueYAxis = Math.Min(minValueYAxis, offset);
            }
            // If no finite value was found, both limits stay infinite, so NaN is assigned to hand
            // the axis back to automatic scaling.
            if (double.IsInfinity(minValueYAxis) || double.IsInfinity(maxValueYAxis) || double.IsNaN(minValueYAxis) || double.IsNaN(maxValueYAxis) || maxValueYAxis < minValueYAxis)
            {
                ((chart.ChartAreas[0] as ChartArea)).AxisY2.Minimum = double.NaN;
                ((chart.ChartAreas[0] as ChartArea)).AxisY2.Maximum = double.NaN;
            }
            else
            {
                // The padding is 5% of the minimum and is applied to both ends. For example, with
                // a minimum of 100 and a maximum of 120, the margin is 5 and the axis spans 95 to
                // 125.
                double margin = minValueYAxis * 0.05;
                ((chart.ChartAreas[0] as ChartArea)).AxisY2.Minimum = minValueYAxis - margin;
                ((chart.ChartAreas[0] as ChartArea)).AxisY2.Maximum = maxValueYAxis + margin;
            }
            if (strategy == null || strategy.UserDefinedMainUnderlying == null) return;
            // The format gets one more optional digit than the security's price precision. With 2
            // decimal digits, digit is 3 and the format is "0.###".
            digit = ((strategy.UserDefinedMainUnderlying as galdaLio.Security)).PriceDecimalDigits + 1;
            ((chart.ChartAreas[0] as ChartArea)).AxisY2.LabelStyle.Format = digit > 0
                ? "0." + new string('#', digit)
                : StringTable.LookupString(9L, 7, 1668618962, null);
        }

        private static void AccumulateSeriesRange(Series s, double minRangeXAxis, double maxRangeXAxis, ref double minValueYAxis, ref double maxValueYAxis)
        {
            // Any exception is logged and swallowed, and the caller keeps whatever min and max had
            // been gathered before the failure.
            try
            {
                if (s == null) return;
                if (s.Enabled == false) return;
                if (s.Points.Count < 1) return;
                for (int i = 0; i < s.Points.Count; i++)
                {
                    DataPoint dp = s.Points[i];
                    if (dp == null) continue;
                    if (dp.IsEmpty) continue;
                    if (dp.XValue < minRangeXAxis) continue;
                    if (dp.XValue > maxRangeXAxis) continue;
                    if (dp.YValues == null) continue;
                    // Points carrying fewer Y values than the series declares are skipped, so that
                    // the inner loop never indexes past the array.
                    if (dp.YValues.Length < s.YValuesPerPoint) continue;
                    double val;
                    for (int z = 0; z < s.YValuesPerPoint; z++)
                    {
                        val = dp.YValues[z];
                        if (double.IsNaN(val)) continue;
                        if (double.IsInfinity(val)) continue;
                        minValueYAxis = Math.Min(minValueYAxis, val);
                        maxValueYAxis = Math.Max(maxValueYAxis, val);
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        private void OnRangeSliderChanged(object sender, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e)
        {
            double start, end;
            start = gridHost.RangeSlider.Range.Begin;
            end = gridHost.RangeSlider.Range.End;
            ((chart.ChartAreas[0] as ChartArea)).AxisX.Minimum = start;
            ((chart.ChartAreas[0] as ChartArea)).AxisX.Maximum = end;
            // Runs after the X limits are set so that the Y fit matches the newly visible window.
            UpdateAxisBounds();
        }
        #region Chart Zoom Functions

        private void OnSliderMouseDrag(object sender, MouseEventArgs e)
        {
            int start, end;
            double diff;
            int diffInt;
            int remainder;
            start = (int)gridHost.RangeSlider.Minimum;
            end = (int)gridHost.RangeSlider.Maximum;
            diffInt = end - start;
            // A slider span of 1 or less leaves no room to zoom.
            if (diffInt <= 1) return;
            // One step is 1% of the full slider span. For example, a span of 0..500 gives a diff
            // of 5.
            diff = 1d * diffInt / 100d;
            // One wheel notch in WinForms reports a delta of 120, so this counts whole notches.
            remainder = e.Delta / 120;
            remainder = (int)VolatilityCharts.ColorPickerForm.RoundOrCeil(remainder * diff, 'Õ', '\u0096');
            // Forces a step of at least magnitude 1, so that small spans still move the range.
            remainder = Math.Max(Properties.Resources.ComputeAbsOrSign(remainder, 330, 303), 1) * Properties.Resources.ComputeAbsOrSign(remainder, 988, 954);
            start = (int)gridHost.RangeSlider.Range.Begin;
            end = (int)gridHost.RangeSlider.Range.End;
            // When the range is pinned to the maximum, the whole change is applied to the start.
            // The end stays anchored there, and the range changes width by the same amount as a
            // two-sided move.
            if (end == (int)gridHost.RangeSlider.Maximum)
            {
                start += 2 * remainder;
            }
            else
            {
                start += remainder;
                end -= remainder;
            }
            if (end > gridHost.RangeSlider.Maximum) end = (int)gridHost.RangeSlider.Maximum;
            if (start < gridHost.RangeSlider.Minimum) start = (int)gridHost.RangeSlider.Minimum;
            // The change is dropped if it would collapse or invert the range.
            if (start >= end) return;
            gridHost.RangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(start, end);
        }

        #endregion

        #region General Controls Events

        private void OnAttachedControlChanged(object sender, EventArgs e)
        {
            ResetLayout();
            if (gridHost.ChartControl != null) Resources.CtlSkewness.IsControlUsable(gridHost.ChartControl, 'N', 125);
        }

        private void OnParentChanged(object sender, EventArgs e)
        {
            // The chart control is cleared first, so it stays null unless this control's parent
            // form is the active form and some handle has focus.
            gridHost.ChartControl = null;
            if (Form.ActiveForm != ParentForm) return;
            IntPtr focused = GetFocus();
            if (focused != IntPtr.Zero) gridHost.ChartControl = Control.FromHandle(focused);
            ((chart as Control)).Focus();
        }
        #endregion
        #endregion
    }
}
