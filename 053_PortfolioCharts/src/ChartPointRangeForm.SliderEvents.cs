/*
 * Wires chart behaviour to a range slider and the legend. Moving the slider narrows the X axis of
 * the first chart area to the chosen range, and the mouse-delta handler shrinks or shifts that
 * range. The legend is rebuilt from the chart's series on each customize event.
 * FormatDataPointLabel appends one styled point to a series, and ResumeSeriesUpdates resumes point
 * updates on every non-null series.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class ChartPointRangeForm : AbstractPartControl
    {
        private void ResumeSeriesUpdates()
        {
            foreach (Series series in model.Chart.Series) { if (series != null) series.Points.ResumeUpdates(); }
        }

        private void FormatDataPointLabel(Series series, double value, string name)
        {
            if (series is null) return;

            // AddY returns the index of the new point, so the point just added is fetched by that
            // index.
            int index = series.Points.AddY(value);
            DataPoint point = series.Points[index] as DataPoint;
            if (point is null) return;

            point.IsValueShownAsLabel = false;
            // The raw value is kept in Tag alongside the formatted label and tooltip.
            point.Tag = value;
            // A value of zero is only marked empty and gets no border, tooltip or label.
            if (Math.Abs(value) < double.Epsilon) { point.IsEmpty = true; return; }
            if (value < 0) { point.BorderColor = foreColor; } else point.BorderColor = model.BackColor;
            if (!string.IsNullOrEmpty(name)) point.ToolTip = string.Format("{0}: {1}", name, value.ToCurrencyString(string.Empty));
            else point.ToolTip = value.ToCurrencyString(string.Empty);
            point.Label = value.ToScaledString(1);
        }

        private void OnRangeSliderChanged(object sender, Nevron.UI.WinForm.Controls.RangeSliderEventArgs e)
        {
            try
            {
                // Begin and end are made positive and cut to whole point positions; end is capped
                // at one past the exposure series' point count.
                int begin = (int)Math.Abs(model.RangeSlider.Range.Begin);
                int end = (int)Math.Abs(model.RangeSlider.Range.End);
                if (begin < 0) begin = 0;
                if (end > model.ExposureSeries.Points.Count + 1) end = model.ExposureSeries.Points.Count + 1;
                // An empty or inverted range sets both axis limits to NaN, which lets the chart
                // scale the axis automatically.
                if (end <= begin)
                {
                    model.Chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    model.Chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                    return;
                }

                model.Chart.ChartAreas[0].AxisX.Minimum = begin;
                model.Chart.ChartAreas[0].AxisX.Maximum = end;
            }
            finally
            {
                // Placed in finally so the axis scale is refreshed on every path, including the
                // early return.
                UpdateAxisScale();
            }
        }

        private void OnRangeSliderMouseMove(object sender, MouseEventArgs e)
        {
            // A slider span of one or less leaves no room to shrink the range.
            if (model.RangeSlider.Maximum - model.RangeSlider.Minimum <= 1) return;

            // Delta is counted in units of 120, so one unit here is one step.
            int delta = e.Delta / 120;
            int begin = (int)model.RangeSlider.Range.Begin;
            int end = (int)model.RangeSlider.Range.End;
            // With the range ending at the slider maximum only begin moves, by twice the step;
            // otherwise both ends close in, e.g. 10..50 with one step becomes 11..49.
            if (Math.Abs(end - model.RangeSlider.Maximum) < double.Epsilon)
            {
                begin += 2 * delta;
            }
            else
            {
                begin += delta;
                end -= delta;
            }
            if (end > model.RangeSlider.Maximum) end = (int)model.RangeSlider.Maximum;
            if (begin < model.RangeSlider.Minimum) begin = (int)model.RangeSlider.Minimum;
            // A shift that would invert or collapse the range is ignored.
            if (begin >= end) return;
            model.RangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(begin, end);
        }

        private void CustomizeLegendItems(object sender, CustomizeLegendEventArgs e)
        {
            try
            {
                e.LegendItems.Clear();
                foreach (Series series in model.Chart.Series)
                {
                    // Only series shown in the legend get an entry, labelled with LegendText or,
                    // when that is empty, the series name.
                    if (!series.IsVisibleInLegend) continue;
                    string text = series.LegendText;
                    if (string.IsNullOrEmpty(text)) text = series.Name;
                    LegendItem item = new LegendItem();
                    item.BorderWidth = series.BorderWidth;
                    item.BorderColor = series.BorderColor;
                    item.Color = series.Color;
                    item.ImageStyle = LegendImageStyle.Rectangle;
                    item.SeriesName = series.Name;
                    item.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);
                    LegendCell cell = new LegendCell();
                    cell.Alignment = ContentAlignment.MiddleLeft;
                    cell.CellType = LegendCellType.Text;
                    // Disabled series are drawn with the accent colour so they stand apart from
                    // enabled ones.
                    if (series.Enabled) cell.ForeColor = model.ForeColor; else cell.ForeColor = accentColor;
                    cell.Text = text;
                    item.Cells.Add(cell);
                    e.LegendItems.Add(item);
                }
            }
            catch { }
        }
    }
}
