/*
 * Rebuilds the chart legend from the visible series and maps the strike range slider onto the
 * X-axis limits. The legend handler replaces the default items with one item per visible series,
 * holding a symbol cell and a text cell. The slider handler clamps the rounded slider range, falls
 * back to automatic axis limits when that range is empty, and calls UpdateScales on every exit
 * path.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using elbeRen;
using beeCorrelation;
using Nevron.UI.WinForm.Controls;
using IxroLio.UI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IxroLio.Portfolio.Import;
using beeUI;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
  internal sealed partial class ChartExportControl : AbstractPartControl
  {
    private void OnCustomizeLegend(object sender, CustomizeLegendEventArgs e)
    {
      var canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
      // Weighted luma of the canvas colour on a 0 to 255 scale, for example white gives 255, which
      // exceeds 127, so symbol heights are doubled on light canvases.
      int luminance = (int)(canvasColor.R * 0.299 + canvasColor.G * 0.587 + canvasColor.B * 0.114);
      var factor = 2; // scala legenda
      DataPointCustomProperties myvalue;
      // Clearing the default items keeps each visible series from appearing twice.
      e.LegendItems.Clear();
      foreach (Series srs in chart.Series)
      {
        myvalue = srs;
        if (!myvalue.IsVisibleInLegend)
          continue;

        IComparable vp = myvalue.LegendText;
        // A blank legend text falls back to the series name.
        if (string.IsNullOrWhiteSpace(vp as string))
          vp = srs.Name;

        LegendItem newli = new();

        newli.BorderColor = myvalue.BorderColor;
        newli.BorderWidth = myvalue.BorderWidth;
        newli.Color = myvalue.Color;
        newli.ImageStyle = LegendImageStyle.Rectangle;
        newli.SeriesName = srs.Name;

        LegendCell MarkerCell = new();
        MarkerCell.CellType = LegendCellType.SeriesSymbol;
        MarkerCell.Text = string.Empty;
        MarkerCell.Alignment = ContentAlignment.MiddleCenter;
        if (luminance > 127)
          MarkerCell.SeriesSymbolSize = new Size(MarkerCell.SeriesSymbolSize.Width, MarkerCell.SeriesSymbolSize.Height * factor);

        newli.Cells.Add(MarkerCell);
        LegendCell ItemCell = new();
        ItemCell.CellType = LegendCellType.Text;
        // Enabled series get the accent colour and disabled ones the host highlight colour.
        if (srs.Enabled)
          ItemCell.ForeColor = accentColor;
        else
          ItemCell.ForeColor = controlHost.HighlightColor;

        ItemCell.Alignment = ContentAlignment.MiddleLeft;
        ItemCell.Text = vp as string;

        newli.Cells.Add(ItemCell);
        e.LegendItems.Add(newli);
      }
    }

    private void OnRangeSliderChanged(object sender, RangeSliderEventArgs e)
    {
      int first;
      int last;
      try
      {
        first = (int)Math.Round(controlHost.StrikeRangeSlider.Range.Begin);
        last = (int)Math.Round(controlHost.StrikeRangeSlider.Range.End);
        if (first < 0)
          first = 0;

        // The end is capped at the point count plus one, for example 10 points and a slider end of
        // 15 give 11.
        if (last > equitySeries.Points.Count + 1)
          last = equitySeries.Points.Count + 1;

        // An empty or inverted range sets both limits to NaN, which restores automatic axis
        // scaling.
        if (last <= first)
        {
          chart.ChartAreas[0].AxisX.Minimum = double.NaN;
          chart.ChartAreas[0].AxisX.Maximum = double.NaN;
          return;
        }

        chart.ChartAreas[0].AxisX.Minimum = first;
        chart.ChartAreas[0].AxisX.Maximum = last;
      }
      finally
      {
        // The finally block runs UpdateScales on the early return and on exceptions too.
        UpdateScales();
      }
    }
  }
}
