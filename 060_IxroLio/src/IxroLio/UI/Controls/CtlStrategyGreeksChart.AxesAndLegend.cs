/*
 * Builds chart points for the strategy Greek series, keeps the X axis window in step with a range
 * slider, and redraws the legend. AddPoint appends a value at an integer X index and sets its
 * tooltip and label, resolving the currency symbol from the strategy when none is given. A change
 * of slider range sets the X axis bounds, clamped to the length of the delta series. Wheel input
 * on the slider zooms or shifts that range. After each range change the Y scale is recalculated.
 */
using calneVo;
using galdaLio.Strategies;
using IxroLio.UI.Controls.Parts;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.UI.Controls
{
    public partial class CtlStrategyGreeksChart : AbstractPartControl
    {
        /// <summary>
        /// A null series is ignored; otherwise the point is always added at X = index, even when it
        /// is later marked empty.
        /// </summary>
        protected void AddPoint(Series serie, double value, string text, int index, string currencySymbol)
        {
            if (serie == null)
                return;

            int pointIndex = serie.Points.AddXY(index, value);

            object point = serie.Points[pointIndex];
            if (!(point is DataPoint))
                return;

            // A value within double.Epsilon of zero becomes an empty point, with no tooltip or
            // label set.
            if (Math.Abs(value) < double.Epsilon)
            {
                (point as DataPoint).IsEmpty = true;
                return;
            }

            // An explicit symbol wins; otherwise the strategy's symbol is used, replaced by the
            // exchange info's symbol when that exists.
            if (string.IsNullOrEmpty(currencySymbol) && strategy != null)
            {
                currencySymbol = strategy.CurrencySymbol;
                if (strategy.MonetaryExchangeInfo != null)
                    currencySymbol = strategy.MonetaryExchangeInfo.CurrencySymbol;
            }
            (point as DataPoint).ToolTip = !string.IsNullOrEmpty(text) ? text + ": " + value.ToCurrencyString(currencySymbol) : value.ToCurrencyString(currencySymbol);

            (point as DataPoint).IsValueShownAsLabel = false;
            (point as DataPoint).Label = value.ToScaledString(1);
            (point as DataPoint).LabelForeColor = value < 0 ? this.lineColor : this.labelColor;
        }
        private void OnRangeSliderChanged(object d, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e)
        {
            int min = (int)Math.Round(this.sliderHost.RangeSlider.Range.Begin);
            int max = (int)Math.Round(this.sliderHost.RangeSlider.Range.End);
            try
            {
                // Bounds are clamped to 0 and to the delta point count plus one, so with 20 points
                // a range of -3..40 becomes 0..21.
                if (min < 0)
                    min = 0;
                if (max > serieDelta.Points.Count + 1)
                    max = serieDelta.Points.Count + 1;

                if (max > min)
                {
                    this.chart.ChartAreas[0].AxisX.Minimum = min;
                    this.chart.ChartAreas[0].AxisX.Maximum = max;
                }
                else
                {
                    // NaN hands the axis bounds back to the chart's automatic scaling when the
                    // clamped range is empty or inverted.
                    this.chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    this.chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                }
            }
            finally
            {
                // In finally so the scale recalculation runs even if setting the axis bounds
                // throws.
                this.ResetAxisX();
            }
        }
        private void OnRangeSliderMouseDown(object d, MouseEventArgs e)
        {
            int min = (int)this.sliderHost.RangeSlider.Minimum;
            int max = (int)this.sliderHost.RangeSlider.Maximum;
            // There is nothing to zoom when the slider spans one unit or less.
            if (max - min <= 1)
                return;

            // One wheel notch of 120 gives a step of 1; partial notches truncate to 0.
            int num = e.Delta / 120;

            min = (int)this.sliderHost.RangeSlider.Range.Begin;
            max = (int)this.sliderHost.RangeSlider.Range.End;
            // When the range is pinned at the right end, only the start moves, by two steps,
            // keeping the end anchored; otherwise both ends move inward by one step, so range
            // 10..50 with maximum 100 and delta 240 gives 12..48.
            if (Math.Abs(max - this.sliderHost.RangeSlider.Maximum) < double.Epsilon)
            {
                min += 2 * num;
            }
            else
            {
                min += num;
                max -= num;
            }

            if (max > this.sliderHost.RangeSlider.Maximum)
                max = (int)this.sliderHost.RangeSlider.Maximum;
            if (min < this.sliderHost.RangeSlider.Minimum)
                min = (int)this.sliderHost.RangeSlider.Minimum;
            // A range that would collapse or invert is dropped, leaving the slider unchanged.
            if (min >= max)
                return;

            this.sliderHost.RangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(min, max);
        }
        private void ResetAxisX()
        {
            beeUI.UIExtensions.AutoRecalculateYScale(this.chart, 0, true, AxisType.Primary, true, 0.0, true);
        }
        private void ResetAxisY()
        {
            beeUI.UIExtensions.AutoRecalculateYScale(this.chart, 1, true, AxisType.Secondary, true, 0.0, true);
        }
        private void CustomizeLegend(object d, CustomizeLegendEventArgs e)
        {
            // Any exception is caught and ignored, leaving whatever legend items were added before
            // it.
            try
            {
                // The legend is rebuilt from scratch on each pass, one item per series shown in
                // the legend, named by LegendText or else by the series name.
                e.LegendItems.Clear();

                foreach (Series serie in this.chart.Series)
                {
                    if (!serie.IsVisibleInLegend)
                        continue;

                    string name = serie.LegendText;
                    if (string.IsNullOrEmpty(name))
                        name = serie.Name;
                    LegendItem legendItem = new LegendItem();
                    legendItem.BorderWidth = serie.BorderWidth;
                    legendItem.Color = serie.Color;
                    legendItem.BorderColor = serie.Color;
                    legendItem.ImageStyle = LegendImageStyle.Rectangle;
                    legendItem.SeriesName = serie.Name;
                    legendItem.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);

                    LegendCell cell = new LegendCell
                    {
                        Alignment = ContentAlignment.MiddleLeft,
                        CellType = LegendCellType.Text,
                    };
                    // Disabled series keep their entry but show their text in accentColor.
                    if (serie.Enabled)
                        cell.ForeColor = this.labelColor;
                    else
                        cell.ForeColor = this.accentColor;

                    cell.Text = name;
                    legendItem.Cells.Add(cell);
                    e.LegendItems.Add(legendItem);
                }
            }
            catch
            { }
        }
    }
}
