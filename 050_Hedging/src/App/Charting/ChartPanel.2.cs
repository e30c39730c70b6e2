/*
 * Drives the chart's interactive behaviour. Moving the range slider rescans the price points in
 * the chosen range for their lowest and highest Y values and queues an axis update. The mouse
 * wheel narrows or widens that slider range. Mouse movement places the X cursor and fills the date
 * and value labels from the model's series data. The field focusedControl is set when focus is
 * moved to the chart and read when the cursor is reset, so focus can go back to where it was.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using calneVo;
using galdaLio;

namespace App.Charting
{
    internal sealed partial class ChartPanel : AbstractPartControl
    {
        /// <summary>
        /// Example: slider range 10..50 over 30 points gives lastIndex 29, so points 10 through 29
        /// are scanned.
        /// </summary>
        private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
        {
            AxisRangeUpdater updater = new AxisRangeUpdater();
            updater.Owner = this;
            if (priceSeries.Points.Count >= 1)
            {
                updater.FirstAxisSetting = (int)StrategyChartView.AsRangeSlider(e, 'ɽ', 621).Range.Begin;
                updater.SecondAxisSetting = (int)StrategyChartView.AsRangeSlider(e, 'ş', 335).Range.End;
                // An empty or inverted range leaves the axes unchanged.
                if (updater.FirstAxisSetting >= updater.SecondAxisSetting)
                {
                    return;
                }

                int lastIndex = (updater.SecondAxisSetting >= priceSeries.Points.Count - 1) ? priceSeries.Points.Count - 1 : updater.SecondAxisSetting;
                // Infinite seeds let the first usable value replace both bounds.
                updater.MinValue = double.PositiveInfinity;
                updater.MaxValue = double.NegativeInfinity;
                for (int i = updater.FirstAxisSetting; i <= lastIndex; i++)
                {
                    var point = priceSeries.Points[i];
                    if (point != null && point.YValues != null && point.YValues.Length >= 1 && !point.IsEmpty)
                    {
                        double value = point.YValues[0];
                        if (value < updater.MinValue)
                        {
                            updater.MinValue = value;
                        }

                        if (value > updater.MaxValue)
                        {
                            updater.MaxValue = value;
                        }

                    }
                }

                // If no point qualified, both bounds stay infinite and are sent on as NaN instead.
                if (double.IsInfinity(updater.MinValue) || double.IsInfinity(updater.MaxValue))
                {
                    updater.MinValue = double.NaN;
                    updater.MaxValue = double.NaN;
                }

                // The label format depends on the larger absolute bound. When the bounds are NaN,
                // Math.Max also yields NaN here.
                updater.Y2LabelFormat = calneVo.Extensions.ScaleString(Math.Max(Math.Abs(updater.MinValue), Math.Abs(updater.MaxValue)), "P_t");

                // BeginInvoke runs the axis update on the UI thread after this handler returns,
                // using the values captured in updater.
                BeginInvoke(new MethodInvoker(updater.ApplyAxisSettings));
            }

        }

        /// <summary>
        /// The focused control is recorded only while this panel's form is the active form;
        /// otherwise it stays null and nothing is restored later.
        /// </summary>
        private void RestoreFocus(object sender, EventArgs e)
        {
            focusedControl = null;
            if (Form.ActiveForm == ParentForm)
            {
                IntPtr intPtr = GetFocus();
                if (intPtr != IntPtr.Zero)
                {
                    focusedControl = Control.FromHandle(intPtr);
                }

                chart.Focus();
            }

        }

        private void ResetChartCursor(object sender, EventArgs e)
        {
            dateLabel.Text = string.Empty;
            model.ValueLabel.Text = string.Empty;
            // A pixel position of -100 puts the cursor outside the plot area.
            chart.ChartAreas[0].CursorX.SetCursorPixelPosition(new PointF(-100f, 0f), true);
            if (focusedControl != null)
            {
                focusedControl.Focus();
            }

        }

        private void OnMouseWheelZoom(object sender, MouseEventArgs e)
        {
            // One wheel notch reports a Delta of 120. Example: Delta 240 on range 10..50 gives
            // 12..48; a negative delta widens the range.
            int step = e.Delta / 120;
            int begin = (int)((NRangeSlider)model.RangeSlider).Range.Begin;
            int end = (int)((NRangeSlider)model.RangeSlider).Range.End;
            begin += step;
            end -= step;
            if (end > ChartHelpers.GetSliderLimit(model.RangeSlider, 403, 400))
            {
                end = (int)ChartHelpers.GetSliderLimit(model.RangeSlider, 28, 31);
            }

            if (begin < ChartHelpers.GetSliderLimit(model.RangeSlider, 28, 24))
            {
                begin = (int)((NRangeSlider)model.RangeSlider).Minimum;
            }

            // If zooming would make begin meet or pass end, the range is left as it was.
            if (begin < end)
            {
                ((NRangeSlider)model.RangeSlider).Range = new NRange1DD((double)begin, (double)end);
            }

        }

        private void OnMouseMoveUpdateLabels(object sender, MouseEventArgs e)
        {
            PointF pointF = new PointF((float)e.X, (float)e.Y);
            chart.ChartAreas[0].CursorX.SetCursorPixelPosition(pointF, true);
            double position = chart.ChartAreas[0].CursorX.Position;
            if (double.IsNaN(position))
            {
                return;
            }

            int count = priceSeries.Points.Count;
            // Cursor positions are treated as 1-based. Example: 5.4 rounds 4.4 to index 4, and
            // Math.Round takes 4.5 to 4.
            int index = (int)Math.Round(position - 1.0);
            if (index < 0)
            {
                return;
            }

            if (index >= count)
            {
                return;
            }

            // The index is checked against priceSeries but used on SeriesData, so both must hold
            // the same points in the same order.
            DateTime key = model.SeriesData.Keys.ToList()[index];
            double value = model.SeriesData.Values.ToList()[index];
            string dateFormat;
            if (model.SelectedPeriodicity != null && (int)model.SelectedPeriodicity.Periodicity >= 3)
            {
                dateFormat = ChartHelpers.GetText(25, 0, 30, 1177524501);
            }
            else
            {
                dateFormat = ChartHelpers.GetText(0, 0, 7, 1177524518);
            }

            dateLabel.Text = key.ToString(dateFormat);
            // Invariant culture keeps the decimal point as a period whatever the user's locale.
            model.ValueLabel.Text = value.ToString((string)null, CultureInfo.InvariantCulture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
