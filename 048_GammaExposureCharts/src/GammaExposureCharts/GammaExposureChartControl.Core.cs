/*
 * Shows gamma-exposure charts inside a part control and manages the control's lifetime, its custom
 * window message, and its public events. A background path can set ResetSignal. A 100 ms WinForms
 * timer then polls that signal on the UI thread and redraws the chart once for each time it finds
 * it set, so many updates between ticks collapse into one refresh. InitializeChart must run before
 * the timer or strip lines are used, and Dispose tears them down. Each public event stores its
 * subscribers in a delegate field of the view or in refreshHandler.
 */
#region Using Directives

using galdaLio.Strategies;
using IxroLio.UI;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#endregion Using Directives


namespace GammaExposureCharts
{
    internal sealed partial class GammaExposureChartControl : AbstractPartControl
    {
        /// <summary>
        /// One above the Win32 WM_USER base (0x0400), so it cannot clash with system messages;
        /// WndProc handles it.
        /// </summary>
        private const int WM_PLOTGAMMA = 0x0401;

        #region Strategy.

        /// <summary>
        /// Hidden from the designer and from serialization. Reads go to the base property, but
        /// writes go through ApplyStrategyState instead of the base setter.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get
            {
                return base.Strategy;
            }
            set
            {
                ApplyStrategyState(value);
            }
        }

        #endregion Strategy.

        #region Dispose.

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Change(Infinite, Infinite) stops further callbacks from being scheduled before
                // the timer is disposed.
                if (view.RefreshTimer != null)
                {
                    view.RefreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    view.RefreshTimer.Dispose();
                    view.RefreshTimer = null;
                }

                if (view.UiTimer != null)
                {
                    // The Tick handler is detached before the timer is disposed so that a queued
                    // tick cannot reach a disposed timer.
                    view.UiTimer.Tick -= OnTimerTick;

                    view.UiTimer.Enabled = false;
                    view.UiTimer.Dispose();
                    view.UiTimer = null;
                }

                // The signal is copied to a local and the field is nulled before disposal, so
                // OnTimerTick's null check returns early instead of waiting on a disposed handle.
                var cancel = ResetSignal;
                if(cancel != null)
                {
                    ResetSignal = null;
                    cancel.Dispose();
                }

                components?.Dispose();
                components = null;
            }

            base.Dispose(disposing);
        }
        #endregion Dispose.

        #region Windows messages.

        protected override void WndProc(ref Message m)
        {
            // The message is consumed here and not passed to the base WndProc, so the plot runs on
            // the UI thread that owns the handle.
            if (m.Msg == WM_PLOTGAMMA)
            {
                PlotGammaData(gammaDataByExpiry.Set(null));
                return;
            }

            base.WndProc(ref m);
        }

        #endregion Windows messages.

        #region Menu.

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowMenu
        {
            get { return IsRunning; }
            // Setting false also disables the chart panel and clears the selection, strip lines
            // and labels through UpdateDisplay.
            set
            {
                IsRunning = value;
                view.ChartPanel.Enabled = value;
                if (!value)
                {
                    UpdateDisplay();
                }
            }
        }

        #endregion Menu.

        #region Events.

        /// <summary>
        /// Subscribers are stored in view.StrikesClicked, which must be a field because it is
        /// passed by ref. The loop reads the current delegate, builds the combined one, and swaps
        /// it in only if no other thread changed the field in the meantime; otherwise it retries.
        /// Removing a handler that was never added leaves the list unchanged.
        /// </summary>
        public event EventHandler Refreshed
        {
            add
            {
                EventHandler handler;
                EventHandler comparedTo;

                do
                {
                    handler = view.StrikesClicked;
                    comparedTo = (EventHandler)Delegate.Combine(handler, value);

                } while (handler != Interlocked.CompareExchange(ref view.StrikesClicked, comparedTo, handler));
            }

            remove
            {
                EventHandler handler;
                EventHandler comparedTo;

                do
                {
                    handler = view.StrikesClicked; 
                    comparedTo = (EventHandler)Delegate.Remove(handler, value);

                } while (handler != Interlocked.CompareExchange(ref view.StrikesClicked, comparedTo, handler));
            }
        }

        /// <summary>
        /// Same lock-free pattern, with subscribers stored in view.ExpiriesClicked.
        /// </summary>
        public event EventHandler Updated
        {
            add
            {
                EventHandler handler;
                EventHandler comparedTo;

                do
                {
                    handler = view.ExpiriesClicked;
                    comparedTo = (EventHandler)Delegate.Combine(handler, value);

                } while (handler != Interlocked.CompareExchange(ref view.ExpiriesClicked, comparedTo, handler));
            }

            remove
            {
                EventHandler handler;
                EventHandler comparedTo;

                do
                {
                    handler = view.ExpiriesClicked;
                    comparedTo = (EventHandler)Delegate.Remove(handler, value);

                } while (handler != Interlocked.CompareExchange(ref view.ExpiriesClicked, comparedTo, handler));
            }
        }

        /// <summary>
        /// Same lock-free pattern, with subscribers stored in refreshHandler.
        /// </summary>
        public event EventHandler LoadCompleted
        {
            add
            {
                EventHandler handler;
                EventHandler comparedTo;

                do
                {
                    handler = refreshHandler;
                    comparedTo = (EventHandler)Delegate.Combine(handler, value);

                } while (handler != Interlocked.CompareExchange(ref refreshHandler, comparedTo, handler));
            }

            remove
            {
                EventHandler handler;
                EventHandler comparedTo;

                do
                {
                    handler = refreshHandler;
                    comparedTo = (EventHandler)Delegate.Remove(handler, value);

                } while (handler != Interlocked.CompareExchange(ref refreshHandler, comparedTo, handler));
            }
        }

        /// <summary>
        /// Same lock-free pattern, with subscribers stored in view.HistoryClicked.
        /// </summary>
        public event EventHandler Rendered
        {
            add
            {
                EventHandler handler;
                EventHandler comparedTo;

                do
                {
                    handler = view.HistoryClicked;
                    comparedTo = (EventHandler)Delegate.Combine(handler, value);

                } while (handler != Interlocked.CompareExchange(ref view.HistoryClicked, comparedTo, handler));
            }

            remove
            {
                EventHandler handler;
                EventHandler comparedTo;

                do
                {
                    handler = view.HistoryClicked;
                    comparedTo = (EventHandler)Delegate.Remove(handler, value);

                } while (handler != Interlocked.CompareExchange(ref view.HistoryClicked, comparedTo, handler));
            }
        }

        #endregion Events.

        #region Chart.

        private void InitializeChart()
        {
            // Starts unsignaled, so the first tick draws nothing until a producer sets the signal.
            ResetSignal = new ManualResetEvent(false);
            view.UiTimer = new System.Windows.Forms.Timer();
            view.UiTimer.Interval = 100;
            view.UiTimer.Tick += OnTimerTick;
            view.UiTimer.Enabled = true;

            ExpiryStrip = new StripLine();
            ExpiryStrip.BorderWidth = 1;
            ExpiryStrip.BorderDashStyle = ChartDashStyle.Solid;
            // A negative-infinite offset keeps the line outside any axis range, so it stays hidden
            // until a real offset is assigned.
            ExpiryStrip.IntervalOffset = double.NegativeInfinity;
            chart.ChartAreas[0].AxisX.StripLines.Add(ExpiryStrip);

            view.ZeroLine = new StripLine();
            view.ZeroLine.BorderWidth = 1;
            view.ZeroLine.BorderDashStyle = ChartDashStyle.Solid;
            view.ZeroLine.IntervalOffset = double.NegativeInfinity;
            // The chart must have at least two chart areas. The zero line goes on the second one.
            ChartArea strikeArea = chart.ChartAreas[1];
            strikeArea.AxisX.StripLines.Add(view.ZeroLine);
        }

        private void OnTimerTick(object sender, EventArgs args)
        {
            if (view.UiTimer == null)
            {
                return;
            }

            // The timer stays disabled while the handler runs, so a slow refresh cannot overlap
            // the next tick. The finally block turns it back on, even after an early return.
            view.UiTimer.Enabled = false;

            try
            {
                if (ResetSignal == null)
                {
                    return;
                }

                // The 1 ms wait is effectively a poll and barely blocks the UI thread. If no
                // update has been signaled, the tick does nothing.
                if (!ResetSignal.WaitOne(1))
                {
                    return;
                }

                if (IsDisposed)
                {
                    return;
                }

                // The signal is reset before the refresh, so a producer that sets it again during
                // the redraw triggers another refresh on the next tick.
                ResetSignal.Reset();

                if (IsDisposed)
                {
                    return;
                }

                chart.Refresh();
            }
            finally
            {
                // The timer is not restarted once the control is disposed or Dispose has already
                // removed it.
                if (!IsDisposed && view.UiTimer != null)
                {
                    view.UiTimer.Enabled = true;
                }
            }
        }

        #endregion Chart.

        #region Display.

        private void UpdateDisplay()
        {
            // Off the UI thread, RefreshCharts is invoked synchronously on it, and this method's
            // own reset branch is skipped.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RefreshCharts));
                return;
            }
            else
            {
                // -1 marks that no strike or expiry is selected in either the view or the control.
                view.Index = -1;
                selectedIndex = -1;

                if (ExpiryStrip != null)
                {
                    ExpiryStrip.IntervalOffset = double.NegativeInfinity;
                }

                if (view.ZeroLine != null)
                {
                    view.ZeroLine.IntervalOffset = double.NegativeInfinity;
                }

                StatusLabel.Text = string.Empty;
                titleLabel.Text = string.Empty;
                view.TitleLabel.Text = string.Empty;
                PutLabel.Text = string.Empty;
                view.StatusLabel.Text = string.Empty;
            }
        }

        #endregion Display.
    }
}
