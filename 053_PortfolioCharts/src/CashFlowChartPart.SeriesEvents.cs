/*
 * Builds and manages the cash-flow chart's data points and handles its user events.
 * CreateDataPoint appends one value to a series and gives the new point a tooltip, a stored signed
 * value, and a sign-colored label. ClearSeriesPoints suspends updates on every series and leaves
 * them suspended, so ResumeSeriesUpdates must follow once the points are refilled. The
 * form-activation handlers remember the focused control in chartModel.ႭႥ and later give focus back
 * to it. The range-slider handler moves the slider's range by a mouse delta, and a left click on a
 * legend item toggles a series and its paired series before the scales are recomputed.
 */
using calneVo;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPart : AbstractPartControl
    {
        /// <summary>
        /// Returns null if the series is null, if AddY gives an index outside the series' points,
        /// or if the point at that index is null.
        /// </summary>
        private DataPoint CreateDataPoint(Series series, DateTime date, double value, string dateFormat, bool useAbsoluteValue)
        {
            int index;

            DataPoint point;

            Color labelColor;

            if (series == null)
            {
                return null;
            }

            index = -1;

            // In absolute mode a value of -5 is plotted as 5, while its Tag, tooltip and label
            // keep -5 and its color comes from the negative branch below.
            if (useAbsoluteValue)
            {
                index = ctlExpositionByExpiryHistogram.AddY<DataPointCollection>(series.Points, Math.Abs(value), 'Μ', 'Τ');
            }

            else
            {
                index = ctlExpositionByExpiryHistogram.AddY<DataPointCollection>(series.Points, value, 'ş', 'ŧ');
            }

            if (index < 0)
            {
                return null;
            }

            if (index >= series.Points.Count)
            {
                return null;
            }

            point = series.Points[index];

            if (point == null)
            {
                return null;
            }

            // With no date format the tooltip holds only the value, and the date is left out.
            if (string.IsNullOrEmpty(dateFormat))
            {
                point.ToolTip = value.ToString(string.Empty);
            }

            else
            {
                point.ToolTip = string.Format(ChartPartControl4.DecodeString(3, dateFormat, 1202621203, null), date.ToString(dateFormat), value.ToString(string.Empty));
            }

            point.IsValueShownAsLabel = false;

            // Tag keeps the signed value even when the plotted Y is its absolute value.
            point.Tag = value;

            // Only an exact zero passes this test, since double.Epsilon is the smallest positive
            // double; zero points keep their tooltip but get no label or colors.
            if (Math.Abs(value) < double.Epsilon)
            {
                return point;
            }

            // Positive values use chartModel.ႭႭ and negative values use barColor.
            if (Math.Sign(value) > 0)
            {
                labelColor = chartModel.ႭႭ;
            }

            else
            {
                labelColor = barColor;
            }

            point.Label = value.ToScaledString();
            point.LabelForeColor = labelColor;

            // The bar border takes the sign color only in absolute mode.
            if (useAbsoluteValue)
            {
                point.BorderColor = labelColor;
            }

            return point;
        }

        /// <summary>
        /// Each series stays suspended after it is cleared, until ResumeSeriesUpdates is called.
        /// </summary>
        private void ClearSeriesPoints()
        {
            using (IEnumerator<Series> enumerator = chart.Series.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Series series = enumerator.Current;

                    series.Points.SuspendUpdates();

                    series.Points.Clear();
                }
            }
        }

        private void ResumeSeriesUpdates()
        {
            using (IEnumerator<Series> enumerator = chart.Series.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.Points.ResumeUpdates();
                }
            }
        }

        private void OnFormActivated(object sender, EventArgs e)
        {
            IntPtr focusedHandle;

            // This is cleared first, so a control stored on an earlier activation is not restored
            // when this form is not the active one.
            chartModel.ႭႥ = null;

            if (Form.ActiveForm != FindForm())
            {
                return;
            }

            focusedHandle = GetFocus();

            if (focusedHandle != IntPtr.Zero)
            {
                chartModel.ႭႥ = Control.FromHandle(focusedHandle);
            }

            // Focus moves to the chart only after the previously focused control has been
            // recorded.
            chart.Focus();
        }

        private void RestoreFocusedControl(object sender, EventArgs e)
        {
            if (chartModel.ႭႥ != null)
            {
                chartModel.ႭႥ.Focus();
            }
        }

        private void OnRangeSliderMouseMove(object sender, MouseEventArgs e)
        {
            int begin;
            int end;
            int step;

            begin = (int)ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 996, 934);

            end = (int)ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 740, 677);

            // A span of one or less is left unchanged.
            if (end - begin <= 1)
            {
                return;
            }

            // With 120 units per step, a delta of 240 gives a step of 2, and a negative delta
            // gives a negative step.
            step = e.Delta / 120;
            begin = (int)rangeSlider.Range.Begin;

            end = (int)rangeSlider.Range.End;

            // When end matches that slider value, only begin moves, by twice the step; otherwise
            // both ends move inward by one step each.
            if (Math.Abs(end - ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 215, 150)) < double.Epsilon)
            {
                begin += 2 * step;
            }
            else
            {
                begin += step;
                end -= step;
            }

            if (end > ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 255, 190))
            {
                end = (int)ChartPartControl3.GetSliderValue<NRangeSlider>(rangeSlider, 398, 463);
            }

            if (begin < rangeSlider.Minimum)
            {
                begin = (int)rangeSlider.Minimum;
            }

            // The range is applied only while begin stays below end, so a step that would close or
            // invert the range is dropped.
            if (begin < end)
            {
                rangeSlider.Range = new NRange1DD(begin, end);
            }
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            HitTestResult hit;

            LegendItem legendItem;

            Series series;

            Series pairedSeries;

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            hit = chart.HitTest(e.X, e.Y);

            if (hit == null)
            {
                return;
            }

            if (hit.ChartElementType != ChartElementType.LegendItem)
            {
                return;
            }

            legendItem = hit.Object as LegendItem;

            if (legendItem == null)
            {
                return;
            }

            // Falls back to the legend item's own name when it has no SeriesName.
            series = chart.Series.FindByName(string.IsNullOrEmpty(legendItem.SeriesName) ? legendItem.Name : legendItem.SeriesName);

            if (series == null)
            {
                return;
            }

            series.Enabled = !series.Enabled;

            if (!seriesPairs.TryGetValue(series, out pairedSeries))
            {
                pairedSeries = null;
            }

            // A paired series takes the same Enabled state, so the two are always shown or hidden
            // together.
            if (pairedSeries != null)
            {
                pairedSeries.Enabled = series.Enabled;
            }

            UpdateChartScales();
        }
    }
}
