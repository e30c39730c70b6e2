/*
 * Couples a range slider to the chart's X axis. Slider changes set the axis bounds from the
 * rounded range, clamped to the longest series. The mouse wheel narrows or widens the slider
 * range. ResetZoom restores automatic bounds and the full slider span.
 */
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.UI.Controls
{
  public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl
  {
    private void OnRangeChanged(object sender, RangeSliderEventArgs e)
    {
      // Labels show only while the slider spans its whole scale, within an epsilon tolerance.
      settings.showLabels = Math.Abs(rangeSlider.Range.Begin - rangeSlider.Minimum) < double.Epsilon
        && Math.Abs(rangeSlider.Range.End - rangeSlider.Maximum) < double.Epsilon;
      int min = (int)Math.Round(rangeSlider.Range.Begin);
      int max = (int)Math.Round(rangeSlider.Range.End);
      if(min < 0) min = 0;
      int maxx = 0;
      foreach(Series ser in chart.Series)
        if(ser != null)
          maxx = Math.Max(maxx, ser.Points.Count);
      if(max > maxx) max = maxx;
      // An empty or inverted range, such as min 5 with max clamped to 3, sets NaN so the chart
      // picks bounds itself.
      if(max <= min)
      {
        chart.ChartAreas[0].AxisX.Minimum = double.NaN;
        chart.ChartAreas[0].AxisX.Maximum = double.NaN;
        return;
      }
      chart.ChartAreas[0].AxisX.Minimum = min;
      chart.ChartAreas[0].AxisX.Maximum = max;
    }
    private void OnChartMouseWheel(object sender, MouseEventArgs e)
    {
      if((int)rangeSlider.Maximum - (int)rangeSlider.Minimum <= 1)
        return;
      int direction = e.Delta / 120;
      int min = (int)rangeSlider.Range.Begin;
      int max = (int)rangeSlider.Range.End;
      // When the end sits at the maximum, only the begin moves, by two steps, keeping the right
      // edge pinned: 10–50 with one notch up becomes 12–50.
      if(Math.Abs(max - rangeSlider.Maximum) < double.Epsilon)
        min += 2 * direction;
      else
      {
        min += direction;
        max -= direction;
      }
      if(max > rangeSlider.Maximum)
        max = (int)rangeSlider.Maximum;
      if(min < rangeSlider.Minimum)
        min = (int)rangeSlider.Minimum;
      // Refuses a zoom that would leave no width.
      if(min >= max)
        return;
      rangeSlider.Range = new NRange1DD(min, max);
    }

    public void ResetZoom()
    {
      chart.ChartAreas[0].AxisX.Minimum = double.NaN;
      chart.ChartAreas[0].AxisX.Maximum = double.NaN;
      rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
    }
  }
}
