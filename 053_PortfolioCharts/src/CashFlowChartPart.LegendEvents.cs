/*
 * Rebuilds the chart legend from the chart's own series and keeps the X axis in step with the
 * range slider. The legend handler replaces the default items with a symbol cell and a text cell
 * per series, colored from canvas luminance and series state. The slider handler clamps its range
 * to the primary series' points, applies it to the first chart area, then refreshes the scales.
 */
using System;
using System.Drawing;

using calneVo;
using elbeRen;

using DevComponents.DotNetBar;

using IxroLio.Portfolio.Properties;
using IxroLio.UI;

using Nevron.Chart;
using Nevron.UI.WinForm.Controls;

using DataPoint = System.Windows.Forms.DataVisualization.Charting.DataPoint;
using LegendCell = System.Windows.Forms.DataVisualization.Charting.LegendCell;
using LegendCellType = System.Windows.Forms.DataVisualization.Charting.LegendCellType;
using LegendImageStyle = System.Windows.Forms.DataVisualization.Charting.LegendImageStyle;
using LegendItem = System.Windows.Forms.DataVisualization.Charting.LegendItem;
using Series = System.Windows.Forms.DataVisualization.Charting.Series;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPart
        : AbstractPartControl
    {

        private void CustomizeLegend( object sender, System.Windows.Forms.DataVisualization.Charting.CustomizeLegendEventArgs e )
        {
            int canvasLuminance = PortfolioSettingsPanel.GetColorLuminance( StyleManager.MetroColorGeneratorParameters.CanvasColor );

            LegendItem curLegItem;

            // Dropping the default items leaves only the entries built below, one per series shown
            // in the legend.
            e.LegendItems.Clear();

            foreach ( Series s in chart.Series )
            {
                if ( !s.IsVisibleInLegend )
                    continue;

                // A series without legend text falls back to its name, so no entry is left blank.
                string legendText = s.LegendText;
                if ( string.IsNullOrEmpty( legendText ) )
                    legendText = s.Name;

                curLegItem = new LegendItem
                {
                    BorderWidth = s.BorderWidth,
                    BorderDashStyle = s.BorderDashStyle,
                    Color = s.Color,
                    ImageStyle = LegendImageStyle.Rectangle,
                    Name = s.Name,
                };

                LegendCell imageCell = new LegendCell
                {
                    CellType = LegendCellType.SeriesSymbol,
                    Text = string.Empty,
                    Alignment = ContentAlignment.MiddleCenter,
                };

                // When canvas luminance is above 127, the symbol height is doubled and its width
                // stays the same.
                if ( canvasLuminance > 0x7F )
                    imageCell.SeriesSymbolSize = new Size( imageCell.SeriesSymbolSize.Width, imageCell.SeriesSymbolSize.Height * 2 );

                curLegItem.Cells.Add( imageCell );

                imageCell = new LegendCell
                {
                    Alignment = ContentAlignment.MiddleLeft,
                    CellType = LegendCellType.Text
                };

                // The text of a disabled series takes the grid color, so it stands apart from
                // enabled ones.
                if ( s.Enabled )
                    imageCell.ForeColor = firstLegendColor;
                else
                    imageCell.ForeColor = gridColor;

                imageCell.Text = legendText;

                curLegItem.Cells.Add( imageCell );

                e.LegendItems.Add( curLegItem );
            }
        }
        private void UpdateAxisRange( object sender, RangeSliderEventArgs e )
        {
            try
            {
                // The casts drop any fractional slider position.
                int start = (int)rangeSlider.Range.Begin;
                int end = (int)rangeSlider.Range.End;
                if ( start < 0 )
                    start = 0;
                // With 10 points, a slider end of 15 is cut to 11.
                if ( end > primarySeries.Points.Count + 1 )
                    end = primarySeries.Points.Count + 1;
                if ( end > start )
                {
                    chart.ChartAreas[0].AxisX.Minimum = start;
                    chart.ChartAreas[0].AxisX.Maximum = end;
                }
                else
                {
                    // An empty or inverted range sets both bounds to NaN, which lets the chart
                    // compute the axis bounds itself.
                    chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                }
            }
            finally
            {
                // Runs in finally, so the scales are refreshed even when setting the axis throws.
                UpdateChartScales();
            }
        }
    }
}
