/*
 * Builds chart controls and runs shared timed passes over them. Each constructor fills a fresh
 * worker-state object, sets up the chart surface and then adds the chart to the static instances
 * collection. InitializeCharts starts two shared UI timers. Every 1000 ms one calls
 * OnStatusTimerTick on each qualifying chart, and every 100 ms the other calls RefreshStockChart
 * on each qualifying chart. ShutdownCharts stops both timers. Static Raise helpers fire the shared
 * events, and two custom event accessors change subscriptions without locks.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using miraFen.Resources;
using DataFeed;
using App.Charting;
using calneVo;
using StockChartDX;
using unvell.D2DLib;
using zalneBex;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        internal void RaiseChartChanged2()
        {
            // The handler is read once into a local, so the null check and the call use the same
            // delegate even if RefreshHandler is reassigned in between.
            var refreshHandler = objectProperties.RefreshHandler;

            if (refreshHandler != null)
            {
                refreshHandler(this, EventArgs.Empty);
            }
        }

        internal void RaiseRefreshRequested()
        {
            selectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal static void RaiseChartsRefreshed(object sender)
        {
            // The caller supplies the sender because there is no instance here; with no subscriber
            // the call does nothing.
            ChartClosed?.Invoke(sender, EventArgs.Empty);
        }

        internal static void RaiseErrorRaised(object sender, string message)
        {
            ErrorRaised?.Invoke(sender, message);
        }

        internal static void RaiseInfoRaised(object sender, string message)
        {
            MessageHandler?.Invoke(sender, message);
        }

        /// <summary>
        /// Subscriptions change without a lock. Each loop reads ReloadIndicatorRequested, builds
        /// the combined delegate and stores it only if the field still holds the value it read. If
        /// another thread changed the field meanwhile, CompareExchange returns the newer value and
        /// the loop retries with it.
        /// </summary>
        public static event OnReloadIndicatorButtonDelegate OnReloadIndicatorButton
        {
            add
            {
                OnReloadIndicatorButtonDelegate current = ReloadIndicatorRequested;
                OnReloadIndicatorButtonDelegate previous;
                do
                {
                    previous = current;
                    var combined = (OnReloadIndicatorButtonDelegate)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref ReloadIndicatorRequested, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                OnReloadIndicatorButtonDelegate current = ReloadIndicatorRequested;
                OnReloadIndicatorButtonDelegate previous;
                do
                {
                    previous = current;
                    // Delegate.Remove returns the list unchanged when value was never subscribed,
                    // so removing an unknown handler still ends after one exchange.
                    var reduced = (OnReloadIndicatorButtonDelegate)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref ReloadIndicatorRequested, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Uses the same retry pattern as OnReloadIndicatorButton, but on the ChartAdded field;
        /// subscribers receive a ctlChart as the event argument.
        /// </summary>
        public static event EventHandler<ctlChart> OnCreateNewChartDocument
        {
            add
            {
                EventHandler<ctlChart> current = ChartAdded;
                EventHandler<ctlChart> previous;
                do
                {
                    previous = current;
                    var combined = (EventHandler<ctlChart>)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref ChartAdded, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<ctlChart> current = ChartAdded;
                EventHandler<ctlChart> previous;
                do
                {
                    previous = current;
                    var reduced = (EventHandler<ctlChart>)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref ChartAdded, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Windows Forms timers raise Tick on the thread's message loop, so the two handlers never
        /// run at the same time as each other. SaveAllCharts runs every 1000 ms and
        /// RefreshAllCharts every 100 ms.
        /// </summary>
        public static void InitializeCharts()
        {
            initTimer = new Timer();
            initTimer.Interval = 1000;
            initTimer.Enabled = true;
            initTimer.Tick += SaveAllCharts;

            blinkTimer = new Timer();
            blinkTimer.Interval = 100;
            blinkTimer.Enabled = true;
            blinkTimer.Tick += RefreshAllCharts;
        }

        /// <summary>
        /// Disposing stops each timer, and nulling it makes a second call, or a call before
        /// InitializeCharts, do nothing.
        /// </summary>
        public static void ShutdownCharts()
        {
            if (blinkTimer != null)
            {
                blinkTimer.Dispose();
                blinkTimer = null;
            }

            if (initTimer != null)
            {
                initTimer.Dispose();
                initTimer = null;
            }
        }

        static void SaveAllCharts(object sender, EventArgs args)
        {
            // The pass runs only when the TestAndSetFlag call on isShuttingDown returns true. The
            // finally puts the flag back to false even when a chart throws, so a later tick can
            // pass again.
            if (OrderSettings.TestAndSetFlag<ThreadSafeBool>(isShuttingDown, false, true, 800, 803))
            {
                try
                {
                    foreach (Control control in instances)
                    {
                        // Entries that are not a ctlChart are skipped. A chart is handled only
                        // when both IsControlDisposing and IsControlReady return false.
                        if (control as ctlChart != null)
                        {
                            if (!ctlOptimizationEstimate.IsControlDisposing<Control>(control as ctlChart, 'ƃ', 477))
                            {
                                if (!ctlOptimizationEstimate.IsControlReady<Control>(control as ctlChart, '̭', 859))
                                {
                                    ((ctlChart)control).OnStatusTimerTick(control as ctlChart, EventArgs.Empty);
                                }
                            }
                        }
                    }
                    return;
                }
                catch (Exception ex)
                {
                    // One failing chart ends the whole pass: the exception is logged, and the
                    // remaining charts wait for the next tick.
                    Logger.Main.Error(ex);
                    return;
                }

                finally
                {
                    isShuttingDown.Value = false;
                }
            }
        }

        static void RefreshAllCharts(object sender, EventArgs args)
        {
            // This pass is guarded like SaveAllCharts, but by its own isRendering flag, so the 100
            // ms and 1000 ms passes never block each other.
            if (OrderSettings.TestAndSetFlag<ThreadSafeBool>(isRendering, false, true, 573, 574))
            {
                try
                {
                    foreach (Control control in instances)
                    {
                        if (control as ctlChart != null)
                        {
                            if (!ctlOptimizationEstimate.IsControlDisposing<Control>(control as ctlChart, 'O', 17))
                            {
                                if (!ctlOptimizationEstimate.IsControlReady<Control>(control as ctlChart, 'ˢ', 660))
                                {
                                    ((ctlChart)control).RefreshStockChart();
                                }
                            }
                        }
                    }
                    return;
                }
                catch (Exception e)
                {
                    Logger.Main.Error(e);
                    return;
                }

                finally
                {
                    isRendering.Value = false;
                }
            }
        }

        /// <summary>
        /// The worker state is filled before anything that can throw. The control itself is built
        /// inside a try, and any exception there is logged, not rethrown. Because instances.Add
        /// comes last, a chart whose setup failed is never visited by the timer passes.
        /// </summary>
        public ctlChart(ChartSelection Selection, Guid? id = null)
        {
            objectProperties = new frmObjectProperties.ChartWorkerState();
            objectProperties.PendingOrders = new System.Collections.Concurrent.ConcurrentQueue<RealMarketOrder>();
            objectProperties.PendingTemplates = new System.Collections.Concurrent.ConcurrentQueue<Tuple<ChartTemplate, bool, bool>>();
            objectProperties.FlagPair = new ThreadSafeObject<Tuple<bool, bool>>(null);
            objectProperties.ValueTriple = new ThreadSafeObject<Tuple<double, double, double>>(null);
            objectProperties.SharedState = new ThreadSafeObject<ChartStyleOptions>(null);
            objectProperties.PendingNames = new System.Collections.Concurrent.ConcurrentQueue<string>();
            objectProperties.PendingIds = new System.Collections.Concurrent.ConcurrentQueue<Guid>();
            objectProperties.Caption = string.Empty;
            // RetryCount starts at -1 and Counter at 3, and the template holder starts with a new
            // ChartTemplate rather than null.
            objectProperties.RetryCount = -1;
            objectProperties.SessionId = ChartSettingsPanel3.CreateGuid(462, 460);
            objectProperties.Ratio = new ThreadSafeDouble(0d);
            objectProperties.IsBusy = new ThreadSafeBool(false);
            objectProperties.Counter = 3;
            objectProperties.CurrentId = new ThreadSafeObject<Guid>(Guid.Empty);
            objectProperties.ExternalId = Guid.Empty;
            objectProperties.IsCancelled = new ThreadSafeBool(false);
            objectProperties.Labels = new System.Collections.Generic.List<string>();
            objectProperties.LastUpdate = DateTime.MinValue;
            objectProperties.IsVisible = true;
            objectProperties.TemplateHolder = new ThreadSafeObject<ChartTemplate>(new ChartTemplate());
            objectProperties.TemplateId = ChartSettingsPanel3.CreateGuid(1019, 1017);

            try
            {
                InitializeComponent();
                VolumeOverlaySettingsForm2.RefreshControl<Control>(this, 56, 39);

                // A window handle is forced when IsControlReady returns false, because the
                // HandleRef below wraps Handle.
                if (!ctlOptimizationEstimate.IsControlReady<Control>(this, 'ő', 293))
                    CreateHandle();

                ChartHandle = new HandleRef(this, Handle);

                InitVariables();

                if (!DesignMode)
                {
                    // Both System.Threading timers get a due time and period of -1, so neither
                    // fires until Change is called on it. In the designer they are not created at
                    // all.
                    refreshTimer = new System.Threading.Timer(StopTimers, null, -1, -1);
                    objectProperties.RefreshTimer = new System.Threading.Timer(EnqueueChartUpdates, null, -1, -1);
                }

                InitializeChartHandlers();

                ChartPanel.AccessibleName = ChartPanel.Name + frmOptimizeParameter.GetScrollBarWidth('Ƞ', 552);

                ctlSidebarExpert.ApplyChartOptions<StockChartControl>(StockChartX1, true, 'Ζ', 1018);
                CtlPriceStyleCandlesFootprint.ApplyColorScheme<StockChartControl>(StockChartX1, D2DColor.Green, 'ɶ', 527);
                // Green goes to the colour-scheme call, and DownColor is then set to Red directly.
                this.StockChartX1.DownColor = D2DColor.Red;

                // A null id passes through to ApplySelection unchanged. A null Selection gives
                // SetSelectedSymbol null through the ?. operator below.
                ApplySelection(Selection, id);

                chartHost.SetSelectedSymbol(Selection?.SymbolSelection);

                instances.Add(this);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }
    }
}
