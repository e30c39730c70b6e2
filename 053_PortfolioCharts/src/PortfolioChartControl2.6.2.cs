/*
 * Handles mouse, paint, legend, timer and context-menu events for a chart control. A mouse-up
 * stores the pointer's x pixel and sets a signal. On each timer tick, if the signal is set, it is
 * reset and message 1025 is sent to the control's own window. Painting turns the stored pixel into
 * an axis value, finds the nearest point of the second series, and fills six labels from that
 * index in six series. A stored index of -1, set on mouse leave, clears the labels instead.
 */
namespace PortfolioCharts
{
  using zalneBex;
  using beeUI;
  using IxroLio.UI;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Windows.Forms.DataVisualization.Charting;

  internal sealed partial class PortfolioChartControl2 : AbstractPartControl
  {
    #region Other event handlers

    #region Chart events

    private void handleMouseMoveEvent(object sender, MouseEventArgs e)
    {
      // Only left-button moves count, so each move event while dragging over a legend item flips
      // that series' Enabled flag again.
      switch (e.Button)
      {
        case MouseButtons.Left:
          var mrr = this.hb.ChartView.HitTest(e.X, e.Y);
          if (mrr != null && mrr.ChartElementType == ChartElementType.LegendItem)
          {
            var li = mrr.Object as LegendItem;
            if (li != null)
            {
              var nss = this.hb.ChartView.Series[li.SeriesName];
              this.hb.ChartView.Series[li.SeriesName].Enabled = !nss.Enabled;
            }
          }
          break;
      }
    }

    private void handleCustomizeLegendEvent(object sender, CustomizeLegendEventArgs e)
    {
      // The order of this list is the order of entries in the legend.
      var seriesItems = new List<Series>
      {
        this.hb.SecondSeries,
        this.hb.FirstSeries,
        this.Ⴈ,
        this.ႥႣ,
        this.hb.FourthSeries,
        this.hb.ThirdSeries
      };

      // Default items are dropped so the legend shows only these series, and only those visible in
      // the legend.
      e.LegendItems.Clear();
      foreach (var series in seriesItems)
      {
        if (series.IsVisibleInLegend)
        {
          var securityOrSeriesName = series.LegendText;
          // A blank LegendText falls back to the series Name.
          if (string.IsNullOrWhiteSpace(securityOrSeriesName))
          {
            securityOrSeriesName = series.Name;
          }

          var li = new LegendItem();
          li.BorderWidth = series.BorderWidth;
          li.MarkerStyle = series.MarkerStyle;
          li.BorderDashStyle = series.BorderDashStyle;
          li.Color = series.Color;
          li.ImageStyle = LegendImageStyle.Line;
          // SeriesName links the item back to its series, so handleMouseMoveEvent can find the
          // series from a hit-tested legend item.
          li.SeriesName = series.Name;

          li.Cells.Add(LegendCellType.SeriesSymbol, string.Empty, ContentAlignment.MiddleRight);

          var securityOrSeriesNameCell = new LegendCell();
          securityOrSeriesNameCell.Alignment = ContentAlignment.MiddleLeft;
          securityOrSeriesNameCell.CellType = LegendCellType.Text;
          // Enabled and disabled series get different text colours, so a toggled series stays in
          // the legend but looks different.
          securityOrSeriesNameCell.ForeColor = series.Enabled ? this.ႥႠ : this.ႥႨ;
          securityOrSeriesNameCell.Text = securityOrSeriesName;
          li.Cells.Add(securityOrSeriesNameCell);
          e.LegendItems.Add(li);
        }
      }
    }

    private void handleMouseLeaveEvent(object sender, EventArgs e)
    {
      this.resetText();
      if (this.ႥႤ != null)
      {
        this.ႥႤ.IntervalOffset = double.NegativeInfinity;
      }

      // A negative index tells handlePaintEvent to clear the labels rather than look up a point.
      this.hb.Index = -1;
    }

    private void handlePaintEvent(object sender, ChartPaintEventArgs e)
    {
      try
      {
        if (this.hb.Index < 0)
        {
          this.ႥႤ.IntervalOffset = double.NegativeInfinity;
          this.resetText();
        }
        else
        {
          // Index holds a pixel x, not a point index. For example, if the pixel maps to 3.4 and
          // the points sit at X 3 and 4, dtIndex is the index of X 3.
          var dtIndex = TestSmartValueat(this.hb.ChartView.ChartAreas[0].AxisX.PixelPositionToValue(this.hb.Index), this.hb.SecondSeries);
          if (dtIndex >= 0 && dtIndex < this.hb.SecondSeries.Points.Count)
          {
            try
            {
              this.ႥႤ.IntervalOffset = dtIndex;
              this.hb.NoteLabel.SetText(this.hb.SecondSeries.Points[dtIndex].AxisLabel);
              this.ShowPointValue(this.ႰႠ, this.hb.SecondSeries.Points[dtIndex]);
              // The same index is used in all six series. Any exception is logged, and labels not
              // yet updated keep their old text.
              this.ShowPointValue(this.hb.HintLabel, this.hb.FirstSeries.Points[dtIndex]);
              this.ShowPointValue(this.ႰႷ, this.Ⴈ.Points[dtIndex]);
              this.ShowPointValue(this.ႰႼ, this.ႥႣ.Points[dtIndex]);
              this.ShowPointValue(this.ႳႭ, this.hb.FourthSeries.Points[dtIndex]);
              this.ShowPointValue(this.ႳႥ, this.hb.ThirdSeries.Points[dtIndex]);
            }
            catch (Exception ex)
            {
              Logger.Iceberg.Error(ex);
            }
          }
          else
          {
            this.resetText();
          }
        }
      }
      catch (Exception exc)
      {
        Logger.Iceberg.Error(exc);
      }
    }

    /// <summary>
    /// Returns the index of the point whose XValue is closest to x, or -1 for a null or empty
    /// series. Null points are skipped but still counted, so the index matches Points. Because the
    /// test is strict, ties keep the earlier point. Example: x 2.6 against XValues 1, 2, 3 gives
    /// distances 1.6, 0.6 and 0.4, so the result is 2.
    /// </summary>
    private static int TestSmartValueat(double x, Series series)
    {
        double lastDistance = Double.PositiveInfinity;

        int indexFound = -1;
        int index = 0;

        if (series != null && series.Points.Count > 0)
        {
            foreach (DataPoint point in series.Points)
            {
                if (point != null)
                {
                    double distance = Math.Abs(point.XValue - x);
                    if (distance < lastDistance)
                    {
                        lastDistance = distance;
                        indexFound = index;
                    }
                }

                index++;
            }
        }
      return indexFound;
    }

    private void resetText()
    {
      this.hb.NoteLabel.SetText(string.Empty);
      this.ႰႠ.SetText(string.Empty);
      this.hb.HintLabel.SetText(string.Empty);
      this.ႰႷ.SetText(string.Empty);
      this.ႰႼ.Text = string.Empty;
      this.ႳႭ.Text = string.Empty;
      this.ႳႥ.Text = string.Empty;
    }
    #endregion

    #region others
    private void handleMouseUpEvent(object sender, MouseEventArgs e)
    {
      // Stores the raw x pixel, which handlePaintEvent later converts to the nearest point.
      this.hb.Index = e.X;

      this.ႥႳ.Set();
    }

    private void handleTimerDone(object sender, EventArgs e)
    {
      try
      {
        if (!this.IsDisposed && !this.Disposing)
        {
          // The timer stays off while the tick is handled. The finally block turns it back on
          // unless the control is disposing or disposed.
          this.ႳႣ.Enabled = false;
          // WaitOne(1) waits at most one millisecond, so a tick with no pending mouse-up returns
          // almost at once.
          if (this.ႥႳ.WaitOne(1))
          {
            this.ႥႳ.Reset();
            // SendMessage returns only after the window has handled message 1025.
            UIExtensions.SendMessage(this.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
          }
        }
      }
      finally
      {
        if (!this.IsDisposed && !this.Disposing)
        {
          this.ႳႣ.Enabled = true;
        }
      }
    }
    #endregion

    #region Context menu event handlers
    private void handleMenuStripOpening(object sender, CancelEventArgs e)
    {
      if (this.hb.Periodicity != null)
      {
        var menuItems = new List<ToolStripMenuItem>
        {
          this.hb.ShowMenuItem,
          this.ႣႰ,
          this.ႣႳ,
          this.hb.HideMenuItem,
          this.hb.ExportMenuItem,
          this.hb.ResetMenuItem,
          this.hb.ZoomMenuItem,
          this.hb.PrintMenuItem,
          this.hb.CopyMenuItem,
          this.ႤႥ
        };

        // If ContainsPeriodicityItem returns false for these ten items, periodicity falls back to
        // Daily with 1 and CopyMenuItem is checked.
        if (!this.ContainsPeriodicityItem(menuItems))
        {
          this.hb.Periodicity = new DataFeed.PeriodicityPair(DataFeed.Periodicity.Daily, 1);
          this.hb.CopyMenuItem.Checked = true;
        }
      }
    }
    #endregion

    #endregion
  }
}
