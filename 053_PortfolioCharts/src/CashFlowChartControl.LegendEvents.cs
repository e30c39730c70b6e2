/*
 * Handles two chart events: rebuilding the legend by hand from the chart's series, and turning
 * range slider movement into X axis limits. The legend handler uses a luminance value from the
 * current color parameters to set symbol height, and colors each entry's text by whether its
 * series is enabled. The slider handler clamps the range against the forecast series length before
 * applying it, then calls RefreshAxisScales.
 */
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartControl : AbstractPartControl
    {
        private void OnCustomizeLegend(object m, CustomizeLegendEventArgs s)
        {
            MetroColorGeneratorParameters colorParameters = SecurityAdjuster.ResolveColorParameters('Ē', 'ħ');
            int luminance = OptionsDialog.GetColorLuminance(colorParameters.CanvasColor, 997, 969);

            // Default items are cleared so the legend holds only the entries built below.
            s.LegendItems.Clear();

            // Scan all series to create the legend manually
            foreach (Series series in chart.Series)
            {
                if (!series.IsVisibleInLegend)
                {
                    continue;
                }

                string legendText = series.LegendText;

                // Falls back to the series name when no legend text is set, so every visible
                // series gets a label.
                if (string.IsNullOrEmpty(legendText))
                {
                    legendText = series.Name;
                }

                LegendItem legendItem = new LegendItem();
                legendItem.BorderWidth = series.BorderWidth;
                legendItem.BorderColor = series.BorderColor;
                legendItem.Color = series.Color;
                legendItem.ImageStyle = LegendImageStyle.Rectangle;
                legendItem.SeriesName = series.Name;

                LegendCell legendCell = new LegendCell();
                legendCell.CellType = LegendCellType.SeriesSymbol;
                legendCell.Text = string.Empty;
                legendCell.Alignment = ContentAlignment.MiddleCenter;

                // Above 127 the symbol keeps its width but its height doubles, for example a 10x6
                // symbol becomes 10x12.
                if (luminance > 127)
                {
                    Size symbolSize = legendCell.SeriesSymbolSize;
                    symbolSize = new Size(symbolSize.Width, symbolSize.Height * 2);
                    legendCell.SeriesSymbolSize = symbolSize;
                }

                legendItem.Cells.Add(legendCell);

                legendCell = new LegendCell()
                {
                    Alignment = ContentAlignment.MiddleLeft,
                    CellType = LegendCellType.Text
                };

                // Disabled series stay in the legend, but their text is drawn in negativeColor
                // instead of positiveColor.
                if (series.Enabled)
                {
                    legendCell.ForeColor = positiveColor;
                }
                else
                {
                    legendCell.ForeColor = negativeColor;
                }

                legendCell.Text = legendText;
                legendItem.Cells.Add(legendCell);

                s.LegendItems.Add(legendItem);
            }
        }

        private void OnRangeSliderChanged(object m, RangeSliderEventArgs s)
        {
            int begin;
            int end;

            try
            {
                // Slider positions pass through ApplyMathFunction and the cast truncates the
                // result to int.
                begin = (int)PortfolioPanel.ApplyMathFunction(HedgeHistoryPanel.GetSliderRange(rangeSlider, 736, 'ʑ').Begin, '¦', 206);
                end = (int)PortfolioPanel.ApplyMathFunction(HedgeHistoryPanel.GetSliderRange(rangeSlider, 285, 'Ŭ').End, 's', 27);

                if (begin < 0)
                {
                    begin = 0;
                }

                // The upper bound may reach one past the forecast point count; with 12 points, an
                // end of 20 becomes 13.
                if (end > chartData.ForecastSeries.Points.Count + 1)
                {
                    end = chartData.ForecastSeries.Points.Count + 1;
                }

                // An empty or inverted range sets both limits to NaN, which returns the axis to
                // automatic scaling.
                if (end > begin)
                {
                    chart.ChartAreas[0].AxisX.Minimum = begin;
                    chart.ChartAreas[0].AxisX.Maximum = end;
                }
                else
                {
                    chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                }
            }
            finally
            {
                // Runs even when reading the slider throws, so axis scales are refreshed after
                // every slider event.
                RefreshAxisScales();
            }
        }
    }
}
