/*
 * Coalesces chart mouse-move events and replays them as cursor syncs across the charts in the
 * view. SaveStateAndWait stores the latest sender and coordinates under a lock on this instance
 * and signals statisticalPanel.ResetEvent. RunStatisticsWorker runs on its own lowest-priority
 * thread: it waits on that event, copies the stored values under the same lock and calls
 * RaiseGenericChartMouseMove. That method moves itself onto the GUI thread and then moves the
 * cursor of each chart except the one that raised the event.
 */
using zalneBex;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using DevComponents.DotNetBar;
using System;
using System.Threading;
using System.Windows.Forms;

namespace lorriTix
{
    public partial class ctlSpreadViewComplete : ctlSpreadViewControl, IDisposable
    {
        private void SaveStateAndWait(object sender, double X, double Y)
        {
            try
            {
                // Sender and both coordinates are written together, so the worker never reads a
                // mix of two events. A newer call overwrites values that have not been read yet,
                // so only the latest position is replayed.
                lock (this)
                {
                    statisticalPanel.State = sender;
                    statisticalPanel.MinValue = X;
                    statisticalPanel.MaxValue = Y;
                }

                // With no event the worker has stopped or never started, so the values are stored
                // but nothing replays them.
                if (statisticalPanel.ResetEvent != null)
                {
                    statisticalPanel.ResetEvent.Set();
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        private void RaiseGenericChartMouseMove(object sender, double X, double Y)
        {
            try
            {
                if (CLOSING.Value)
                {
                    return;
                }

                // Invoke blocks the calling worker until the GUI thread has rerun this method with
                // the same arguments, so cursor updates run one at a time.
                if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
                {
                    Invoke(new TGenericChartOnMouseMove(RaiseGenericChartMouseMove), new object[] { sender, X, Y });
                    return;
                }

                // Skipping the sender leaves the chart that raised the move as it is and updates
                // only the others.
                if (sender != statisticalPanel.historyChart)
                {
                    statisticalPanel.historyChart.SetCursorX(X);
                }

                if (sender != mainChart)
                {
                    mainChart.MoveCursorX(X);
                }

                if (sender != statisticalPanel.spreadChart)
                {
                    statisticalPanel.spreadChart.SetCursorX(X);
                }

                if (sender != sideAxisHelper)
                {
                    sideAxisHelper.SetCursorPosition(X);
                }

                if (sender != statisticalPanel.pairChart)
                {
                    statisticalPanel.pairChart.MoveCursorX(X);
                }

                if (sender != statisticalPanel.priceChart)
                {
                    statisticalPanel.priceChart.SetCursorX(X);
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        private void RunStatisticsWorker()
        {
            try
            {
                Thread.CurrentThread.Name = nameof(RunStatisticsWorker);
                Thread.CurrentThread.Priority = ThreadPriority.Lowest;

                // The loop ends when CLOSING is set, when the event is gone, or when any exception
                // is thrown inside the body.
                while (!CLOSING.Value)
                {
                    try
                    {
                        if (statisticalPanel.ResetEvent == null)
                        {
                            break;
                        }

                        // The 200 ms timeout lets the loop check CLOSING again regularly, even
                        // when no mouse moves arrive.
                        if (!statisticalPanel.ResetEvent.WaitOne(200))
                        {
                            continue;
                        }

                        object c = null;
                        double e = double.NaN;
                        double p = double.NaN;
                        lock (this)
                        {
                            c = statisticalPanel.State;
                            e = statisticalPanel.MinValue;
                            p = statisticalPanel.MaxValue;
                        }

                        RaiseGenericChartMouseMove(c, e, p);
                    }
                    catch
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
    }
}
