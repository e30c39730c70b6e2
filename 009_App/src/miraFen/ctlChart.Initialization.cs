/*
 * Sets up a chart control's view, state and event wiring in one pass. InitVariables docks the
 * panels, creates the series header and forwards its symbol, timeframe, bar count, volume overlay,
 * group and sidebar events to the control's handlers. It then creates the tab host, resets flags,
 * counters, collections and wait handles, and links selection changes to the host's price and
 * order charts. Next it copies the chart's font and price-style parameters into the held
 * ChartTemplate, if there is one, and subscribes to every non-null data feed. Last, it attaches
 * the chart's mouse, drawing, order, panel and settings events inside a block that logs and
 * reports any failure.
 */
using App.Charting;
using fenviLin.TradingObjects;
using zalneBex;
using beeUI;
using DataFeed;
using StockChartDX;
using StockChartDX.Headers;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        /// <summary>
        /// Protected and virtual, so a derived control can replace or extend the setup. The order
        /// matters: the header must exist before its events are wired, and chartHost must exist
        /// before selection handlers reference its charts. Only the final chart wiring is guarded,
        /// so an exception in any earlier step reaches the caller.
        /// </summary>
        protected virtual void InitVariables()
        {
            // The panels' layout stands in the resource set, which is not in the source: the outer panel
            // and the chart's container fill their parents, and the sidebar stands at the right.
            objectProperties.MainPanel.Dock = DockStyle.Fill;
            objectProperties.ChartContainer.Dock = DockStyle.Fill;
            ChartPanel.Dock = DockStyle.Right;
            objectProperties.SeriesHeader = new CtlHisoricalSeriesHeader(null, false)
            {
                Dock = DockStyle.Top
            };
            objectProperties.FooterPanel.Controls.Add(objectProperties.SeriesHeader);

            if (objectProperties.SeriesHeader != null)
            {
                // The volume overlay starts hidden each time the view is set up.
                // The header sets its overlay through SetVolumeOverlay; Hide is another version's name for None.
                objectProperties.SeriesHeader.SetVolumeOverlay(VolumeOverlay.None);

                objectProperties.SeriesHeader.OnChangeSymbol +=
                    HandleSymbolSelection;
                objectProperties.SeriesHeader.OnChangeTimeFrame +=
                    HandlePeriodicityChanged;
                objectProperties.SeriesHeader.OnChangeBarsCount +=
                    HandleBarsCountChanged;
                objectProperties.SeriesHeader.OnChangeVolumeOverlay +=
                    HandleVolumeOverlayChanged;
                miraFen.Resources.beeAnalyzerDialogManager.AddVolumeOverlaySettingsHandler(
                    objectProperties.SeriesHeader, new EventHandler(HandleVolumeOverlaySettings), 'ë', 237);
                objectProperties.SeriesHeader.OnGroupChanged +=
                    HandleGroupSelected;
                ChartSettingsControl2.AddEditChartGroupHandler(
                    objectProperties.SeriesHeader, new EventHandler(HandleEditChartGroup), 'Ź', 340);
                objectProperties.SeriesHeader.OnShowHideOrderBook +=
                    HandleSidebarToggled;
            }

            // Created before the state reset and the handler wiring further down, since both
            // chartHost.priceChart and chartHost.orderChart are dereferenced there.
            chartHost = new MainTabsControl
            {
                Dock = DockStyle.Fill
            };
            ChartPanel.Controls.Add(chartHost);

            isInitialized2 = false;
            LoadingData.Value = false;
            Closing.Value = false;
            objectProperties.Tint = OptimizationProgressPanel.PickColor('8', 100);
            AutoApplyTemplate = null;
            objectProperties.BarSeries = new BarSerie();
            // AutoResetEvent starts unset, so a wait on it blocks until Set is called, and each
            // Set releases one waiter and then clears itself.
            objectProperties.AutoResetSignal = new AutoResetEvent(false);
            // The Thread is only constructed here and does not run RefreshLayout until Start is
            // called on it.
            objectProperties.WorkerThread = new Thread(RefreshLayout);
            // ManualResetEvent starts set, so waits on StopSignal return at once until Reset is
            // called.
            objectProperties.StopSignal = new ManualResetEvent(true);
            UserEditing = false;
            RealTimeUpdates = true;
            TweetTrades = false;
            objectProperties.IsPaused = false;
            objectProperties.Progress = 0;
            barIndex = 0;
            lastSymbol = string.Empty;
            RefreshInterval = 0;
            // New dictionaries and a new queue replace any earlier instances, so entries or ticks
            // from a previous setup are dropped, not carried over.
            objectProperties.Sessions = new ConcurrentDictionary<Guid, OrderChartHost>();
            objectProperties.OrdersById = new ConcurrentDictionary<Guid, Order>();
            objectProperties.Threshold = 0;
            lastPrice = 0;
            ChartSelection = null;
            currentSelection = null;
            tickQueue = new ConcurrentQueue<Tick>();
            isRefreshing = false;
            editIndex = 0;
            TradingRoomChannel = -1;
            // Stores the managed thread id of whichever thread runs this setup.
            pendingCount = Thread.CurrentThread.ManagedThreadId;
            objectProperties.AnchorPoint.X = 0;
            objectProperties.AnchorPoint.Y = 0;

            // Each += adds a subscription and does not replace one, so running this method again
            // on the same instance makes these handlers fire once per run. The same holds for the
            // header, feed and chart subscriptions.
            chartHost.AddChangedHandler(WireTradingEvents);
            OnChartSelectionChanged += chartHost.priceChart.OnSymbolChanged;
            OnChartSelectionChanged += chartHost.orderChart.HandleChartSelectionChanged;

            // Only fills in a name when none is set, so a non-empty defaultChartName set earlier
            // is kept.
            if (string.IsNullOrEmpty(defaultChartName))
                defaultChartName = TpoReferenceLinesForm.CombinePath(BacktestController.GetAppDataFolder('ȋ', 564),
                    miraFen.Resources.chartSignal.DecodeString('\u008F', 0L, 1604655643, 2), 570, 546);

            mnuBuyHere2.Tag = false;
            mnuSellHere2.Tag = false;
            mnuCancelOrder.Tag = true;
            objectProperties.CloseMenuItem.Tag = true;

            ctmDeleteObject2.Opening += HandleMenuOpening;

            // Both parts are checked, so the handler is attached only when the host exposes a
            // chartPanel.
            if (chartHost != null && chartHost.chartPanel != null)
                chartHost.chartPanel.AddTextRequestedHandler(OnTextForwarded);

            // Infinite due time and period create the timer dormant: ReleaseResources is not
            // called until Change gives the timer a finite schedule.
            refreshTimer2 = new System.Threading.Timer(ReleaseResources, null, Timeout.Infinite, Timeout.Infinite);

            // The pattern match skips this block when the holder's value is null or is not a
            // ChartTemplate.
            if (objectProperties.TemplateHolder.Value is ChartTemplate template)
            {
                template.ChartFont = ChartFont.FromFont(miraFen.Resources.frmEditData.CloneFont(StockChartX1.Font, 986, 'Ξ')); // the template holds a ChartFont

                // Makes the template's map match the chart's current settings for each available
                // style. If the chart returns parameters, AddOrUpdate stores them and replaces any
                // older entry. If it returns null, any entry for that style is removed. For
                // example, a style with no parameters and no entry leaves the map unchanged,
                // because TryRemove then returns false.
                foreach (var style in PriceStyleEnumExtensions.GetAvailableStyles())
                {
                    var parameters = miraFen.Resources.frmStrategySettings.GetPriceStyleParameters(StockChartX1, style, 'ś', 'ş');
                    if (parameters != null)
                        template.PriceStyleParametersMap.AddOrUpdate(style, parameters, (key, old) => parameters);
                    else
                        template.PriceStyleParametersMap.TryRemove(style, out PriceStyleParameters removed);
                }
            }

            foreach (var dataFeed in AvailableDataFeeds.DataFeeds)
            {
                // Entries whose feed value is null are skipped, so only feeds that exist receive
                // the order status and portfolio subscriptions.
                if (dataFeed.Value == null) continue;

                dataFeed.Value.OnOrderStatusNotification += ProcessOrder;
                dataFeed.Value.OnPortfolioChanged += RefreshSymbolIfChanged;
            }

            // If any subscription throws, the ones after it are not made. The error is logged and
            // shown in a task dialog, and the method returns normally with the chart only partly
            // wired.
            try
            {
                // Fills the chart's container so the chart resizes with it.
                StockChartX1.Dock = DockStyle.Fill;
                StockChartX1.OnDeleteSeries += OnDeleteSeries;
                StockChartX1.OnMouseOver += OnChartMouseMove;
                AlertSettingsForm.AddChartHandler(StockChartX1, new EventHandler(OnEmptyHandler), 21, 72);
                StockChartX1.OnItemRightClick += ShowObjectContextMenu;
                StockChartX1.OnItemDoubleClick += OnObjectDoubleClick;
                CandlesFootprintEditor.AddIdleTickHandler(StockChartX1, new EventHandler(OnIdleTick), 1019, 'γ');
                ChartSelectionExtensions.AddChartEventHandler(StockChartX1, new EventHandler(OnZoomReset), 'Ň', 337);
                StockChartX1.OnLButtonDown += ApplyLineStudyState;
                StockChartX1.OnLButtonUp += EndUserEditing;
                StockChartX1.OnRButtonDown += OnPropertiesClosed;
                StockChartX1.OnRButtonUp += OnContextMenuOpening;
                StockChartX1.OnSeriesMoved += HandleSeriesMoved;
                StockChartX1.OnUserDrawingComplete += HandleDrawingCompleted;
                StockChartX1.OnOrderCancelled += HandleOrderCancelled;
                StockChartX1.OnOrderPriceChanged += _onOrderPriceChanged;
                StockChartX1.OnOrderQuantityChangeRequested += HandleOrderQuantityChange;
                miraFen.Resources.frmSelectChartGroup.AddChartIdleHandler(StockChartX1, new EventHandler(OnChartIdle), 324, 312);
                StockChartX1.OnIndicatorPropertiesClicked += OnIndicatorPropertiesClicked;
                ChartSelectionExtensions.AddChartEventHandler(StockChartX1, new EventHandler(RaiseLineStudyChanged), 'ȉ', 542);
                StockChartX1.OnHLineMoved += HandleHLineMoved;
                StockChartX1.OnHLineDeleted += HandleHLineDeleted;
                StockChartX1.OnTextMessage += HandleTextMessage;
                StockChartX1.OnException += HandleException;
                miraFen.Resources.frmSelectChart.AddDirtyHandler(StockChartX1, new EventHandler(MarkDirty), 'ş', 340);
                StockChartX1.OnEndPanelResize += HandleEndPanelResize;
                StockChartX1.OnPanelAdded += AddPanelToTemplate;
                StockChartX1.OnPanelRemoved += RemovePanelFromTemplate;
                StockChartX1.OnDrawingDeleting += DeleteDrawingFromTemplate;
                StockChartX1.OnChangeChartStyle += OnChangeChartStyle;
                StockChartX1.OnChangeChartStyleParameters += OnChangeChartStyleParameters;
                StockChartX1.OnChangeBarsCount += OnChangeBarsCount;
                StockChartX1.OnChangeTimeframe += OnChangeTimeframe;
                StockChartX1.OnChangeSymbol += OnRibbonChangeSymbol;
                StockChartX1.OnChangeChartGroup += OnRibbonGroupToggle;
                StockChartX1.OnChangeChartSelection += OnChangeChartSelection;
                StockChartX1.OnChangeVolumeOverlaySettings += OnRibbonChangeVolumeOverlay;
                StockChartX1.OnChangeTooltip += OnChangeTooltip;
                StockChartX1.OnRequestAddIndicator += OnRequestAddIndicator2;
                StockChartX1.OnOpenColoredAreasSettings += OnOpenColoredAreasSettings;
                StockChartX1.OnEditIndicatorScript += OnEditIndicatorScript;
                StockChartX1.OnPanelsIndexesChanged += OnPanelsIndexesChanged;
                StockChartX1.OnOpenChartSettings += OnOpenChartSettingsClick;
                StockChartX1.OnFlatOpenPosition += OnFlatOpenPosition;
                StockChartX1.OnOpenOpenPositionSettings += OnShowPositionSettings;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                // The final true and null arguments are passed as they stand. The dialog's texts
                // come from the control's localized resources.
                beeDialogs.ShowTaskError(miraFen.Resources.ctlChart.LocalizedText026(),
                    miraFen.Resources.ctlChart.LocalizedText025(), true, null);
            }
        }
    }
}
