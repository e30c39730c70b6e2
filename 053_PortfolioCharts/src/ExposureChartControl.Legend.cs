/*
 * Builds a custom chart legend and maps range-slider positions onto the X-axis bounds.
 * OnCustomizeLegend replaces the chart's legend items with one item per series that is visible in
 * the legend, each holding a symbol cell and a text cell. OnRangeSliderChanged converts the
 * slider's begin and end values, clamps them, applies them as the axis limits and then redraws the
 * chart.
 */
using System;
using galdaLio.Portfolio;
using galdaLio;
using IxroLio.UI;
using System.Windows.Forms;
using calneVo;
using System.Drawing;

namespace PortfolioCharts
{
    internal sealed partial class ExposureChartControl : AbstractPartControl
    {
        private void OnCustomizeLegend(object m, System.Windows.Forms.DataVisualization.Charting.CustomizeLegendEventArgs s)
        {
            int legendX;


            var cellMargin = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            // This value decides the symbol height below: when it is above 127, the symbol is
            // drawn twice as tall.
            legendX = OptionsDialog.GetColorLuminance(cellMargin.CanvasColor, 124, 80);

            // The items the chart generated by default are cleared, so only the items built in
            // this loop appear.
            s.LegendItems.Clear();

            foreach (var item in chartHost.chart.Series)
            {
                if (!item.IsVisibleInLegend)
                    continue;

                object text = item.LegendText;


                // When a series has an empty or null LegendText, its Name is used as the label
                // instead.
                if (String.IsNullOrEmpty((string)text))
                    text = item.Name;

                var legend = new System.Windows.Forms.DataVisualization.Charting.LegendItem();
                legend.BorderWidth = item.BorderWidth;
                legend.BorderColor = item.BorderColor;
                legend.Color = item.Color;
                legend.ImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle.Rectangle;
                legend.SeriesName = item.Name;

                //Series Symbol
                var cellSymbol = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
                cellSymbol.CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.SeriesSymbol;
                cellSymbol.Text = string.Empty;
                cellSymbol.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                // Size is a struct, so the copy is changed and then assigned back to
                // SeriesSymbolSize.
                var symbolSize = cellSymbol.SeriesSymbolSize;

                if (legendX > 127)
                {
                    symbolSize = new Size(symbolSize.Width, symbolSize.Height * 2);
                }

                cellSymbol.SeriesSymbolSize = symbolSize;
                legend.Cells.Add(cellSymbol);

                cellSymbol = new System.Windows.Forms.DataVisualization.Charting.LegendCell();
                cellSymbol.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
                cellSymbol.CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.Text;

                // Enabled series get positiveColor text and disabled ones get negativeColor, so
                // the legend shows each series' state.
                if (item.Enabled)
                {
                    cellSymbol.ForeColor = positiveColor;
                }
                else
                {
                    cellSymbol.ForeColor = negativeColor;
                }

                cellSymbol.Text = (string)text;
                legend.Cells.Add(cellSymbol);

                s.LegendItems.Add(legend);
            }
        }

        private void OnRangeSliderChanged(object m, Nevron.UI.WinForm.Controls.RangeSliderEventArgs s)
        {
            int start, end;

            try
            {
                // Begin and End are converted in separate calls, and the int casts truncate any
                // fraction.
                start = (int)PortfolioPanel.ApplyMathFunction(HedgeHistoryPanel.GetSliderRange(this.chartHost.rangeSlider, 15, '~').Begin, 'ǟ', 439);

                end = (int)PortfolioPanel.ApplyMathFunction(HedgeHistoryPanel.GetSliderRange(this.chartHost.rangeSlider, 610, 'ȓ').End, 'ŗ', 319);

                // The range is clamped to 0 through point count plus one; for example, with 50
                // points an end of 60 becomes 51.
                if (start < 0)
                {
                    start = 0;
                }

                if (end > chartHost.correlationSeries.Points.Count + 1)
                {
                    end = chartHost.correlationSeries.Points.Count + 1;
                }

                // An empty or inverted range, such as start 10 and end 10, sets both limits to
                // NaN, which returns the axis to automatic scaling.
                if (end <= start)
                {
                    chartHost.chart.ChartAreas[0].AxisX.Minimum = Double.NaN;
                    chartHost.chart.ChartAreas[0].AxisX.Maximum = Double.NaN;
                    return;
                }

                chartHost.chart.ChartAreas[0].AxisX.Minimum = start;

                chartHost.chart.ChartAreas[0].AxisX.Maximum = end;

            }
            finally
            {
                // RefreshChart sits in finally, so it runs after the early return and when a
                // conversion throws.
                RefreshChart();
            }
        }
    }
}
