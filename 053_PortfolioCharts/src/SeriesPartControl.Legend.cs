/*
 * Builds the chart's legend by hand and maps a range slider onto the X axis of the first chart
 * area. The legend handler discards the default entries and adds one item per legend-visible
 * series, each with a symbol cell and a name cell styled by canvas luminance and by whether the
 * series is enabled. The slider handler rounds and clamps the selected range to the primary
 * series' point count, sets or clears the axis limits, then always rescales the secondary axis.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Linq;
using Nevron;
using System.Collections.ObjectModel;
using calneVo;
using galdaLio;
using IxroLio.Portfolio.Import;
using DevComponents.DotNetBar;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class SeriesPartControl : IxroLio.UI.AbstractPartControl
    {
        #region DataSource
        private void OnCustomizeLegend(object j,CustomizeLegendEventArgs m) 
        {
            // Luminance is read once per call and applied to every item; above 127 the symbol
            // cells are drawn twice as tall.
            int luminance = PortfolioSettingsPanel.GetColorLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor);

            Collection<LegendItem> legendItems = m.LegendItems;

            // Clearing first means the legend holds only the items built below, in the order of
            // chart.Series.
            legendItems.Clear();

            foreach (Series s in chart.Series)
            {
                // Skip series hidden from the legend
                if (!s.IsVisibleInLegend) continue;

                // Use the legend text, or the series name when it is empty
                string seriesName = s.LegendText;
                if (string.IsNullOrEmpty(seriesName)) seriesName = s.Name;

                // Make new legend item 
                LegendItem item = new LegendItem();

                item.BorderWidth = s.BorderWidth;
                // Border and fill share the series color, so the rectangle symbol reads as one
                // solid color.
                item.BorderColor = s.Color;
                item.Color = s.Color;
                item.ImageStyle = LegendImageStyle.Rectangle;
                item.Name = s.Name;

                // Add series symbol cell     
                LegendCell cell = new LegendCell();
                cell.CellType = LegendCellType.SeriesSymbol;
                cell.Name = string.Empty;
                cell.Alignment = ContentAlignment.MiddleCenter;
                if (luminance > 127)
                {
                    Size size = cell.SeriesSymbolSize;
                    // Only the height changes, so a symbol of width w and height h becomes w by
                    // 2h.
                    size = new Size(size.Width, size.Height * 2);
                    cell.SeriesSymbolSize = size;
                }
                item.Cells.Add(cell);

                // Add new legend cell with the series name 
                cell = new LegendCell();
                cell.Alignment = ContentAlignment.MiddleLeft;
                cell.CellType = LegendCellType.Text;
                // Disabled series stay listed but their names use the secondary color.
                if (s.Enabled)
                {
                    cell.ForeColor = PrimaryForeColor;
                }
                else
                {
                    cell.ForeColor = SecondaryForeColor;
                }
                cell.Text = seriesName;
                item.Cells.Add(cell);

                // Add new legend item to the collection 
                legendItems.Add(item);
            }
        }
        #endregion DataSource

        private void OnRangeSliderChanged(object j,Nevron.UI.WinForm.Controls.RangeSliderEventArgs m)
        {
            try
            {
                // Validate range values 
                int begin = (int)Math.Round(bindings.rangeSlider.Range.Begin);
                int end = (int)Math.Round(bindings.rangeSlider.Range.End);
                if (begin<0) begin = 0;
                // For 50 points, a slider end of 60 is clamped to 51.
                if (end > bindings.PrimarySeries.Points.Count + 1) end = bindings.PrimarySeries.Points.Count + 1;

                // Reset the axis to automatic scaling when the range is empty 
                if (end <= begin)
                {
                    // NaN limits return the axis to automatic scaling; the finally block still
                    // runs after the return.
                    chart.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chart.ChartAreas[0].AxisX.Maximum = double.NaN;
                    return;
                }
                // Refresh the chart 
                chart.ChartAreas[0].AxisX.Minimum = begin;
                chart.ChartAreas[0].AxisX.Maximum = end;
            }
            finally
            {
                // Runs on every path, including the early return and a thrown exception.
                UpdateSecondaryAxisScale();
            }
        }
        
    }
}
