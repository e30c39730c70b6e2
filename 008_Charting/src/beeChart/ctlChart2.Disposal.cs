/*
 * Tears the chart control down and runs its three periodic timer callbacks. DisposeEx sets Closing
 * first. It then disposes the timers, detaches handlers from the source chart, waits for the
 * worker thread and shuts services down. Last, it detaches and disposes the hosted view and
 * empties the collections. Dispose(bool) calls it during managed disposal, before releasing
 * StockChartX1 and components. Each timer callback returns early when either of two control checks
 * returns true or Closing is set, pauses its own timer with Change(-1, -1), and hands its real
 * work to the UI thread with BeginInvoke.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

using DataFeed;

using Charting;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        public void DisposeEx()
        {
            // Set before anything is released, so a timer callback that fires during teardown sees
            // Closing and returns instead of touching the objects freed below.
            Closing.Value = true;

            // Each timer is disposed and its field set to null, and the callbacks check for null
            // before calling Change, so a late tick does not call Change on a disposed timer.
            if (backtest.RefreshTimer != null)
            {
                backtest.RefreshTimer.Dispose();
                backtest.RefreshTimer = null;
            }

            if (refreshTimer != null)
            {
                refreshTimer.Dispose();
                refreshTimer = null;
            }

            if (backtest.PollTimer != null)
            {
                backtest.PollTimer.Dispose();
                backtest.PollTimer = null;
            }

            if (backtest.UpdateTimer != null)
            {
                backtest.UpdateTimer.Dispose();
                backtest.UpdateTimer = null;
            }

            if (backtest.TimeoutTimer != null)
            {
                backtest.TimeoutTimer.Dispose();
                backtest.TimeoutTimer = null;
            }

            if (backtest.SourceChart != null)
            {
                // The handlers are removed before the source is released, so it no longer calls
                // LoadSerieChart, ProcessTick, HandleOrderUpdate or HandleSymbolSelection on this
                // control.
                if (backtest.SourceChart.HistoricalEvents != null) backtest.SourceChart.HistoricalEvents.OnDataAvailable -= LoadSerieChart;
                if (backtest.SourceChart.HistoricalEvents != null) backtest.SourceChart.HistoricalEvents.OnNewQuote -= ProcessTick;
                if (backtest.SourceChart != null) backtest.SourceChart.OnOrderStatusNotification -= HandleOrderUpdate;
                if (backtest.SourceChart != null) backtest.SourceChart.OnPortfolioChanged -= HandleSymbolSelection;

                ChartSettingsPanel.DisposeSource(backtest.SourceChart, 'õ', 252);
                backtest.SourceChart = null;
            }

            if (workerThread != null)
            {
                // Join throws on a thread that was never started, so only a started thread is
                // waited on. If it does not exit within 10 seconds, it is aborted.
                if (workerThread.ThreadState != ThreadState.Unstarted)
                {
                    if (!workerThread.Join(TimeSpan.FromSeconds(10.0)))
                    {
                        workerThread.Abort();
                    }
                }

                workerThread = null;
            }

            ShutdownServices();

            if (chartHost != null)
            {
                beeOptimizationDialogManager.SetChartSource<beeBook.ctlBook2, IChartSource>(chartHost.BookView, null, 866, 883);

                // Each panel lets go of this chart (SetChart, each panel's one chart setter).
                chartHost.StatusPanel.SetChart(null);
                chartHost.ChartPanel.SetChart(null);
                chartHost.OptionsPanel.SetChart(null);
                chartHost.ContentPanel.SetChart(null);

                // The host is taken out of chartPanel's Controls before it is disposed, so the
                // panel no longer holds a disposed child.
                chartPanel.Controls.Remove(chartHost);

                chartHost.Dispose();
                chartHost = null;
            }

            if (backtest.ResetSignal != null)
            {
                backtest.ResetSignal.Dispose();
                backtest.ResetSignal = null;
            }

            if (pendingOrders != null)
            {
                // The entries are copied and the dictionary is cleared first. Each view is then
                // disposed once from the copy, while pendingOrders itself is already empty.
                var tmp = new ConcurrentDictionary<Guid, OrderQuantityView>(pendingOrders);
                pendingOrders.Clear();
                foreach(var pair in tmp)
                    pair.Value.Dispose();
            }

            template = null;
            if (indicators != null)
            {
                indicators.Clear();
                indicators = null;
            }
            if (backtest.Indicators != null)
            {
                backtest.Indicators.Clear();
                backtest.Indicators = null;
            }

            backtest.Series = null;
            if (backtest.Orders != null)
            {
                backtest.Orders.Clear();
                backtest.Orders = null;
            }

            if (backtest.TickQueue != null)
            {
                // Drains any ticks still queued before the queue reference is dropped.
                while (backtest.TickQueue.TryDequeue(out var t)) {}
                backtest.TickQueue = null;
            }

            chartGroup = null;
            if (horizontalLines != null)
            {
                horizontalLines.Clear();
                horizontalLines = null;
            }
            trailingStop = null;
            if (ManualChartOrders != null)
            {
                ManualChartOrders.Clear();
                ManualChartOrders = null;
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // On managed disposal, the control leaves instances and runs DisposeEx before
                // StockChartX1 is released. The field is set to null before its Dispose call, and
                // any exception from that call is ignored.
                instances.Remove(this);
                DisposeEx();
                try
                {
                    var item = this.StockChartX1;
                    StockChartX1 = null;
                    item.Dispose();
                }
                catch{}

                if (components != null) 
                    components.Dispose();
            
                components = null;
            }

            base.Dispose(disposing);
        }
        
        public override string ToString()
        {
            return Title;
        }
        
        /// <summary>
        /// Pauses refreshTimer while this tick runs. It queues ProcessQueuedUpdates on the UI
        /// thread only when TestAndSetFlag on backtest.IsCancelled returns true, then re-arms the
        /// timer at 1000 ms due time and period.
        /// </summary>
        private void RestartUpdateTimer(object c)
        {
            try
            {
                if (beeChart.Resources.Common.GetControlState(this, 'u', 61))
                    return;

                if (beeChart.Resources.ctlSidebarBacktest.IsControlDisposed(this, 685, 687))
                    return;

                if (Closing.Value)
                    return;

                if (refreshTimer != null)
                    refreshTimer.Change(-1, -1);

                if (ChartPropertyApplier.TestAndSetFlag(backtest.IsCancelled, false, true, 'L', 7))
                    base.BeginInvoke(new MethodInvoker(ProcessQueuedUpdates));

                if (refreshTimer != null)
                    refreshTimer.Change(1000, 1000);
            }
            catch {}
        }

        /// <summary>
        /// Follows the same pattern with backtest.PollTimer at 100 ms. ProcessClosing is queued
        /// only when TestAndSetFlag on closingFlag returns true, and the timer is re-armed only
        /// while Closing is still false.
        /// </summary>
        private void StartSnapshotTimer(object c)
        {
            try
            {
                if (beeChart.Resources.Common.GetControlState(this, 'ʲ', 762))
                    return;

                if (beeChart.Resources.ctlSidebarBacktest.IsControlDisposed(this, 910, 908))
                    return;

                if (Closing.Value)
                    return;
                    
                if (backtest.PollTimer != null)
                    backtest.PollTimer.Change(-1, -1);

                if (ChartPropertyApplier.TestAndSetFlag(closingFlag, false, true, 'ω', 898))
                    base.BeginInvoke(new MethodInvoker(ProcessClosing));
                
                if (backtest.PollTimer != null && !Closing.Value)
                    backtest.PollTimer.Change(100, 100);
            }
            catch{}
        }

        /// <summary>
        /// Unlike the other two callbacks, this one never re-arms backtest.UpdateTimer. It queues
        /// UpdateDrawingState every time the checks pass, and it logs exceptions instead of
        /// ignoring them.
        /// </summary>
        private void StopPositionTimer(object c)
        {
            try
            {
                if (beeChart.Resources.Common.GetControlState(this, 'ȕ', 605))
                    return;

                if (beeChart.Resources.ctlSidebarBacktest.IsControlDisposed(this, 475, 473))
                    return;

                if (Closing.Value)
                    return;

                if (backtest.UpdateTimer != null)
                    backtest.UpdateTimer.Change(-1, -1);

                this.BeginInvoke(new MethodInvoker(UpdateDrawingState));
            }
            catch (Exception e)
            {
                zalneBex.Logger.Main.Error(e);
            }
        }
    }
}
