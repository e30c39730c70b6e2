/*
 * Adds formatted data points to chart series, maps the range slider onto the chart's X axis, lets
 * the mouse wheel zoom the slider range, and rebuilds the legend. The wheel handler only changes
 * the slider's Range. The range handler reads that Range, clamps it to the primary series, applies
 * it to the first chart area's X axis and then refreshes the primary axis.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ChartPanel : AbstractPartControl
    {
        private void FormatDataPoint(Series series, double value, string label)
        {
            if (series == null)
            {
                return;
            }

            // AddY returns the new point's index, which is used to fetch the point just added.
            int index = series.Points.AddY(value);
            DataPoint point = series.Points[index];
            if (point == null)
            {
                return;
            }

            point.IsValueShownAsLabel = false;
            // The raw value is kept in Tag even when the point is later marked empty.
            point.Tag = value;

            // A zero value makes the point empty and returns early, so it gets no label colour,
            // tooltip or label text.
            if (Math.Abs(value) < double.Epsilon)
            {
                point.IsEmpty = true;
                return;
            }

            if (value < 0d)
            {
                // Negative values get their own label colour; zero and positive values use
                // labelColor.
                point.LabelForeColor = Context.EndColor;
            }
            else
            {
                point.LabelForeColor = labelColor;
            }

            if (string.IsNullOrEmpty(label))
            {
                point.ToolTip = value.ToCurrencyString(string.Empty);
            }
            else
            {
                // When a label is given, it is combined with the currency text through a format
                // string from the lookup; otherwise the tooltip is the currency text alone.
                point.ToolTip = string.Format(SecurityBuilder.BuildLookupText(998338551, 1, 8), label, value.ToCurrencyString(string.Empty));
            }

            point.Label = value.ToScaledString();
        }

        private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
        {
            try
            {
                // Slider bounds are doubles and are rounded to whole point positions, so a begin
                // of 2.6 becomes 3.
                int begin = (int)Math.Round(Context.RangeSlider.Range.Begin);
                int end = (int)Math.Round(Context.RangeSlider.Range.End);

                if (begin < 0)
                {
                    begin = 0;
                }

                // The upper bound is capped one past the point count, so with 10 points the axis
                // maximum is at most 11.
                if (end > Context.PrimarySeries.Points.Count + 1)
                {
                    end = Context.PrimarySeries.Points.Count + 1;
                }

                if (end > begin)
                {
                    chart.ChartAreas[0].AxisX.Minimum = begin;
                    chart.ChartAreas[0].AxisX.Maximum = end;
                }
                else
                {
                    // NaN minimum and maximum put the axis back on automatic scaling when the
                    // range has collapsed or inverted.
                    chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                }
            }
            finally
            {
                // Runs in finally so the primary axis is refreshed even if applying the range
                // throws.
                RefreshPrimaryAxis();
            }
        }

        private void OnSliderMouseWheel(object sender, MouseEventArgs e)
        {
            NRangeSlider slider = Context.RangeSlider;

            int begin = (int)slider.Minimum;
            int end = (int)slider.Maximum;
            // A slider whose full span is 1 or less has nothing to zoom.
            if (end - begin <= 1)
            {
                return;
            }

            // One wheel notch is 120 units, so step counts notches; integer division drops partial
            // notches, so a delta of 60 gives 0.
            int step = e.Delta / 120;
            begin = (int)slider.Range.Begin;
            end = (int)slider.Range.End;

            // When the range end is at the maximum, the whole change goes to begin so the end
            // stays pinned. With a maximum of 100 and a step of 1, 10–100 becomes 12–100, while
            // 10–50 becomes 11–49.
            if (Math.Abs(end - slider.Maximum) < double.Epsilon)
            {
                begin += 2 * step;
            }
            else
            {
                begin += step;
                end -= step;
            }

            if (end > slider.Maximum)
            {
                end = (int)slider.Maximum;
            }

            if (begin < slider.Minimum)
            {
                begin = (int)slider.Minimum;
            }

            // A range that would be empty or inverted is ignored, which leaves the slider
            // unchanged.
            if (begin < end)
            {
                slider.Range = new NRange1DD(begin, end);
            }
        }

        private void BuildLegendItems(object sender, CustomizeLegendEventArgs e)
        {
            try
            {
                // The default items are replaced by one custom item for each series shown in the
                // legend.
                e.LegendItems.Clear();

                foreach (Series series in chart.Series)
                {
                    if (!series.IsVisibleInLegend)
                    {
                        continue;
                    }

                    string text = series.LegendText;
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        text = series.Name;
                    }

                    LegendItem item = new LegendItem();
                    item.BorderWidth = series.BorderWidth;
                    item.BorderColor = series.Color;
                    item.Color = series.Color;
                    item.ImageStyle = LegendImageStyle.Rectangle;
                    item.Name = series.Name;
                    // Each item has a symbol cell followed by a left-aligned text cell.
                    item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);

                    LegendCell cell = new LegendCell();
                    cell.Alignment = ContentAlignment.MiddleLeft;
                    cell.CellType = LegendCellType.Text;
                    // Enabled series get StartColor text, while disabled series use seriesColor.
                    if (series.Enabled)
                    {
                        cell.ForeColor = Context.StartColor;
                    }
                    else
                    {
                        cell.ForeColor = seriesColor;
                    }
                    cell.Text = text;
                    item.Cells.Add(cell);

                    e.LegendItems.Add(item);
                }
            }
            catch
            {
            }
        }
    }
}
