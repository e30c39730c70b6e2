/*
 * Handles three chart interactions: mouse-wheel zooming of the range slider, rebuilding the chart
 * legend from a chosen set of series, and toggling a series when its legend entry is clicked. The
 * legend and click handlers are linked through each series' name and Enabled flag. The legend
 * stores the series name in each item and colours the text by Enabled. The click handler looks the
 * series up by that name and flips Enabled.
 */
using IxroLio.UI;
using Nevron.GraphicsCore;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ImpliedVolatilityCharts
{
    /// <summary>
    /// Historical compare vs. current implied volatility.
    /// </summary>
    internal sealed partial class VolatilityChartPanel
        : AbstractPartControl
    {
        private void ApplySliderRange(object _, MouseEventArgs e)
        {
            // The span read from the helper only decides how far one wheel notch moves; the actual
            // range ends are re-read below.
            var min = (int)ChartHelpers.GetSliderValue(chartControls.RangeSlider, 190, 151);
            var max = (int)ChartHelpers.GetSliderValue(chartControls.RangeSlider, 109, 71);
            var span = max - min;
            if (span <= 1) return;

            // Step size grows with the span. A span of 50 gives a ratio of 0.5, so three notches
            // round 1.5 to 2, and a span of 300 moves 3 per notch.
            var ratio = 1d * span / 100d;

            var offset = e.Delta / 120;
            offset = (int)Math.Round(offset * ratio);
            // Keeps any full notch moving at least 1 unit in the wheel's direction. A delta under
            // 120 divides to 0, so the offset becomes 0.
            offset = Math.Max(Math.Abs(offset), 1) * Math.Sign(e.Delta / 120);

            min = (int)chartControls.RangeSlider.Range.Begin;
            max = (int)chartControls.RangeSlider.Range.End;

            // When the end matches this helper value, only the start moves, by twice the offset,
            // so the end stays pinned. Otherwise both ends move inward, narrowing the range for a
            // positive delta.
            if (max == (int)ChartHelpers.GetSliderValue(chartControls.RangeSlider, 666, 688))
            {
                min += 2 * offset;
            }
            else
            {
                min += offset;
                max -= offset;
            }

            if (max > ChartHelpers.GetSliderValue(chartControls.RangeSlider, 11, 33))
                max = (int)chartControls.RangeSlider.Maximum;

            if (min < chartControls.RangeSlider.Minimum)
                min = (int)chartControls.RangeSlider.Minimum;

            // Skips the update if clamping or a large step left no valid range.
            if (min >= max) return;

            chartControls.RangeSlider.Range = new NRange1DD(min, max);
        }

        private void BuildLegendItems(object _, CustomizeLegendEventArgs e)
        {
            // Replaces the default items so that only the listed series appear, in this order.
            e.LegendItems.Clear();
            var sets = new List<Series>();

            // Legends whose name contains "comparison" get the fixed comparison list. Other
            // legends get a list chosen by isReady.
            if (e.LegendName.Contains("comparison"))
            {
                sets.Add(chartControls.PrimarySeries);
                sets.Add(chartControls.SecondarySeries);
                sets.Add(chartControls.TertiarySeries);
                sets.Add(chartControls.ForecastSeries);
                sets.Add(historicalSeries);
                sets.Add(chartControls.UpperBandSeries);
                sets.Add(impliedSeries);
                sets.Add(chartControls.MidSeries);
                sets.Add(chartControls.VolumeSeries);
            }
            else
            {
                if (isReady)
                {
                    sets.Add(centerSeries);
                    sets.Add(bandSeries);
                }
                else
                {
                    sets.Add(chartControls.SignalSeries);
                    sets.Add(coneSeries);
                    sets.Add(chartControls.LowerBandSeries);
                    sets.Add(skewSeries);
                    sets.Add(chartControls.MidSeries);
                    sets.Add(chartControls.VolumeSeries);
                }
            }

            foreach (var ser in sets)
            {
                // Series in the list may be null and are left out of the legend.
                if (ser is null) continue;

                var index = new LegendItem();
                index.ImageStyle = ser.ChartType == SeriesChartType.Area ? LegendImageStyle.Rectangle : LegendImageStyle.Line;
                index.Color = ser.Color;
                index.BorderWidth = ser.BorderWidth;
                index.MarkerStyle = ser.MarkerStyle;
                index.MarkerSize = ser.MarkerSize;
                // The series name stored here is what the click handler uses to find the series
                // again.
                index.SeriesName = ser.Name;
                index.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);
                index.Cells.Add(new LegendCell
                {
                    Alignment = ContentAlignment.MiddleLeft,
                    CellType = LegendCellType.Text,
                    ForeColor = ser.Enabled ? bidColor : askColor,
                    Text = string.IsNullOrEmpty(ser.LegendText) ? ser.Name : ser.LegendText
                });

                e.LegendItems.Add(index);
            }
        }

        private void ToggleSeriesOnLegendClick(object _, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            var test = chartControls.PriceChart.HitTest(e.X, e.Y);
            if (test is null || test.ChartElementType != ChartElementType.LegendItem) return;

            // Returns if the hit object is not a legend item or no series in the chart has the
            // item's name.
            if (test.Object is not LegendItem item || chartControls.PriceChart.Series.FindByName(item.SeriesName) is not Series series)
                return;

            // Flipping Enabled also changes the legend text colour the next time the legend is
            // built.
            series.Enabled = !series.Enabled;

            AddSets_Click();
        }
    }
}
