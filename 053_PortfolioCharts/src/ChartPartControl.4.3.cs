/*
 * Two chart event handlers share the chartHost state. One rebuilds the legend from the chart's
 * series on each customize-legend event. The other turns the range slider's position into X-axis
 * limits on the first chart area. The slider handler ends with UpdateChartScales even when setting
 * the axis throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
    {
        private void BuildLegend(object sender, CustomizeLegendEventArgs e)
        {
            // Computed once per event from the style's canvas colour, and used below only to
            // decide whether series symbols are drawn taller.
            var luminance = OptionsDialog.GetColorLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor, 156, 200);
            // Default items are dropped so the legend shows only the items built here, one per
            // series marked visible in the legend.
            e.LegendItems.Clear();
            foreach (var series in chartHost.chartControl.Series)
            {
                if (!series.IsVisibleInLegend)
                {
                    continue;
                }

                var legendText = series.LegendText;
                // A blank or whitespace-only legend text falls back to the series name.
                if (string.IsNullOrWhiteSpace(legendText))
                {
                    legendText = series.Name;
                }
                //Collect series in legend
                LegendItem legendItem = new LegendItem();
                legendItem.BorderWidth = series.BorderWidth;
                legendItem.BorderColor = series.Color;
                legendItem.Color = series.Color;
                legendItem.ImageStyle = LegendImageStyle.Rectangle;
                legendItem.Name = series.Name;
                LegendCell legendCell = new LegendCell();
                legendCell.CellType = LegendCellType.SeriesSymbol;
                legendCell.Text = string.Empty;
                legendCell.Alignment = ContentAlignment.MiddleCenter;
                // Above 127 the symbol keeps its width and doubles its height, so a 10x5 symbol
                // becomes 10x10.
                if (luminance > 127)
                {
                    var symbolSize = legendCell.SeriesSymbolSize;
                    legendCell.SeriesSymbolSize = new Size(symbolSize.Width, symbolSize.Height * 2);
                }

                legendItem.Cells.Add(legendCell);
                legendCell = new LegendCell() { Alignment = ContentAlignment.MiddleLeft, CellType = LegendCellType.Text };
                // Disabled series get their label in the host's line colour and enabled ones in
                // the accent colour, so each series' state shows in the text.
                if (!series.Enabled)
                {
                    legendCell.ForeColor = chartHost.LineColor;
                }
                else
                {
                    legendCell.ForeColor = accentColor;
                }
                legendCell.Text = legendText;
                legendItem.Cells.Add(legendCell);
                e.LegendItems.Add(legendItem);
            }
        }

        private void SyncRangeSlider(object sender, RangeSliderEventArgs e)
        {
            try
            {
                // Slider positions are rounded to whole point positions, so 2.6 becomes 3.
                var begin = (int)Math.Round(rangeSlider.Range.Begin);
                var end = (int)Math.Round(rangeSlider.Range.End);

                if (begin < 0)
                {
                    begin = 0;
                }

                // The end may reach one past the reference series' point count but no further.
                if (end > chartHost.ReferenceSeries.Points.Count + 1)
                {
                    end = chartHost.ReferenceSeries.Points.Count + 1;
                }

                // An empty or inverted range sets both limits to NaN, which returns the axis to
                // automatic scaling.
                if (end <= begin)
                {
                    chartHost.chartControl.ChartAreas[0].AxisX.Minimum = Double.NaN;
                    chartHost.chartControl.ChartAreas[0].AxisX.Maximum = Double.NaN;
                    return;
                }

                chartHost.chartControl.ChartAreas[0].AxisX.Minimum = begin;
                chartHost.chartControl.ChartAreas[0].AxisX.Maximum = end;
            }
            finally
            {
                // This runs on every path, including the early return.
                UpdateChartScales();
            }
        }
    }
}
