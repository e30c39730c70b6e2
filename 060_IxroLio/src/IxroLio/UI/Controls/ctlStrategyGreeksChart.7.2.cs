/*
 * Recolors the Greeks chart from the current strategy's payoff template and resets its zoom.
 * ApplyTemplate first applies the chart-wide template, then gives each Greek's per-leg and total
 * series a translucent fill with an opaque border in the same hue, and sets the label, state-line,
 * accent and zero-strip colors. ResetZoom returns the Y axis to automatic scaling and widens the
 * range slider to its full span.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using IxroLio.UI.Resources;
using galdaLio;
using galdaLio.Analysis;


namespace IxroLio.UI.Controls
{
  public partial class ctlStrategyGreeksChart : AbstractPartControl
  {
    public void ApplyTemplate()
    {
      // With no strategy or no template the method returns before changing anything, so the chart
      // keeps whatever colors it had.
      if (strategy == null || strategy.PayoffTemplate == null)
      {
        return;
      }

      GreeksChart.ApplyPayoffChartTemplate (strategy.PayoffTemplate);

      // FromArgb(196, c) keeps c's RGB and sets alpha to 196 of 255, about 77% opaque, so
      // overlapping series stay visible; the borders below use the full, opaque template color.
      serieDelta.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksDeltaColor);
      
      serieTheta.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksThetaColor);
      
      serieVega.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksVegaColor);
      
      serieRho.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksRhoColor);

      serieDelta.BorderColor = strategy.PayoffTemplate.GreeksDeltaColor;

      serieTheta.BorderColor = strategy.PayoffTemplate.GreeksThetaColor;

      serieVega.BorderColor = strategy.PayoffTemplate.GreeksVegaColor;

      serieRho.BorderColor = strategy.PayoffTemplate.GreeksRhoColor;


      // total

      serieTotalDelta.Color = Color.FromArgb(196, strategy.PayoffTemplate.GreeksDeltaColor);
       
      serieTotalTheta.Color = Color.FromArgb( 196 , strategy.PayoffTemplate.GreeksThetaColor);
      
      serieTotalVega.Color = Color.FromArgb(196 , strategy.PayoffTemplate.GreeksVegaColor);

      
      serieTotalRho.Color = Color.FromArgb (196 , strategy.PayoffTemplate.GreeksRhoColor);


      serieTotalDelta.BorderColor = strategy.PayoffTemplate.GreeksDeltaColor;
       
      serieTotalTheta.BorderColor = strategy.PayoffTemplate.GreeksThetaColor;
       
      serieTotalVega.BorderColor = strategy.PayoffTemplate.GreeksVegaColor;
       
      serieTotalRho.BorderColor = strategy.PayoffTemplate.GreeksRhoColor;

      LabelColor = strategy.PayoffTemplate.ForegroundColor;

      chartState.LineColor = strategy.PayoffTemplate.DisabledColor;

      AccentColor = strategy.PayoffTemplate.GreeksNegativeNumbersColor;

      // Indexing assumes at least two chart areas, each with a strip line on the named axis;
      // otherwise this throws.
      GreeksChart.ChartAreas[0].AxisY.StripLines[0].BackColor = strategy.PayoffTemplate.ForegroundColor;
      
      GreeksChart.ChartAreas[0].AxisY.StripLines[0].BorderColor = strategy.PayoffTemplate.ForegroundColor;

      GreeksChart.ChartAreas[1].AxisY2.StripLines[0].BackColor = strategy.PayoffTemplate.ForegroundColor;
      
      GreeksChart.ChartAreas[1].AxisY2.StripLines[0].BorderColor = strategy.PayoffTemplate.ForegroundColor;
      

    }

    public void ResetZoom()
    {
      // NaN makes the chart compute the bounds from the data again.
      GreeksChart.ChartAreas[0].AxisY.Minimum = double.NaN;
      GreeksChart.ChartAreas[0].AxisY.Maximum = double.NaN;
      // A range from the slider's own Minimum to its Maximum selects the whole extent.
      chartState.RangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(chartState.RangeSlider.Minimum, chartState.RangeSlider.Maximum);
    }

  }
}
