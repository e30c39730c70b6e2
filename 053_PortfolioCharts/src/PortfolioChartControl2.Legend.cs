/*
 * Provides two chart event handlers for the control. One replaces the chart's legend items with
 * custom rows built from each series marked visible in the legend. The other maps the range
 * slider's selection onto the X axis of the first chart area. Each legend row holds a series
 * symbol of doubled height followed by a text cell whose colour depends on whether the series is
 * enabled. The slider handler rounds and clamps the selected range and always ends by calling
 * RefreshAxes.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using SChart = System.Windows.Forms.DataVisualization.Charting.Series;
using Ser = System.Windows.Forms.DataVisualization.Charting.Series;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        private void RebuildLegend(object sender, System.Windows.Forms.DataVisualization.Charting.CustomizeLegendEventArgs e)
        {
            // Clearing first drops the items the chart generated itself, so only the custom rows
            // built below appear and no series is listed twice.
            e.LegendItems.Clear();

            #region Legend Custom Items

            foreach (Ser series in chartHost.Chart.Series)
            {
                if ((series as SChart).IsVisibleInLegend)
                {
                    object legendText = (series as SChart).LegendText;
                    // A null or empty legend text falls back to the series name, so every row gets
                    // a label.
                    if (string.IsNullOrEmpty((string)legendText))
                        legendText = (series as SChart).Name;

                    LegendItem legendItem = new LegendItem();
                    legendItem.BorderWidth = (series as SChart).BorderWidth;
                    legendItem.BorderColor = (series as SChart).BorderColor;
                    legendItem.Color = (series as SChart).Color;
                    legendItem.ImageStyle = LegendImageStyle.Rectangle;
                    legendItem.SeriesName = (series as SChart).Name;

                    LegendCell legendCellColor = new LegendCell();
                    legendCellColor.CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.SeriesSymbol;
                    legendCellColor.Text = string.Empty;
                    legendCellColor.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                    System.Drawing.Size legendCellColorSize = legendCellColor.SeriesSymbolSize;
                    // Only the height is doubled, so a 10x5 symbol becomes 10x10.
                    legendCellColor.SeriesSymbolSize = new System.Drawing.Size(legendCellColorSize.Width, legendCellColorSize.Height * 2);
                    legendItem.Cells.Add(legendCellColor);

                    LegendCell legendCellText = new LegendCell();
                    legendCellText.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
                    legendCellText.CellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType.Text;

                    // Enabled series get accentColor text and disabled ones get
                    // chartHost.currColor, so the legend shows which series are switched off.
                    if ((series as SChart).Enabled)
                    {
                        legendCellText.ForeColor = accentColor;
                    }
                    else
                    {
                        legendCellText.ForeColor = chartHost.currColor;
                    }
                    legendCellText.Text = (string)legendText;

                    legendItem.Cells.Add(legendCellText);

                    e.LegendItems.Add(legendItem);
                }
            }
            #endregion
        }

        private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
        {
            try
            {
                // The slider bounds are doubles, and rounding turns them into whole point
                // positions, so 2.6 becomes 3.
                int start = (int)Math.Round(rangeSlider.Range.Begin);
                int end = (int)Math.Round(rangeSlider.Range.End);

                if (start < 0) start = 0;

                // The end may reach one past the point count, so with 20 points the axis maximum
                // can be 21.
                if (end > baseSeries.Points.Count + 1) end = baseSeries.Points.Count + 1;

                // When the clamped range is empty or reversed, NaN returns both axis limits to
                // automatic scaling instead of setting an invalid range.
                if (end > start)
                {
                    chartHost.Chart.ChartAreas[0].AxisX.Minimum = start;
                    chartHost.Chart.ChartAreas[0].AxisX.Maximum = end;
                }
                else
                {
                    chartHost.Chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chartHost.Chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                }
            }
            finally
            {
                // This runs in finally, so the axes are refreshed even if setting the limits
                // throws.
                RefreshAxes();
            }
        }
    }
}
