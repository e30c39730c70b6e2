/*
 * Rebuilds the chart legend from the visible series and limits the X axis to the range set on a
 * slider. CustomizeLegend drops the default legend items and adds one per visible series, each
 * with a symbol cell and a text cell whose colour depends on whether the series is enabled.
 * ApplyRangeSlider rounds the slider range to whole positions, clamps it against the first series'
 * point count, and hands bounds back to the chart when the range is empty.
 */
using System;
using System.Drawing;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPanel : AbstractPartControl
    {
        private void CustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
            var parameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            var luminance = PortfolioChartControl3.GetLuminanceLevel(parameters.CanvasColor, 473, 487);
            // Default items are cleared so each visible series appears exactly once, as built
            // below.
            e.LegendItems.Clear();

            foreach (var series in chart.Series)
            {
                if (!series.IsVisibleInLegend)
                    continue;

                var text = series.LegendText;
                
                // Falls back to the series name when no legend text is set, so no item is blank.
                if (string.IsNullOrEmpty(text))
                    text = series.Name;
                
                LegendItem item = new LegendItem();
                item.Color = series.Color;
                item.MarkerColor = series.Color;
                item.MarkerStyle = series.MarkerStyle;
                item.ImageStyle = LegendImageStyle.Rectangle;
                item.SeriesName = series.Name;

                var symbolCell = new LegendCell();
                symbolCell.CellType = LegendCellType.SeriesSymbol;
                symbolCell.Text = string.Empty;
                symbolCell.Alignment = ContentAlignment.MiddleCenter;

                // Above 127 the symbol height is doubled and its width kept, e.g. 10×6 becomes
                // 10×12.
                if (luminance > 127)
                {
                    var size = symbolCell.SeriesSymbolSize;
                    symbolCell.SeriesSymbolSize = new Size(size.Width, size.Height * 2);
                }

                item.Cells.Add(symbolCell);
                
                var textCell = new LegendCell();
                textCell.Alignment = ContentAlignment.MiddleLeft;
                textCell.CellType = LegendCellType.Text;
                
                if (series.Enabled)
                {
                    textCell.ForeColor = chartState.ႥႭ;
                }
                else
                    textCell.ForeColor = accentColor;
                
                textCell.Text = text;
                item.Cells.Add(textCell);
                e.LegendItems.Add(item);
            }
        }

        private void ApplyRangeSlider(object sender, RangeSliderEventArgs e)
        {
            try
            {
                var begin = (int)Math.Round(chartState.ႥႷ.Range.Begin);
                
                if (begin < 0)
                    begin = 0;
                
                var end = (int)Math.Round(chartState.ႥႷ.Range.End);

                // End may reach one past the point count: with 20 points, an end of 25 becomes 21.
                if (end > firstSeries.Points.Count + 1)
                    end = firstSeries.Points.Count + 1;
                
                // An empty or inverted range, e.g. begin 5 and end 5, sets NaN so the chart picks
                // the axis bounds itself.
                if (end <= begin)
                {
                    chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                    return;
                }
                
                chart.ChartAreas[0].AxisX.Minimum = begin;
                chart.ChartAreas[0].AxisX.Maximum = end;
            }
            finally
            {
                // Placed in finally so the secondary scale is updated on the early return and when
                // an exception escapes.
                UpdateSecondaryAxisScale();
            }
        }
    }
}
