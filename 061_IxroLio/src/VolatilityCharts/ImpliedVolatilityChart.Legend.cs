/*
 * Handles mouse input and the legend for the implied volatility chart. A mouse-wheel turn narrows
 * or widens the range shown on the range slider. The legend is rebuilt from a fixed, ordered list
 * of series. A left click on a legend entry turns its series on or off. Each legend item carries
 * the series name set when the legend is built, and the click handler uses that name to find the
 * series again. The enabled state then sets the legend text color the next time the legend is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;
using IxroLio.Volatility.Properties;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart : AbstractPartControl
    {
        private void ApplySliderRange(object sender, MouseEventArgs e)
        {
            int start;
            int end;

            // Read the full slider bounds first. A span of one or less gives no room to narrow the
            // range, so the method stops.
            start = (int)rangeSlider.Minimum;
            end = (int)rangeSlider.Maximum;
            var temp = end - start;

            if (temp <= 1)
            {
                return;
            }

            // One step is 1% of the full span, so the zoom rate scales with the data. For example,
            // bounds 0..500 give 5 per notch.
            double HowMuch = (temp * 1.0) / 100.0;

            // This is integer division, so one standard notch (delta 120) gives 1, and a backward
            // notch gives -1.
            var cycleCount = e.Delta / SystemInformation.MouseWheelScrollDelta;

            var incr = (int)Math.Round(cycleCount * HowMuch);
            // At least one step in the direction of the wheel, so a small span still moves. A zero
            // notch count gives no step.
            incr = Math.Max(Math.Abs(incr), 1) * Math.Sign(cycleCount);

            start = (int)rangeSlider.Range.Begin;
            end = (int)rangeSlider.Range.End;

            // When the window touches the right edge, only the start moves, by twice the step.
            // This keeps the latest data in view. For example, 100..500 with step 5 becomes
            // 110..500.
            if (end == (int)rangeSlider.Maximum)
            {
                start += 2 * incr;
            }
            else
            {
                // Otherwise both ends move toward each other on a forward turn and apart on a
                // backward one. For example, 100..400 becomes 105..395, or 95..405.
                start += incr;
                end -= incr;
            }

            if (end > rangeSlider.Maximum)
            {
                end = (int)rangeSlider.Maximum;
            }

            if (start < rangeSlider.Minimum)
            {
                start = (int)rangeSlider.Minimum;
            }

            // If the window would vanish or turn around, the current range is kept.
            if (start >= end)
            {
                return;
            }

            rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(start, end);
        }

        /// <summary>
        /// Rebuilds all legend entries in the order below. The cone legend also lists the high and
        /// historical series first. Compact mode adds the reference and spread series.
        /// </summary>
        private void BuildLegendItems(object sender, CustomizeLegendEventArgs e)
        {
            e.LegendItems.Clear();
            var abapter = new List<Series>();

            if (e.LegendName == Resources.ctlImpliedCompare_VolatilityCone_Label)
            {
                abapter.Add(highSeries);
                abapter.Add(historicalSeries);
            }

            abapter.Add(averageSeries);
            abapter.Add(chartModel.ImpliedSeries);
            abapter.Add(chartModel.HistoricalSeries);
            abapter.Add(bidSeries);
            abapter.Add(askSeries);

            if (isCompact)
            {
                abapter.Add(chartModel.ReferenceSeries);
                abapter.Add(chartModel.SpreadSeries);
            }

            abapter.Add(rangeSeries);
            abapter.Add(chartModel.UpperBandSeries);
            abapter.Add(chartModel.LowerBandSeries);
            abapter.Add(forecastSeries);
            abapter.Add(expectedSeries);
            abapter.Add(chartModel.AverageSeries);

            foreach (Series series in ((System.Collections.Generic.IEnumerable<Series>)abapter))
            {
                // Series that were never created are skipped, so the list can name optional ones.
                if (series == null)
                {
                    continue;
                }

                var li = new LegendItem();
                li.ImageStyle = LegendImageStyle.Line;

                // Area series get a filled rectangle swatch, and the others get a line.
                if (series.ChartType == SeriesChartType.Area)
                {
                    li.ImageStyle = LegendImageStyle.Rectangle;
                }

                li.Color = series.Color;
                li.BorderWidth = series.BorderWidth;
                li.BorderDashStyle = series.BorderDashStyle;
                li.BorderColor = series.BorderColor;
                // The click handler uses this name to find the series again.
                li.SeriesName = series.Name;
                li.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);

                // Disabled series use the chart color instead of the enabled color. Text falls
                // back to the series name when no legend text is set.
                var cell = new LegendCell()
                {
                    Alignment = ContentAlignment.MiddleLeft,
                    CellType = LegendCellType.Text,
                    ForeColor = series.Enabled ? enabledColor : chartModel.ChartColor,
                    Text = string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText,
                };
                li.Cells.Add(cell);
                e.LegendItems.Add(li);
            }
        }

        /// <summary>
        /// Toggle the visibility of the series whose legend item was clicked
        /// </summary>
        private void ToggleSeriesOnLegendClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            var result = chart.HitTest(
                e.Location.X,
                e.Location.Y);

            if (result == null || result.ChartElementType != ChartElementType.LegendItem)
            {
                return;
            }

            var legendItem = result.Object as LegendItem;

            if (legendItem == null)
            {
                return;
            }

            // The name stored on the legend item in BuildLegendItems ties the click back to its
            // series.
            Series series = chart.Series[legendItem.SeriesName];

            if (series == null)
            {
                return;
            }

            // The legend text color follows this flag the next time the legend is customized.
            series.Enabled = !series.Enabled;
            UpdateChartLabels();
        }
    }
}
