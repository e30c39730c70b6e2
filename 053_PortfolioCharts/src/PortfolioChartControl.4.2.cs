using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Portfolio.Import;
using IxroLio.Workflow.Core;
using System;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.UI.WinForm.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.Portfolio.Properties;
using calneVo;
namespace PortfolioCharts
{
    #region Supporting classes

    internal sealed partial class PortfolioChartControl : AbstractPartControl
    {
        #region Histogram events

        /// <summary>
        /// Build custom legend with multiple images, alignments
        /// </summary>
        void BuildLegend(object sender, CustomizeLegendEventArgs e)
        {
            // The canvas luminance is read once per legend build because the theme cannot change
            // while the items are being created.
            MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
            int canvasLuminance = SuspendedContextPair.GetColorLuminance(metroParameters.CanvasColor);

            // clear visible items list
            e.LegendItems.Clear();

            foreach (Series series in chartHost.chartMain.Series)
            {
                // don't draw series hidden from the legend
                if (series.IsVisibleInLegend == false) continue;

                // legend text of the series, or its name when the text is empty
                string seriesName = series.LegendText;
                // Both null and empty legend text fall back to the series name, so every item
                // always has a caption.
                if (string.IsNullOrEmpty(seriesName))
                    seriesName = series.Name;

                // create new legend item
                LegendItem legendItem = new LegendItem() { BorderWidth = series.BorderWidth
	                , Color = series.Color
	                , ImageStyle = LegendImageStyle.Rectangle
	                , Name = series.Name  };

                // the legend item visually consists of 2 cells: legend cell with the image
                // and legend cell with a caption
                
                LegendCell legendCell = new LegendCell() { CellType = LegendCellType.SeriesSymbol, Text = string.Empty, Alignment = System.Drawing.ContentAlignment.MiddleCenter };

                // draw double size symbol on light backgrounds
                if (canvasLuminance > 127)
                {
                    // Only the height is doubled, so a 10x10 swatch becomes 10x20 on a canvas
                    // whose luminance is above 127.
                    Size oSize = legendCell.SeriesSymbolSize;
                    legendCell.SeriesSymbolSize = new System.Drawing.Size(oSize.Width, oSize.Height * 2);
                }
                legendItem.Cells.Add(legendCell);

                // create second legend cell with the caption
                legendCell = new LegendCell() { CellType = LegendCellType.Text, Alignment = System.Drawing.ContentAlignment.MiddleLeft };

                // Disabled series stay in the legend with the alternate label colour, so they can
                // still be recognised.
                if (series.Enabled)
                    legendCell.ForeColor = gridColor;
                else
                    legendCell.ForeColor = altLabelColor;


                legendCell.Text = seriesName;

                // finally add legend cell to legend item cells collection
                legendItem.Cells.Add(legendCell);

                // add custom legend item to legend
                e.LegendItems.Add(legendItem);
            }

        }

        /// <summary>
        /// Applies the range selected on the slider to the horizontal axis of the main chart
        /// </summary>
        private void ApplyRangeSliderToAxis(object sender, RangeSliderEventArgs e)
        {
            try
            {
                // The cast truncates toward zero, so a begin of 2.7 becomes 2 and -0.5 becomes 0;
                // the end is truncated the same way.
                int min = (int)Resources.ToDouble(chartHost.nRangeSliderMain.Range.Begin);
                int max = (int)Resources.ToDouble(chartHost.nRangeSliderMain.Range.End);

                //Trova inizio con posizione non negativa
                if (min < 0)
                {
                    min = 0;
                }
                //Trova fine entro i limiti della sequenza
                if (max > chartHost.seriesMain.Points.Count + 1)
                {
                    // The upper bound allows one slot past the point count, so with 10 points the
                    // axis can reach 11 and the last bar is not clipped.
                    max = chartHost.seriesMain.Points.Count + 1;
                }

                //Assegna proprietà inizio e fine a piano dei punti.
                if (max > min)
                {
                    chartHost.chartMain.ChartAreas[0].AxisX.Minimum = min;
                    chartHost.chartMain.ChartAreas[0].AxisX.Maximum = max;
                }
                else
                {
                    // NaN hands the axis limits back to the chart's automatic scaling, so an empty
                    // or inverted selection such as begin 5, end 5 shows the whole series instead
                    // of throwing.
                    chartHost.chartMain.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chartHost.chartMain.ChartAreas[0].AxisX.Maximum = double.NaN;
                }
            }
            finally
            {
                // Runs in finally so the axes are rescaled even when reading or applying the range
                // throws.
                RescaleAxes();
            }
        }
        #endregion Histogram events


    }
    #endregion Supporting classes


}
