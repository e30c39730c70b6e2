/*
 * Draws overlay markers on the chart and keeps the pixel plot rectangles of its two chart areas in
 * step with the control's size. The info-bar paint handler draws markers for the profit and loss
 * lines and the upper and lower bands when their offsets are finite, then recomputes the first
 * area's plot bounds and draws the last-value marker. The resize handler recomputes bounds for
 * area 0 into seriesState and area 1 into chartState, then forces an immediate repaint. PostPaint
 * records how long chart painting took, and SaveAsImage writes the chart to a PNG chosen through a
 * save dialog.
 */
using DataFeed;
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.Payoff.Forms;
using Nevron.GraphicsCore;
using IxroLio.UI;
using zalneBex;
using calneVo;
using DevComponents.DotNetBar;
using galdaLio.Strategies;
using IxroLio.Payoff.Resources;

namespace IxroLio.Payoff.Controls {
  public partial class ctlXHistoryRiskReward : AbstractPartControl {

    #region window messages

    /// <summary>
    /// Direct import of user32 SendMessage, used by the mouse-wheel handler to post a message to
    /// HWND synchronously.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern IntPtr SendWindowMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    #endregion

    private void InfoBarPanel_Paint(object e, PaintEventArgs m) {
      try {
        // An infinite offset skips that marker; the same check guards each of the four markers
        // below.
        if (!double.IsInfinity(seriesState.profitLine.IntervalOffset)) {
          string readOnlyValue1 = string.Empty;
          // The offset is rounded to a bar index (12.6 becomes 13); if no BarInterface is found
          // there, the label stays empty and the marker is skipped.
          if (chartContext.BarSeries.GetItem((int)Math.Round(seriesState.profitLine.IntervalOffset)) is BarInterface bar)
            readOnlyValue1 = bar.Date.ToString(seriesState.chartArea.AxisX.LabelStyle.Format);

          if (!string.IsNullOrEmpty(readOnlyValue1))
            seriesState.horizontalMarker.Paint(m.Graphics, this.Font, seriesState.plotBounds, seriesState.profitLine.IntervalOffset, readOnlyValue1, 0d);
        }

        if (!double.IsInfinity(seriesState.lossLine.IntervalOffset))
          seriesState.lastValueMarker.Paint(m.Graphics, this.Font, seriesState.plotBounds, 0, AxisType.Primary, seriesState.lossLine.IntervalOffset, seriesState.lossLine.BorderColor);

        if (!double.IsInfinity(chartState.UpperBand.IntervalOffset)) {
          // Invariant culture keeps the band label's number format independent of the user's
          // locale.
          var upperText = chartState.UpperBand.IntervalOffset.ToString(frmComparisonPayoffSettings.DecodeString(null, 1854201368, 8), CultureInfo.InvariantCulture);
          chartState.HorizontalMarker.Paint(m.Graphics, this.Font, chartState.PlotBounds, chartState.UpperBand.IntervalOffset, upperText, 0d);
        }

        if (!double.IsInfinity(chartState.LowerBand.IntervalOffset))
          chartState.LastMarker.Paint(m.Graphics, this.Font, chartState.PlotBounds, 0, AxisType.Secondary, chartState.LowerBand.IntervalOffset, chartState.LowerBand.BorderColor);

        // A NaN or infinite last value ends painting here, so the plot bounds are not refreshed
        // and no last-value marker is drawn on this pass.
        if (double.IsInfinity(lastValue) || double.IsNaN(lastValue))
          return;

        var area = chart.ChartAreas[0];
        var size = chart.ClientSize;
        // Chart area Position and InnerPlotPosition are percentages, so they are scaled to pixels:
        // with an 800px width, area X=10 and Width=80 give left 80px and width 640px; inner X=5
        // and Width=90 then give a plot left of 112px and a width of 576px.
        float areaLeft = area.Position.X * size.Width / 100f;
        float areaWidth = area.Position.Width * size.Width / 100f;
        float areaTop = area.Position.Y * size.Height / 100f;
        float areaHeight = area.Position.Height * size.Height / 100f;
        // Recomputed on every paint, overwriting the area-0 value set in Chart_Resize;
        // chartState.PlotBounds is only set on resize.
        seriesState.plotBounds = new Rectangle(
          (int)Math.Round(areaLeft + area.InnerPlotPosition.X * areaWidth / 100f),
          (int)Math.Round(areaTop + area.InnerPlotPosition.Y * areaHeight / 100f),
          (int)Math.Round(area.InnerPlotPosition.Width * areaWidth / 100f),
          (int)Math.Round(area.InnerPlotPosition.Height * areaHeight / 100f));

        seriesState.LastMarker.Paint(m.Graphics, this.Font, seriesState.plotBounds, 0, AxisType.Primary, lastValue, seriesState.priceLine.BorderColor);
      }
      catch (Exception ex) {
        // Exceptions are logged, not rethrown, so a failing marker does not break the paint of the
        // control.
        Logger.Iceberg.Error(ex);
      }
    }

    private void MainChart_PostPaint(object e, ChartPaintEventArgs m) {
      chartContext.Timer.Stop();
      // Stopping the timer here means the stored milliseconds end when chart painting finishes.
      ChartPaintElapsedTime = chartContext.Timer.ElapsedMilliseconds;
    }

    private void InfoBarPanel_MouseWheel(object e, EventArgs m) {
      // Message 1029 is sent with zero parameters on each wheel event, whatever the wheel delta.
      SendWindowMessage(HWND, 1029u, IntPtr.Zero, IntPtr.Zero);
    }

    public void Chart_Resize(object sender, EventArgs e) {
      // Area 0 maps to seriesState and area 1 to chartState; each block runs only if its state
      // object exists, and the second needs at least two chart areas.
      if (seriesState != null) {
        var areaPosition = ((Collection<ChartArea>)chart.ChartAreas)[0].Position;
        var size = chart.ClientSize;
        // The same percent-to-pixel scaling as in the paint handler.
        float num1 = areaPosition.X * size.Width / 100f;
        float areaWidth = ((Collection<ChartArea>)chart.ChartAreas)[0].Position.Width;
        size = chart.ClientSize;
        float plotWidth = areaWidth * size.Width / 100f;
        float areaTop = ((Collection<ChartArea>)chart.ChartAreas)[0].Position.Y;
        size = chart.ClientSize;
        float plotHeight = areaTop * size.Height / 100f;
        float plotBottom = ((Collection<ChartArea>)chart.ChartAreas)[0].Position.Height;
        size = chart.ClientSize;
        float plotTop = plotBottom * size.Height / 100f;
        float x1 = num1 + ((Collection<ChartArea>)chart.ChartAreas)[0].InnerPlotPosition.X * plotWidth / 100f;
        float width = ((Collection<ChartArea>)chart.ChartAreas)[0].InnerPlotPosition.Width * plotWidth / 100f;
        float y1 = plotHeight + ((Collection<ChartArea>)chart.ChartAreas)[0].InnerPlotPosition.Y * plotTop / 100f;
        float height = ((Collection<ChartArea>)chart.ChartAreas)[0].InnerPlotPosition.Height * plotTop / 100f;
        seriesState.plotBounds = new Rectangle((int)Math.Round(x1), (int)Math.Round(y1), (int)Math.Round(width), (int)Math.Round(height));
      }

      if (chartState != null) {
        var areaTopBar = ((Collection<ChartArea>)chart.ChartAreas)[1].Position.X;
        var size = chart.ClientSize;
        float num2 = areaTopBar * size.Width / 100f;
        float areaTopBarWidth = ((Collection<ChartArea>)chart.ChartAreas)[1].Position.Width;
        size = chart.ClientSize;
        float topPlotWidth = areaTopBarWidth * size.Width / 100f;
        float topPlotHeight = ((Collection<ChartArea>)chart.ChartAreas)[1].Position.Y;
        size = chart.ClientSize;
        float num3 = topPlotHeight * size.Height / 100f;
        float topPlotTop = ((Collection<ChartArea>)chart.ChartAreas)[1].Position.Height;
        size = chart.ClientSize;
        float num4 = topPlotTop * size.Height / 100f;
        float x2 = num2 + ((Collection<ChartArea>)chart.ChartAreas)[1].InnerPlotPosition.X * topPlotWidth / 100f;
        float num5 = ((Collection<ChartArea>)chart.ChartAreas)[1].InnerPlotPosition.Width * topPlotWidth / 100f;
        float y2 = num3 + ((Collection<ChartArea>)chart.ChartAreas)[1].InnerPlotPosition.Y * num4 / 100f;
        float num6 = ((Collection<ChartArea>)chart.ChartAreas)[1].InnerPlotPosition.Height * num4 / 100f;
        chartState.PlotBounds = new Rectangle((int)Math.Round(x2), (int)Math.Round(y2), (int)Math.Round(num5), (int)Math.Round(num6));
      }

      // Invalidate followed by Update repaints at once, so markers use the new bounds.
      chart.Invalidate();
      ((Control)chart).Update();
    }

    public void SaveAsImage() {
      // The default file name is a fixed prefix plus a timestamp down to the second.
      var readOnlyValue1 = DecodeString(0, 8, 1851094372) + DateTime.Now.ToString(@"yyyy-MM-dd_hh-mm-ss");
      // A strategy with a non-empty name takes precedence over the timestamped default.
      var e = strategy != null && !string.IsNullOrEmpty(strategy.Name) ? strategy.Name : readOnlyValue1;
      e += ctlChartsCompound.DecodeStringTable(null, 2, 0L, 925478660);

      chartContext.SaveDialog.InitialDirectory = Global.imagesFolder;
      chartContext.SaveDialog.FileName = e;
      // Cancelling the dialog returns without writing anything.
      if (chartContext.SaveDialog.ShowDialog() != DialogResult.OK)
        return;

      // Always saved as PNG, whatever extension the user typed.
      chart.SaveImage(chartContext.SaveDialog.FileName, global::System.Drawing.Imaging.ImageFormat.Png);
    }
  }
}
