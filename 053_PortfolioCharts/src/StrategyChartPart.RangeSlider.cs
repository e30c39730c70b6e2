/*
 * Builds the strategy chart's bar points, links a range slider to the chart's X-axis window and
 * draws a custom legend. FormatDataPoint appends one colored, labelled point per value. The
 * slider's value-changed handler turns the selected range into axis limits and then calls
 * UpdateAxisRange. The mouse handler moves the slider range, which can in turn raise the
 * value-changed handler.
 */
using calneVo;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class StrategyChartPart : AbstractPartControl
    {
        /// <summary>
        /// Adds the value as a new point on the series and styles it: negatives get secondaryColor
        /// and others get chartHost.PositiveColor. The raw value is kept in Tag.
        /// </summary>
        private void FormatDataPoint(Series serie, double value, string desc)
        {
            if (serie == null) { return; }

            int index = serie.Points.AddY(value);
            DataPoint p2 = serie.Points[index];
            if (p2 == null) { return; }

            p2.IsValueShownAsLabel = false;
            p2.Tag = value;

            // A value within double.Epsilon of zero is marked empty and returned early, so it gets
            // no color, tooltip or label.
            if (Math.Abs(value) < double.Epsilon)
            {
                p2.IsEmpty = true;
                return;
            }

            if (value < 0)
            {
                p2.Color = secondaryColor;
            }
            else
            {
                p2.Color = chartHost.PositiveColor;
            }

            if (string.IsNullOrEmpty(desc))
            {
                p2.ToolTip = value.ToCurrencyString(string.Empty);
            }
            else
            {
                // With a description, the tooltip shows it on one line and the currency text on
                // the next, split by "<br>".
                p2.ToolTip = string.Format("{0}<br>{1}", desc, value.ToCurrencyString(string.Empty));
            }

            p2.Label = value.ToScaledString();
        }

        private void OnRangeSliderValueChanged(object sender, RangeSliderEventArgs e) 
        {
            try
            {
                // The casts truncate the slider's double bounds, so Begin 2.7 and End 10.2 give
                // from 2 and to 10.
                int from = (int)Convert.ToDouble(rangeSlider.Range.Begin);
                int to = (int)Convert.ToDouble(rangeSlider.Range.End);

                if (from < 0)
                {
                    from = 0;
                }
                // The end is capped at one past the point count, so with 8 points a range end of
                // 12 becomes 9.
                if (to > chartHost.Series.Points.Count + 1)
                {
                    to = chartHost.Series.Points.Count + 1;
                }

                if (to > from)
                {
                    chartHost.Chart.ChartAreas[0].AxisX.Minimum = from;
                    chartHost.Chart.ChartAreas[0].AxisX.Maximum = to;
                }
                else
                {
                    // An empty or inverted range sets NaN, which gives the axis back its automatic
                    // scaling.
                    chartHost.Chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chartHost.Chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                }
            }
            finally
            {
                // Runs in finally, so the axis range is refreshed even when the conversion above
                // throws.
                UpdateAxisRange();
            }
        }

        private void OnRangeSliderMouseMove(object sender, MouseEventArgs e) 
        {
            int FirstPointPosition = (int)rangeSlider.Minimum;
            int LastPointPosition = (int)rangeSlider.Maximum;

            if (LastPointPosition - FirstPointPosition > 1)
            {
                // Each 120 units of Delta is one step, so a Delta of 240 gives Step 2 and a
                // negative Delta gives a negative step.
                int Step = e.Delta / 120;

                FirstPointPosition = (int)rangeSlider.Range.Begin; // hold the zoom level
                LastPointPosition = (int)rangeSlider.Range.End;

                // When the window touches the slider maximum, only the start moves, by twice the
                // step, and the end stays anchored. For example, 10..100 with maximum 100 and Step
                // 1 becomes 12..100, while 10..50 becomes 11..49.
                if (Math.Abs(LastPointPosition - rangeSlider.Maximum) < double.Epsilon)
                {
                    FirstPointPosition = FirstPointPosition + (2 * Step);
                }
                else
                {
                    FirstPointPosition = FirstPointPosition + Step;
                    LastPointPosition = LastPointPosition - Step;
                }

                if (LastPointPosition > rangeSlider.Maximum)
                {
                    LastPointPosition = (int)rangeSlider.Maximum;
                }

                if (FirstPointPosition < rangeSlider.Minimum)
                {
                    FirstPointPosition = (int)rangeSlider.Minimum;
                }

                // The new range is applied only if it still has width, so it is never inverted or
                // zero-length.
                if (FirstPointPosition < LastPointPosition)
                {
                    rangeSlider.Range = new NRange1DD(FirstPointPosition, LastPointPosition);
                }
            }
        }

        /// <summary>
        /// Rebuilds the legend with one item for each series that is visible in the legend. Any
        /// exception is swallowed, which can leave the legend cleared or only partly filled.
        /// </summary>
        private void CustomizeLegend(object sender, CustomizeLegendEventArgs e) 
        {
            try
            {
                // Removes the default items so that series are not listed twice.
                e.LegendItems.Clear();
                foreach (Series s in chartHost.Chart.Series)
                {
                    if (s.IsVisibleInLegend)
                    {
                        string text = s.LegendText;
                        if (string.IsNullOrEmpty(text))
                        {
                            text = s.Name;
                        }

                        // Create a legend item for the series
                        LegendItem item = new LegendItem();
                        item.BorderWidth = s.BorderWidth;
                        item.BorderDashStyle = s.BorderDashStyle;
                        item.Color = s.Color;
                        item.ImageStyle = LegendImageStyle.Rectangle;
                        item.SeriesName = s.Name;

                        // Add the series symbol cell to the legend item
                        item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);

                        LegendCell txt = new LegendCell();
                        txt.Alignment = ContentAlignment.MiddleLeft;
                        txt.CellType = LegendCellType.Text;

                        if (s.Enabled)
                        {
                            txt.ForeColor = chartHost.BodyForeColor;
                        }
                        else
                        {
                            // A disabled series keeps its entry, but its text is drawn in
                            // primaryColor instead of the body color.
                            txt.ForeColor = primaryColor;
                        }

                        txt.Text = text;
                        item.Cells.Add(txt);

                        // Add the composite legend item to the Legend in the 'Customize' event handler
                        e.LegendItems.Add(item);
                    }
                }
            }
            catch { }
        }
    }
}
