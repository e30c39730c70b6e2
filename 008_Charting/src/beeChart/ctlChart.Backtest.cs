/*
 * Prepares the chart control in one pass. It places a tab host inside the chart panel, resets the
 * flags, counters and backtest fields, and creates the thread-safe collections for indicators,
 * orders and incoming ticks. It then subscribes handlers to the book view, the status panel and
 * the chart component's events. The worker thread is built but not started, and the refresh timer
 * is created disabled. The chart event wiring comes last, inside a try block, so a failure there
 * is logged and reported to the user instead of escaping the method.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using fenviLin.TradingObjects;
using Charting;

namespace beeChart
{
    partial class ctlChart2 : UserControl
    {
        /// <summary>
        /// Virtual, so a derived control can replace or extend this setup.
        /// </summary>
        protected virtual void InitVariables()
        {
            // The host must exist before the later lines that reach chartHost.BookView and
            // chartHost.StatusPanel.
            chartHost = new MainTabsControl();
            chartHost.Dock = DockStyle.Fill;
            chartPanel.Controls.Add(chartHost);

            isUpdating2 = false;
            ctlStrategySettingsBrokerCosts.SetBoolValue(Closing, false, 'Ǆ', 440);

            lineColor = ChartSettingsPanel.PickChartColor(587, 620);
            backtest.ChartColor = Color.FromArgb(255, 153, 0);

            template = null;
            indicators = new ConcurrentDictionary<Guid, TChartIndicator>();
            backtest.Series = new BarSerie();

            // Starts non-signaled; each Set releases one waiting thread, then the event resets
            // itself.
            backtest.ResetSignal = new AutoResetEvent(false);
            // Only constructed here; ResetChartState runs once Start is called on this thread.
            workerThread = new Thread(ResetChartState);

            backtest.IsRunning = false;
            RealTimeUpdates = true;

            TweetTrades = false;
            isLoaded = false;
            backtest.Balance = 0d;

            backtest.Progress = 0;
            GlobalJDate = 0d;
            GlobalValue = 0d;

            GlobalPanel = -1;
            RightSpace = 70;
            chartTitle = string.Empty;
            pendingCount = 0;

            // Concurrent dictionaries keyed by Guid can be read and changed from the timer
            // callback and other threads without extra locking.
            pendingOrders = new ConcurrentDictionary<Guid, OrderQuantityView>();
            backtest.Orders = new ConcurrentDictionary<Guid, Order>();

            lastPrice2 = 0d;
            backtest.StartValue = 0d;

            backtest.SourceChart = null;
            backtest.TargetChart = null;

            // Ticks come out of this queue in the order they were enqueued.
            backtest.TickQueue = new ConcurrentQueue<Tick>();
            // DateTime.MinValue makes any real timestamp compare as later.
            lastUpdate2 = DateTime.MinValue;

            isLoaded2 = false;
            pendingCount2 = 0;
            zoomLevel = -1;
            barCount = Thread.CurrentThread.ManagedThreadId;

            lastMouseLocation.X = 0;
            lastMouseLocation.Y = 0;

            OrderSignalHandler.AttachSettingsHandler(chartHost.BookView, new Action<object>(RefreshPositions), 539, 594);
            chartHost.BookView.OnOpenOrderManager += new EventHandler<EventArgs>(OnOptimizationEstimateChanged);

            // Only fills in a path when none is set, so a value assigned before this call is kept.
            if (string.IsNullOrEmpty(defaultSymbol))
            {
                defaultSymbol = Path.Combine(DataEditorControl.GetAppDataFolder('ρ', 937), ControllerSelectionForm.LookupString('B', 6, 1681118188));
            }

            mnuBuyHere2.Tag = false;
            mnuSellHere2.Tag = false;
            backtest.PrintMenuItem.Tag = true;
            contextMenuItem.Tag = true;

            // chartHost was just created above, so the check that matters here is StatusPanel
            // being null.
            if (chartHost != null && chartHost.StatusPanel != null)
            {
                chartHost.StatusPanel.StatusChanged += new EventHandler<string>(RaiseStatusChanged);
            }

            // Timeout.Infinite for both the due time and the period creates the timer disabled.
            // ProcessPendingActions runs on a thread-pool thread only after Change schedules it.
            backtest.RefreshTimer = new System.Threading.Timer(ProcessPendingActions, null, Timeout.Infinite, Timeout.Infinite);

            ChartExtensions.ApplyMetroStyle(rsScroll, 'è', 233);
            // If a subscription throws, the remaining ones are skipped, but handlers already
            // attached stay attached.
            try
            {
                ChartSettingsPanel2.ConfigureChartText(StockChartX1, Resources.frmEditData.DecodeString(typeof(PendingAction), 1554629986, 5), 'ś', 276);
                StockChartX1.DeleteSeries += OnDeleteSeries;
                StockChartX1.MouseMoveEvent += OnMouseMove;
                StockChartX1.PaintEvent += StockChartX1_PaintEvent;
                Resources.frmSelectChart.AttachChartHandler(StockChartX1, new EventHandler(OnChartScroll), 450, 453);
                StockChartX1.ItemRightClick += OnItemRightClick;
                Resources.beeOptimizationDialogManager.AttachChartEvent(StockChartX1, new EventHandler(OnChartClosed), 109, 104);
                ControllerSelectionForm.AttachEventHandler(StockChartX1, new EventHandler(OnChartZoom), 9, 13);
                ControllerSelectionForm.AttachEventHandler(StockChartX1, new EventHandler(OnStudyCommandRequested), 828, 825);
                TextWrapper.AttachHandler(StockChartX1, new EventHandler(OnChartShown), '͕', 891);
                Resources.beeOptimizationDialogManager.AttachChartEvent(StockChartX1, new EventHandler(OnSelectionChanged), 135, 129);
                ControllerSelectionForm.AttachEventHandler(StockChartX1, new EventHandler(OnRedrawTimer), 93, 91);
                StockChartX1.OnRButtonUp += OnChartClick;
                StockChartX1.SeriesMoved += OnSeriesMoved;
                StockChartX1.UserDrawingComplete += OnUserDrawingComplete;
                StockChartX1.OrderCancelled += OnOrderCancelled;
                StockChartX1.OrderPriceChanged += OnOrderPriceChanged;
                StockChartX1.OrderQuntityChangeRequested += OnOrderQuantityChangeRequested;
                StockChartX1.OnStrategyItemSelected += OnStrategyItemSelected;
                StockChartX1.OnTradingButtonClicked += OnChartLoaded;
                StockChartX1.OnIndicatorPropertiesClicked += OnIndicatorPropertiesClicked;
                StockChartX1.OnHideInfoPanel += OnRefreshRequested;
                StockChartX1.OnHLineMoved += OnHLineMoved;
                StockChartX1.OnHLineDeleted += OnHLineDeleted;
                StockChartX1.OnTextMessage += OnTextMessage;
            }
            catch (Exception exception)
            {
                // Logs first, so the exception is recorded even though the error dialog shown next
                // carries only localized text.
                Logger.Main.Error(exception);
                beeUI.beeDialogs.ShowTaskError(Resources.ctlChart.LocalizedText21(), Resources.ctlChart.LocalizedText20(), true, null);
            }
        }
    }
}
