/*
 * Handles two chart events: one rebuilds the legend from the chart's visible series, and the other
 * maps a range slider's selection onto the first chart area's X axis. The legend handler reads the
 * shared metro canvas color to decide symbol size. It colors the label text from the accentColor
 * or colorTheme fields. The range handler always ends by calling RefreshChartAxes, even when
 * setting the axis throws.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : AbstractPartControl
    {
        #region Methods

        #region Events

        private void BuildLegend(object sender, CustomizeLegendEventArgs e)
        {
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            Color canvasColor = parameters.CanvasColor;
            // Weighted brightness of the canvas color (299/587/114 per 1000), giving 0 to 255;
            // white (255,255,255) gives 255, so light canvases score above 127.
            int luminance = (canvasColor.R * 299 + canvasColor.G * 587 + canvasColor.B * 114) / 1000;

            // clear the existing legend
            e.LegendItems.Clear();

            #region process series

            foreach (var serie in chart.Series)
            {
                // check current series
                if (!serie.IsVisibleInLegend)
                {
                    // ignore this series
                    continue;
                }

                // get the text shown for this series
                var text = serie.LegendText;
                // Falls back to the series name when no legend text is set, so every legend row
                // gets a label.
                if (string.IsNullOrWhiteSpace(text))
                {
                    text = serie.Name;
                }

                // process existing legend items
                var item = new LegendItem();
                item.MarkerStyle = serie.MarkerStyle;
                item.BorderWidth = serie.BorderWidth;
                item.Color = serie.Color;
                item.ImageStyle = LegendImageStyle.Rectangle;
                item.SeriesName = serie.Name;

                // process cell
                var cell = new LegendCell();
                cell.CellType = LegendCellType.SeriesSymbol;
                cell.Text = string.Empty;
                cell.Alignment = ContentAlignment.MiddleCenter;

                // On a light canvas the symbol height is doubled and the width kept, so a 10x5
                // symbol size becomes 10x10.
                if (luminance > 127)
                {
                    // adjust symbol size
                    var size = cell.SeriesSymbolSize;
                    size = new Size(size.Width, size.Height * 2);
                    cell.SeriesSymbolSize = size;
                }

                // process rest of the properties
                item.Cells.Add(cell);
                cell = new LegendCell();
                cell.Alignment = ContentAlignment.MiddleLeft;
                cell.CellType = LegendCellType.Text;

                // check serie status
                if (serie.Enabled)
                {
                    // Enabled series show their label in the accent color, while disabled ones use
                    // the theme's graph fore color.
                    cell.ForeColor = accentColor;
                }
                else
                {
                    // create a disabled look for this serie
                    cell.ForeColor = colorTheme.GraphForeColor;
                }

                // add remaining row info
                cell.Text = text;
                // Each legend item holds two cells, the symbol cell and then the text cell, in
                // that order.
                item.Cells.Add(cell);

                // add completed item
                e.LegendItems.Add(item); 
            }

            #endregion process series
        }

        private void SyncAxisRange(object sender, RangeSliderEventArgs e)
        {
            int start, end;
            try
            {
                // Slider bounds are rounded to whole point positions, so 2.6 to 9.4 becomes 3 to
                // 9.
                start = (int) Math.Round(rangeSlider.Range.Begin);
                end = (int) Math.Round(rangeSlider.Range.End);

                if (start < 0)
                {
                    start = 0;
                }

                // End is clamped to the point count plus one, so with 50 points a slider end of 60
                // becomes 51.
                if (end > primarySeries.Points.Count + 1)
                {
                    end = primarySeries.Points.Count + 1;
                }

                // When the range is empty or inverted (start 5, end 5), both bounds are set to
                // NaN, which lets the chart pick its own axis limits.
                if (end > start)
                {
                    chart.ChartAreas[0].AxisX.Minimum = start;
                    chart.ChartAreas[0].AxisX.Maximum = end;
                }
                else
                {
                    chart.ChartAreas[0].AxisX.Minimum = Double.NaN;
                    chart.ChartAreas[0].AxisX.Maximum = Double.NaN;
                }
            }
            finally
            {
                // Runs in finally, so the axes are refreshed even when reading the slider or
                // setting the axis throws.
                RefreshChartAxes();
            }
        }

        #endregion Events

        #endregion Methods
    }
}
