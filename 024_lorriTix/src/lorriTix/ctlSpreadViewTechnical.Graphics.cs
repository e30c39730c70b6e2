/*
 * Keeps six chart and table controls in step on zoom range, zoom reset and cursor X, and fills
 * them from the current pair's results. SyncPosition stores the latest cursor position under a
 * lock on this control and sets CompletionSignal. RunRenderLoop, on its own thread, wakes on that
 * signal, copies the stored position under the same lock and passes it to OnChartMouseMove.
 * OnChartMouseMove moves the cursor on every control except the one that reported it. Redraw and
 * OnChartMouseMove hand their work to the GUI thread when called from another thread, and every
 * method logs its exceptions rather than throwing them.
 */
using calneVo;
using beeHistoricalData;
using zalneBex;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Threading;
using System.Windows.Forms;

namespace lorriTix
{
  public partial class ctlSpreadViewTechnical : ctlSpreadViewControl
  {

    /// <summary>
    /// Applies the range from the sender to the other five controls only, so the sender's own zoom
    /// is not applied a second time. A sender that is none of the six changes nothing. The controls
    /// take the range through ZoomToRange or ZoomTo, depending on which control it is.
    /// </summary>
    private void DrawAllCharts(object sender, double start, double end)
    {
      try
      {
        // With linked zoom off, each control keeps its own zoom.
        if (!m_linkedZoom) return;

        if (sender == chartHost)
        {
          configTable.ZoomToRange(start, end);
          forecastChart.ZoomTo(start, end);
          sineWaveChart.ZoomToRange(start, end);
          rsiChart.ZoomTo(start, end);
          macdChart.ZoomTo(start, end);
        }

        if (sender == configTable)
        {
          chartHost.ZoomToRange(start, end);
          forecastChart.ZoomTo(start, end);
          sineWaveChart.ZoomToRange(start, end);
          rsiChart.ZoomTo(start, end);
          macdChart.ZoomTo(start, end);
        }

        if (sender == forecastChart)
        {
          chartHost.ZoomToRange(start, end);
          configTable.ZoomToRange(start, end);
          sineWaveChart.ZoomToRange(start, end);
          rsiChart.ZoomTo(start, end);
          macdChart.ZoomTo(start, end);
        }

        if (sender == sineWaveChart)
        {
          chartHost.ZoomToRange(start, end);
          configTable.ZoomToRange(start, end);
          forecastChart.ZoomTo(start, end);
          rsiChart.ZoomTo(start, end);
          macdChart.ZoomTo(start, end);
        }

        if (sender == rsiChart)
        {
          chartHost.ZoomToRange(start, end);
          configTable.ZoomToRange(start, end);
          forecastChart.ZoomTo(start, end);
          sineWaveChart.ZoomToRange(start, end);
          macdChart.ZoomTo(start, end);
        }

        if (sender == macdChart)
        {
          chartHost.ZoomToRange(start, end);
          configTable.ZoomToRange(start, end);
          forecastChart.ZoomTo(start, end);
          sineWaveChart.ZoomToRange(start, end);
          rsiChart.ZoomTo(start, end);
        }
      }
      catch (Exception ex)
      {
        Logger.Overspread.Error(ex);
      }
    }

    /// <summary>
    /// Works like DrawAllCharts, but resets the zoom on every control except the sender, and only
    /// when linked zoom is on.
    /// </summary>
    private void ResetCharts(object sender)
    {
      try
      {
        if (!m_linkedZoom) return;

        if (sender == chartHost)
        {
          configTable.ResetZoom();
          forecastChart.ResetZoom();
          sineWaveChart.ResetZoom();
          rsiChart.ResetZoom();
          macdChart.ResetZoom();
        }

        if (sender == configTable)
        {
          chartHost.ResetZoom();
          forecastChart.ResetZoom();
          sineWaveChart.ResetZoom();
          rsiChart.ResetZoom();
          macdChart.ResetZoom();
        }

        if (sender == forecastChart)
        {
          chartHost.ResetZoom();
          configTable.ResetZoom();
          sineWaveChart.ResetZoom();
          rsiChart.ResetZoom();
          macdChart.ResetZoom();
        }

        if (sender == sineWaveChart)
        {
          chartHost.ResetZoom();
          configTable.ResetZoom();
          forecastChart.ResetZoom();
          rsiChart.ResetZoom();
          macdChart.ResetZoom();
        }

        if (sender == rsiChart)
        {
          chartHost.ResetZoom();
          configTable.ResetZoom();
          forecastChart.ResetZoom();
          sineWaveChart.ResetZoom();
          macdChart.ResetZoom();
        }

        if (sender == macdChart)
        {
          chartHost.ResetZoom();
          configTable.ResetZoom();
          forecastChart.ResetZoom();
          sineWaveChart.ResetZoom();
          rsiChart.ResetZoom();
        }
      }
      catch (Exception ex)
      {
        Logger.Overspread.Error(ex);
      }
    }

    // отдельный процесс
    void RunRenderLoop()
    {
      try
      {
        Thread.CurrentThread.Name = lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415512, 5);
        // Lowest priority runs this loop behind normal-priority threads, such as the GUI thread.
        Thread.CurrentThread.Priority = ThreadPriority.Lowest;

        while (!CLOSING.Value)
        {
          try
          {
            // A missing signal ends the loop for good, because nothing could ever wake it again.
            if (cacheEntry.CompletionSignal == null) break;

            // The 200 ms timeout lets the loop check CLOSING at least that often, even when no
            // position arrives.
            if (!cacheEntry.CompletionSignal.WaitOne(200)) continue;

            object sender = null;
            double priceX = double.NaN;
            double priceY = double.NaN;

            // This takes the same lock that SyncPosition writes under, so the sender, X and Y all
            // come from one update. If several updates arrive before the thread wakes, only the
            // last is read, and the earlier ones are dropped.
            bool lockTaken = false;
            ctlSpreadViewTechnical sender_ = this;
            try
            {
              Monitor.Enter(sender_, ref lockTaken);
              sender = stateContainer;
              priceX = spreadLevel;
              priceY = cacheEntry.SplitRatio;
            }
            finally
            {
              if (lockTaken)
                Monitor.Exit(sender_);
            }

            // This is called after the lock is released. OnChartMouseMove posts the move to the
            // GUI thread, which takes this lock in SyncPosition, so the lock is never held while
            // the GUI thread is asked for work.
            OnChartMouseMove(sender, priceX, priceY);
          }
          catch
          {
            // Any failure inside the loop ends the thread without logging.
            break;
          }
        } // thread closing

      }
      catch (Exception ex)
      {
        Logger.Overspread.Error(ex);
      }
    }



    /// <summary>
    /// Draws from the pair field. The sender argument is only passed along when the call re-enters
    /// on the GUI thread.
    /// </summary>
    public override void Redraw(CointegrationPair sender)
    {

      bool eAss;

      try
      {
        if (CLOSING.Value) return;

        if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
        {
          // Invoke blocks until the GUI thread has run the call, and the re-entered call checks
          // CLOSING and the thread again.
          this.Invoke(new MethodInvoker(delegate
          {
            Redraw(sender);
          }));
          return;
        }

        // With no results, nothing is drawn, and each control keeps what it showed before.
        if (pair.Results != null)
        {
          // eAss is worked out once from AssetA and passed to all six controls, so they all treat
          // the dates the same way.
          eAss = ctlSpreadViewControl.HasSupportedPeriodicity(pair.AssetA);
          chartHost.LoadPairSeries(pair, false, eAss);

          configTable.PlotPairSeries(pair, pair.Results.zscore, pair.Results.dates, pair.parameters.paramNumBars, eAss);

          forecastChart.AddSeriesPoints(pair.Results.spreadLRForecast, pair.Results.spreadLRIntercept,
            pair.Results.spreadLRRSquared, pair.Results.dates, pair.Results.spreadLRRSquaredCritical,
            pair.parameters.paramNumBars, eAss);

          sineWaveChart.PlotData(pair.Results.sineWave, pair.Results.leadSineWave,
            pair.Results.dates, pair.parameters.paramNumBars, eAss);

          macdChart.AddSeriesPoints(pair.Results.macd, pair.Results.macdSignal, pair.Results.macdHistogram,
            pair.Results.dates, pair.parameters.paramNumBars, eAss);

          rsiChart.PlotSeries(pair.Results.rsi, pair.Results.dates, 30, 70, pair.parameters.paramNumBars, eAss);
        }

      }
      catch (Exception ex)
      {
        Logger.Overspread.Error(ex);
      }
    }



    /// <summary>
    /// Restores the saved layout when the layout loads, and logs a failure instead of throwing it.
    /// </summary>
    private void OnLoadLayout(object sender, EventArgs e)
    {
      try
      {
        RestoreLayout();
      }
       catch (Exception ex)
      {
        Logger.Overspread.Error(ex);
      }
    }

    /// <summary>
    /// Stores the position under the lock and sets the signal only after the lock is released. For
    /// example, three moves that come before the worker wakes leave only the third in the fields,
    /// and the worker passes it on once.
    /// </summary>
    private void SyncPosition(object sender, double chart_X, double chart_Y)
    {

      try
      {
        bool lockTaken = false;
        ctlSpreadViewTechnical sender_ = this;
        try
        {
          Monitor.Enter(sender_, ref lockTaken);
          stateContainer = sender;
          spreadLevel = chart_X;
          cacheEntry.SplitRatio = chart_Y;
        }
        finally
        {
          if (lockTaken)
            Monitor.Exit(sender_);
        }

        // Without a signal the position is still stored, but no worker is woken.
        if (cacheEntry.CompletionSignal != null)
        {
          cacheEntry.CompletionSignal.Set();
        }
      }
      catch (Exception ex)
      {
        Logger.Overspread.Error(ex);
      }
    }

    /// <summary>
    /// On the GUI thread, moves the cursor to chart_X on every control except the sender. A null
    /// sender matches none of them, so all six move.
    /// </summary>
    private void OnChartMouseMove(object sender, double chart_X, double chart_Y)
    {

      try
      {
        // Checking CLOSING here keeps cursor moves from being queued during shutdown. The call
        // queued below checks it again when it runs.
        if (CLOSING.Value) return;

        if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
        {
          // BeginInvoke queues the cursor move to the GUI thread without blocking, so the worker
          // goes straight back to waiting for the next position.
          this.BeginInvoke(new ctlSpreadViewComplete.TGenericChartOnMouseMove(OnChartMouseMove), sender, chart_X, chart_Y);
          return;
        }

        if (sender != chartHost)
          chartHost.SetCursorX(chart_X);

        if (sender != configTable)
          configTable.MoveCursorX(chart_X);

        if (sender != forecastChart)
          forecastChart.SetCursorX(chart_X);

        if (sender != sineWaveChart)
          sineWaveChart.SetCursorPosition(chart_X);

        if (sender != rsiChart)
          rsiChart.MoveCursorX(chart_X);

        if (sender != macdChart)
          macdChart.SetCursorX(chart_X);
      }
      catch (Exception ex)
      {
        Logger.Overspread.Error(ex);
      }
    }
  }
}
