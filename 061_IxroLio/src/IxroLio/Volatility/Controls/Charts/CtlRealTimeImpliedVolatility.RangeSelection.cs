/*
 * Builds a grid of labels next to the volatility chart and handles range-slider and mouse-wheel
 * input that limit which points the chart's X axis shows. InitializeChart fills
 * viewState.layoutPanel with a title, one name label per enabled series and one coloured value
 * label per series, which it records in viewState.seriesLabels. The wheel handler only moves
 * viewState.rangeSlider's Range, while the slider handler turns that range into X-axis bounds and
 * sets viewState.showLabels.
 */
using zalneBex;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlRealTimeImpliedVolatility : AbstractPartControl
    {
        private void InitializeChart()
        {
            // Returns after clearing the panel, leaving it empty, when no series is both non-null
            // and enabled.
            int seriesCount;
            float columnWidth, usedWidth;
            int bestRow;
            Label lblSeries;
            try
            {
                ClearPanelControls();
                seriesCount = 0;
                foreach (Series s in volatilityChart.Series)
                {
                    if (s == null)
                        continue;

                    if (!s.Enabled)
                        continue;

                    ++seriesCount;
                }

                if (seriesCount < 1)
                    return;

                // One column is added beyond the series count, so three enabled series give four
                // columns of 25 percent each.
                seriesCount++;
                columnWidth = 100f / seriesCount;
                viewState.layoutPanel.ColumnCount = seriesCount;
                viewState.layoutPanel.ColumnStyles.Clear();
                viewState.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columnWidth));
                usedWidth = 0f;
                for (int column = 1; column < seriesCount; column++)
                {
                    viewState.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columnWidth));
                    usedWidth += columnWidth;
                }
                // Column 0 takes whatever is left after the float widths are summed, so the
                // percentages add up to exactly 100.
                viewState.layoutPanel.ColumnStyles[0].Width = 100f - usedWidth;

                CreateLabel(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.ChartTitleText(), 0, 0, viewState.primaryColor, FontStyle.Regular);

                // Series names go in column 0 from row 1 down, in the same order the value labels
                // use in column 1, so each row pairs a name with its value.
                bestRow = 1;
                foreach (Series s in volatilityChart.Series)
                {
                    if (s == null)
                        continue;

                    if (!s.Enabled)
                        continue;

                    CreateLabel(s.LegendText, 0, bestRow++, viewState.primaryColor, FontStyle.Regular);
                }

                HeaderLabel = CreateLabel(string.Empty, 1, 0, viewState.primaryColor, FontStyle.Bold);
                bestRow = 1;
                // Palette colours are applied first so that series.Color holds each series' real
                // colour when the value labels are coloured.
                volatilityChart.ApplyPaletteColors();
                foreach (object s in volatilityChart.Series)
                {
                    Series series = s as Series;
                    if (series == null)
                        continue;

                    if (!series.Enabled)
                        continue;

                    lblSeries = CreateLabel(string.Empty, 1, bestRow++, series.Color, FontStyle.Bold);
                    viewState.seriesLabels.Add(series, lblSeries);
                }
            }
            catch (Exception d)
            {
                Logger.Iceberg.Error(d);
            }
        }

        private void OnRangeSliderChanged(object d, Nevron.UI.WinForm.Controls.RangeSliderEventArgs m)
        {
            int e, f;
            try
            {
                // Labels are shown only when the selection covers the slider's whole extent, with
                // both ends compared within double.Epsilon.
                viewState.showLabels = Math.Abs(viewState.rangeSlider.Range.Begin - viewState.rangeSlider.Minimum) < double.Epsilon
                    && Math.Abs(viewState.rangeSlider.Range.End - viewState.rangeSlider.Maximum) < double.Epsilon;

                // The range is rounded to point indices and clamped to the longest series; for
                // example, 2.6 to 10.4 with 8 points gives 3 to 8.
                e = (int)Math.Round(viewState.rangeSlider.Range.Begin);
                f = (int)Math.Round(viewState.rangeSlider.Range.End);
                if (e < 0)
                    e = 0;

                int maxVisible = 0;
                foreach (object series in volatilityChart.Series)
                {
                    if (!(series is Series))
                        continue;

                    maxVisible = Math.Max(maxVisible, ((Series)series).Points.Count);
                }

                if (f > maxVisible)
                    f = maxVisible;

                if (f > e)
                {
                    volatilityChart.ChartAreas[0].AxisX.Minimum = (double)e;
                    volatilityChart.ChartAreas[0].AxisX.Maximum = (double)f;

                    UpdateAxisScales(true);
                }
                else
                {
                    // An empty or inverted window sets both bounds to NaN, so the axis scales
                    // automatically.
                    volatilityChart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    volatilityChart.ChartAreas[0].AxisX.Maximum = double.NaN;
                }
            }
            catch (Exception _)
            {
                Logger.Iceberg.Error(_);
            }
        }

        private void OnMouseRangeSelect(object d, System.Windows.Forms.MouseEventArgs m)
        {
            int minVal, maxVal, dt;
            try
            {
                minVal = (int)viewState.rangeSlider.Minimum;
                maxVal = (int)viewState.rangeSlider.Maximum;

                // A slider extent of one unit or less leaves nothing to zoom.
                if (maxVal - minVal <= 1)
                    return;

                // Each wheel notch is 120 units of Delta, so a Delta of 240 moves the range by 2.
                dt = m.Delta / 120;

                minVal = (int)viewState.rangeSlider.Range.Begin;
                maxVal = (int)viewState.rangeSlider.Range.End;

                // When the end sits at the maximum, only the begin moves, by twice the step,
                // keeping the right edge pinned; a range of 0 to 100 with maximum 100 and one
                // notch becomes 2 to 100.
                if (Math.Abs(maxVal - viewState.rangeSlider.Maximum) < double.Epsilon)
                {
                    minVal += 2 * dt;
                }
                else
                {
                    minVal += dt;
                    maxVal -= dt;
                }

                if (maxVal > viewState.rangeSlider.Maximum)
                    maxVal = (int)viewState.rangeSlider.Maximum;

                if (minVal < viewState.rangeSlider.Minimum)
                    minVal = (int)viewState.rangeSlider.Minimum;

                // A range that would collapse or invert is dropped, and the slider keeps its
                // current range.
                if (minVal >= maxVal)
                    return;

                viewState.rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD((double)minVal, (double)maxVal);
            }
            catch (Exception obj_)
            {
                Logger.Iceberg.Error(obj_);
            }
        }

    }
}
