/*
 * Replaces the chart's legend with custom items, one per series in name order, and lets a left
 * click on an item hide or show its series. The two handlers share only each series' Enabled flag:
 * the click handler flips it, and the legend builder reads it to pick full or faded colours for
 * that item.
 */
using IxroLio.UI;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace App.Charting
{
    internal sealed partial class ComparisonPart : AbstractPartControl
    {
        #region event methods
        private void OnCustomizeLegend(object sender, CustomizeLegendEventArgs e)
        {
          // Drops the default legend entries so only the items built below appear.
          e.LegendItems.Clear();
          foreach (Series dataSeries in this.chart.Series.OrderBy(x => x.Name))
          {
            string legendText = dataSeries.LegendText;
            // A null or empty LegendText falls back to the series name, so every item gets a
            // label.
            if (string.IsNullOrEmpty(legendText))
              legendText = dataSeries.Name;
            LegendItem legendItem = new LegendItem();
            legendItem.SeriesName = dataSeries.Name;
            legendItem.ImageStyle = LegendImageStyle.Line;
            legendItem.MarkerSize = dataSeries.MarkerSize;
            legendItem.BorderDashStyle = dataSeries.BorderDashStyle;
            legendItem.MarkerColor = dataSeries.MarkerColor;
            legendItem.BorderWidth = dataSeries.BorderWidth;
            legendItem.MarkerBorderColor = dataSeries.MarkerColor;
            legendItem.MarkerBorderWidth = dataSeries.BorderWidth;
            legendItem.MarkerStyle = dataSeries.MarkerStyle;
            legendItem.Name = Guid.NewGuid().ToString();
            // The symbol cell is added first and the text cell second, so the line sample sits
            // left of the label.
            legendItem.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);
            LegendCell legendCell = new LegendCell(LegendCellType.Text, legendText, ContentAlignment.MiddleLeft);
            legendCell.ForeColor = dataSeries.Enabled ? this.neutralColor : this.disabledColor;
            legendItem.Cells.Add(legendCell);
            // Disabled series keep their hue at alpha 105 of 255, about 41% opacity, so they look
            // faded rather than vanishing.
            if (dataSeries.Enabled)
              legendItem.Color = dataSeries.Color;
            else
              legendItem.Color = Color.FromArgb(105, dataSeries.Color);
            e.LegendItems.Add(legendItem);
          }
        }

        private void OnLegendMouseClick(object sender, MouseEventArgs e)
        {
          // Only a left click toggles a series; other buttons leave it untouched.
          if (e.Button != MouseButtons.Left)
            return;
          HitTestResult hitTestResult = this.chart.HitTest(e.X, e.Y);
          if (hitTestResult == null)
            return;
          if (hitTestResult.ChartElementType != ChartElementType.LegendItem)
            return;
          // SeriesName, set when the legend item was built, links the clicked item back to its
          // series.
          LegendItem legendItem = hitTestResult.Object as LegendItem;
          if (legendItem == null)
            return;
          Series series = this.chart.Series[legendItem.SeriesName];
          if (series == null)
            return;
          // Flipping Enabled hides or shows the series in the plot, and the next legend build
          // draws its item faded or in full colour.
          series.Enabled = !series.Enabled;
        }
        #endregion
    }
}
