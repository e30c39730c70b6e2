/*
 * Keeps a crosshair readout on a price chart in step with a chosen x value. A timer redraws the
 * chart while the crosshair is active, and SetCrosshairValue moves a marker strip line to x, takes
 * the Y values of the nearest points in two series, and computes a percentage change of x against
 * a value read from the context snapshot. It then writes the rounded x, the change and the two Y
 * values to labels, coloured by sign.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using IxroLio.StrategyEvolution.Resources;
using IxroLio.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio.Strategies;

namespace IxroLio.StrategyEvolution
{
  public partial class ctlStrategyEvolutionSegment : AbstractPartControl
  {

    private void OnRefreshTimerTick(object k, EventArgs l)
    {
      // The timer is stopped during the tick and restarted in finally, so it keeps running even if
      // Invalidate throws.
      this.refreshTimer.Enabled = false;
      try
      {
        if (this.isCrosshairActive)
          this.state.PriceChart.Invalidate();
      }
      finally
      {
        this.refreshTimer.Enabled = true;
      }
    }

    public void SetCrosshairValue(double x)
    {
      ctlStrategyEvolutionSegment.CrosshairContext context = new ctlStrategyEvolutionSegment.CrosshairContext();
      context.ReferenceValue = x;
      // Without both series and a snapshot the method returns early, leaving the strip line and
      // all labels unchanged.
      if (this.SecondSeries == null || this.FirstSeries == null)
        return;
      if (this.state.ContextSnapshot == null)
        return;
      this.state.MarkerStripLine.IntervalOffset = context.ReferenceValue;

      // NaN stays when a series is empty or its nearest point has no Y values; since NaN > 0 is
      // false, that label gets the negative colour.
      double secondValue = double.NaN;
      double firstValue = double.NaN;

      // OrderBy sorts every point by the context's distance function, so the first item is the
      // nearest point; FirstOrDefault yields null for an empty series.
      DataPoint dataPoint = this.SecondSeries.Points.OrderBy<DataPoint, double>(new Func<DataPoint, double>(context.DistanceToReference)).FirstOrDefault<DataPoint>();
      if (dataPoint != null && dataPoint.YValues != null && dataPoint.YValues.Length != 0)
        secondValue = dataPoint.YValues[0];

      dataPoint = this.FirstSeries.Points.OrderBy<DataPoint, double>(new Func<DataPoint, double>(context.DistanceToOffsetReference)).FirstOrDefault<DataPoint>();
      if (dataPoint != null && dataPoint.YValues != null && dataPoint.YValues.Length != 0)
        firstValue = dataPoint.YValues[0];

      double reference = ResourceHelpers.GetSnapshotValue(this.state.ContextSnapshot, 'ʲ', 704);
      double change = 0.0;
      // When the reference is NaN or not above epsilon after rounding, change stays 0. Otherwise,
      // for example, x = 110 and reference = 100 give 110 * 100 / 100 - 100 = 10.
      if (!double.IsNaN(reference) && ResourceHelpers.ApplyRounding(reference, 151, 242) > double.Epsilon)
        change = context.ReferenceValue * 100.0 / reference - 100.0;

      // Rounding comes after the change is computed, so the percentage uses the unrounded x while
      // the value label shows the rounded one.
      context.ReferenceValue = frmStrategyEvolution.RoundToTick(context.ReferenceValue, ResourceHelpers.GetSnapshotValue(this.state.ContextSnapshot, 'ų', 256), 343, 278);

      this.state.ValueLabel.Text = context.ReferenceValue.ToString(CultureInfo.InvariantCulture);
      this.axisLabel.Text = change.ToString(ResourceHelpers.DecodeString(6, 6, 883301542), CultureInfo.InvariantCulture) + ResourceHelpers.DecodeString(3, 14, 883301560);
      this.state.StatusLabel.Text = calneVo.Extensions.ToCurrencyString(secondValue, this.state.ContextSnapshot.StrategyCurrency);
      this.state.CaptionLabel.Text = calneVo.Extensions.ToCurrencyString(firstValue, this.state.ContextSnapshot.StrategyCurrency);

      MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
      int luminance = calneVo.Extensions.Luminance(parameters.CanvasColor);
      // A light canvas (luminance above 127) gets Green and Red; a dark canvas gets PaleGreen and
      // Coral.
      Color color1 = luminance > 127 ? System.Drawing.Color.Green : System.Drawing.Color.PaleGreen;
      Color color2 = luminance > 127 ? System.Drawing.Color.Red : System.Drawing.Color.Coral;

      // A value of exactly zero counts as not positive and gets the second colour.
      this.axisLabel.ForeColor = change > 0.0 ? color1 : color2;
      this.state.StatusLabel.ForeColor = secondValue > 0.0 ? color1 : color2;
      this.state.CaptionLabel.ForeColor = firstValue > 0.0 ? color1 : color2;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
  }
}
