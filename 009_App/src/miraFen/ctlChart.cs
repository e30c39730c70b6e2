/*
 * A WinForms chart control that keeps its per-chart settings in the template held by
 * objectProperties.TemplateHolder. Its properties read and write that template and push changes to
 * the StockChartX1 control. When no template is loaded, getters return fixed defaults and setters
 * skip the template but still update the control. Work that arrives from other threads is held in
 * concurrent queues and thread-safe wrappers. Static event handlers, timers, flags and the
 * instances list are shared by every chart. Setting OrdersSymbolSelection moves the feed
 * subscription from the old orders symbol to the new one and refreshes the book view in between.
 */
using System;
using miraFen.Resources;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using App.Charting;
using fenviLin;
using calneVo;
using renlaVel;
using zalneBex;
using beeOptimizer;
using beeSettings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using static MetaStockDataFeed.MetastockImporter_;
using TradingRoom;
using Color = System.Drawing.Color;
using Size = System.Drawing.Size;
using Message = System.Windows.Forms.Message;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using ThreadSafeBool = calneVo.ThreadSafeBool;
using Timer = System.Threading.Timer;

#pragma warning disable 1591
namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        private string chartTitle;
        // The fields' initial values (the constructor's field initializers) are not in the source: each holds an empty container.
        private readonly ConcurrentQueue<Tuple<Guid, DataFeed.BarSerie>> barSeriesQueue = new ConcurrentQueue<Tuple<Guid, DataFeed.BarSerie>>();
        /// <summary>
        /// Each entry holds a template, an integer and a flag, so applying a template can wait
        /// until the control is ready to process it.
        /// </summary>
        private readonly ConcurrentQueue<Tuple<ChartTemplate, int, bool>> templateQueue = new ConcurrentQueue<Tuple<ChartTemplate, int, bool>>();
        private readonly ConcurrentQueue<Tuple<DataFeed.IDataFeed, DataFeed.RealMarketOrder>> feedOrderQueue = new ConcurrentQueue<Tuple<DataFeed.IDataFeed, DataFeed.RealMarketOrder>>();
        /// <summary>
        /// Holds three prices as one tuple, so a reader on any thread sees all three together. It
        /// stays null until bounds are first stored.
        /// </summary>
        private readonly ThreadSafeObject<Tuple<double, double, double>> PriceBounds = new ThreadSafeObject<Tuple<double, double, double>>(null);
        private static readonly bool debugMode;
        private bool isInitialized2;
        /// <summary>
        /// Keyed by Guid and concurrent, so indicators can be added or looked up from feed threads
        /// while the UI thread reads them.
        /// </summary>
        private ConcurrentDictionary<Guid, TChartIndicator> indicatorsById = new ConcurrentDictionary<Guid, TChartIndicator>();
        private int barIndex;
        private int RefreshInterval;
        private DataFeed.ChartSelection currentSelection;
        private readonly ThreadSafeObject<DataFeed.OpenPosition> openPosition = new ThreadSafeObject<DataFeed.OpenPosition>(null);
        private ConcurrentQueue<DataFeed.Tick> tickQueue;
        private bool isRefreshing;
        private int editIndex;
        private string ActiveChartTitle;
        private int pendingCount;
        private readonly ChartTrailingStop trailingStop = new ChartTrailingStop();
        private ObjectSettings activeDrawingObject;
        private bool isBusy;
        private readonly ConcurrentQueue<PendingAction2> pendingActions = new ConcurrentQueue<PendingAction2>();
        private long lastUpdateTicks;
        private int retryCount;
        private Timer refreshTimer;
        private Timer refreshTimer2;
        /// <summary>
        /// Each periodicity pair maps to a list of PanelData. The list inside is an ordinary List,
        /// so the dictionary does not guard changes to it.
        /// </summary>
        private readonly ConcurrentDictionary<DataFeed.PeriodicityPair, List<PanelData>> panelsByPeriodicity = new ConcurrentDictionary<DataFeed.PeriodicityPair, List<PanelData>>();
        /// <summary>
        /// Public thread-safe flags that other threads can test while data is loading or the
        /// control is closing.
        /// </summary>
        public readonly ThreadSafeBool LoadingData = new ThreadSafeBool(false);
        public readonly ThreadSafeBool Closing = new ThreadSafeBool(false);
        public bool RealTimeUpdates;
        public bool TweetTrades;
        private int retryCount2;
        private static beeAnalyzerDialogManager dialogManager2;
        private static beeOptimizationDialogManager dialogManager;
        private bool isInitialized;
        private string statusText;
        private EventHandler ChartRefreshed;
        private EventHandler ChartDisposing;
        private EventHandler<int> addIndicatorHandler;
        /// <summary>
        /// These static handlers are shared by every chart instance, so a subscriber receives
        /// events from all charts.
        /// </summary>
        private static EventHandler<string> messageRaised;
        private static EventHandler ChartClosed;
        private static EventHandler<string> ErrorRaised;
        private static OnGetCrosshairStatusDelegate crosshairStatusHandler;
        private static EventHandler<bool> ActiveChangedHandler;
        private static OnGetTwitterStatusDelegate TwitterStatusProvider;
        private static EventHandler<string> MessageHandler;
        private static OnGetSpeechStatusDelegate GetSpeechStatus;
        private static EventHandler<bool> SpeechToggled;
        private static EventHandler IndicatorReloaded;
        private static EventHandler ChartDeleted;
        private static EventHandler OrderPlaced;
        private static EventHandler ExportRequested;
        private static EventHandler ResetRequested;
        private static OnReloadIndicatorButtonDelegate ReloadIndicatorRequested;
        private static EventHandler<ctlChart> ChartAdded;
        /// <summary>
        /// A static list shared across every chart control; it is not synchronized.
        /// </summary>
        public static List<ctlChart> instances;
        private static System.Windows.Forms.Timer initTimer;
        private static System.Windows.Forms.Timer blinkTimer;
        /// <summary>
        /// Static flags, so one value covers shutdown and rendering for all charts at once.
        /// </summary>
        private static readonly ThreadSafeBool isShuttingDown;
        private static readonly ThreadSafeBool isRendering;
        protected ImageList imageList1;
        protected ContextMenuStrip ctmDeleteObject2;
        protected ToolStripMenuItem mnuFormatObject2;
        protected ToolStripMenuItem mnuDeleteObject2;
        protected ContextMenuStrip ctmFormatChart2;
        protected ToolStripMenuItem mnuFormatChart2;
        protected ContextMenuStrip ctmLines2;
        protected ToolStripMenuItem mnuBuyHere2;
        protected ToolStripMenuItem mnuSellHere2;
        protected ToolStripSeparator toolStripMenuItem1;
        protected ToolStripMenuItem mnuBuyAtMarket2;
        protected ToolStripMenuItem mnuSellAtMarket2;
        protected ToolStripSeparator toolStripMenuItem2;
        protected ToolStripMenuItem mnuClearOrders2;
        protected ToolStripSeparator toolStripMenuItem3;
        protected ToolStripMenuItem mnuHorizontalLine2;
        protected ToolStripMenuItem mnuVerticalLine2;
        protected ToolStripSeparator toolStripMenuItem4;
        protected ToolStripMenuItem mnuEmailChart2;
        protected ContextMenuStrip ctmDeleteSeries2;
        protected ToolStripMenuItem mnuEditSeries2;
        protected ToolStripMenuItem mnuDeleteSeries2;
        protected Label lblLoadStatus;
        protected ToolStripMenuItem mnuOpenIndicatorScript;
        protected ToolStripSeparator toolStripMenuItem5;
        public ToolStripMenuItem mnuOpenSidebar;
        protected FolderBrowserDialog folderChooser;
        protected ToolStripMenuItem mnuPercentLine;
        protected Label lblDiagnostics;
        protected ToolStripMenuItem mnuWarningTick;
        protected ToolStripMenuItem mnuReloadChart;
        private ToolStripSeparator separatorAfterFormat;
        private ToolStripMenuItem mnuAutoScale;
        private ToolStripSeparator separatorBeforeLines;
        private ToolStripMenuItem mnuZoomIn;
        private ToolStripMenuItem mnuZoomOut;
        private ToolStripMenuItem mnuCancelOrder;
        private PanelEx loadingPanel;
        internal PanelEx ChartPanel;
        private beeTableLayoutPanel layoutPanel;
        private static readonly string SettingsFileName;

        internal Guid GetChartId()
        {
            // Returns the Value of objectProperties.CurrentId, so the id always comes from the
            // object properties.
            return objectProperties.CurrentId.Value;
        }

        public bool FixedSettings
        {
            // Maps onto objectProperties.IsDirty. Only this class can change it, through the
            // private setter.
            get { return objectProperties.IsDirty; }
            private set { objectProperties.IsDirty = value; }
        }

        public bool UserEditing
        {
            // Reads and writes objectProperties.IsLoaded directly; nothing else is updated.
            get { return objectProperties.IsLoaded; }
            set { objectProperties.IsLoaded = value; }
        }

        public ChartTemplate AutoApplyTemplate
        {
            get { return objectProperties.Template; }
            set { objectProperties.Template = value; }
        }

        public bool FollowMe
        {
            get { return false; }
            set { }
        }

        public bool SimpleBook
        {
            get
            {
                // True only when the host is visible and its first tab is the selected one. Any
                // other tab, or a hidden host, gives false.
                return chartHost.Visible && chartHost.tabControl.SelectedTab == chartHost.firstTab;
            }
        }

        /// <summary>
        /// True once objectProperties.Sessions holds at least one entry.
        /// </summary>
        public bool HasPendingOrders => objectProperties.Sessions.Count > 0;

        public DataFeed.SymbolSelection SymbolSelection
        {
            // Returns null when there is no template or the template has no selection.
            get => ChartSelection?.SymbolSelection;
            private set
            {
                // With no chart selection the assignment is dropped silently.
                if (ChartSelection != null)
                {
                    ChartSelection.SymbolSelection = value;
                }

            }
        }

        public DataFeed.ChartSelection ChartSelection
        {
            // The selection lives on the current template, so replacing the template also replaces
            // the selection.
            get => objectProperties.TemplateHolder.Value?.Selection;
            set
            {
                if (objectProperties.TemplateHolder.Value != null)
                {
                    objectProperties.TemplateHolder.Value.Selection = value;
                }

            }
        }


        public DataFeed.SymbolSelection OrdersSymbolSelection
        {
            get => objectProperties.TemplateHolder.Value?.OrdersSymbol;
            set
            {
                // The template is read once, so every step of this setter works on the same
                // template.
                var chartTemplate = objectProperties.TemplateHolder.Value;
                var oldSymbol = chartTemplate?.OrdersSymbol;
                // The old symbol is unsubscribed first. Assigning the same symbol again therefore
                // unsubscribes and then resubscribes it, and assigning null only unsubscribes.
                if (oldSymbol != null)
                {
                    var oldDataFeed = AvailableDataFeeds.GetBySymbolSelection(oldSymbol);
                    oldDataFeed?.UnSubscribe(oldSymbol);
                }

                // With no template the new symbol is not stored, but the subscribe step below
                // still runs for it.
                if (chartTemplate != null) chartTemplate.OrdersSymbol = value;
                // The book view is refreshed only when five things hold: the chart panel is
                // visible, a host exists with its first tab selected, isInitialized2 is set, and a
                // chart selection exists. It is passed EffectiveOrdersSymbol and the bar series'
                // last price.
                if (ChartPanel.Visible && chartHost != null && chartHost.tabControl.SelectedTab == chartHost.firstTab && isInitialized2 && ChartSelection != null)
                    chartHost.bookView?.ChangeChartSelection(EffectiveOrdersSymbol, objectProperties.BarSeries.GetLastPrice(), true);
                if (value != null)
                {
                    var dataFeed = AvailableDataFeeds.GetBySymbolSelection(value);
                    if (dataFeed != null)
                    {
                        // Subscribes only when a data feed is found for the new symbol; a symbol
                        // with no matching feed is stored but not subscribed.
                        dataFeed?.Subscribe(value, true, true, null);
                    }
                }
            }
        }

        public Color VolumeColor
        {
            get
            {
                // Color.Empty signals that no template is loaded.
                switch ((objectProperties.TemplateHolder.Value))
                {
                    case null:
                        return Color.Empty;
                    default:
                        // The template stores the colour as an ARGB integer, so the getter
                        // rebuilds it with FromArgb. The returned colour is not a named colour, so
                        // it can compare unequal to the named colour that was assigned.
                        return Color.FromArgb(objectProperties.TemplateHolder.Value.VolumeColor);
                }
            }
            set
            {
                if (objectProperties.TemplateHolder.Value is ChartTemplate chartTemplate)
                {
                    chartTemplate.VolumeColor = value.ToArgb();
                }

            }
        }

        public bool DrawIndicatorsValuesOnAxis
        {
            get
            {
                switch ((objectProperties.TemplateHolder.Value))
                {
                    case ChartTemplate chartTemplate:
                        return chartTemplate.ShowIndicatorsOnAxis;
                    default:
                        // With no template, indicator values are reported as shown on the axis.
                        return true;
                }
            }
            set
            {
                if (objectProperties.TemplateHolder.Value is ChartTemplate chartTemplate)
                {
                    chartTemplate.ShowIndicatorsOnAxis = value;
                }

                // The control flag is set even when no template exists, so the control can differ
                // from what the getter then reports.
                StockChartX1.AlwaysShowLastTick = value;
            }
        }

        public int RightEmptySpace
        {
            get
            {
                switch ((objectProperties.TemplateHolder.Value))
                {
                    case ChartTemplate chartTemplate:
                        return chartTemplate.RightEmptySpace;
                    default:
                        // 70 pixels is the margin reported when no template is loaded.
                        return 70;
                }
            }
            set
            {
                switch ((objectProperties.TemplateHolder.Value))
                {
                    case ChartTemplate chartTemplate:
                        // Negative values are clamped to zero. For example, assigning -5 stores 0
                        // in the template, and 0 is also what the control receives.
                        chartTemplate.RightEmptySpace = Math.Max(value, 0);
                        break;
                }

                // The chart margin is read back from the template rather than taken from the
                // setter's argument, so the clamped value is what reaches the control; with no
                // template the clamped argument is applied directly.
                StockChartX1.RightDrawingSpacePixels = objectProperties.TemplateHolder.Value?.RightEmptySpace ?? Math.Max(value, 0);
            }
        }

        public StockChartDX.PriceStyleEnum CurrentPriceStyle
        {
            get
            {
                switch ((objectProperties.TemplateHolder.Value))
                {
                    case null:
                        // With no template this returns the enum's default value, which may not
                        // match the style the control is drawing.
                        return default;
                    default:
                        return objectProperties.TemplateHolder.Value.PriceStyle;
                }
            }
            set
            {
                switch ((objectProperties.TemplateHolder.Value))
                {
                    case ChartTemplate chartTemplate:
                        chartTemplate.PriceStyle = value;
                        break;
                }

                // Always called, with or without a template, so the control's style follows the
                // assignment either way.
                SetChartPriceStyle(value, null);
            }
        }

        public bool EnableBackgroundText
        {
            get
            {
                switch ((objectProperties.TemplateHolder.Value))
                {
                    case ChartTemplate chartTemplate:
                        return chartTemplate.EnableBackgroundText;
                    default:
                        // Background text is reported as enabled when no template exists.
                        return true;
                }
            }
            set
            {
                switch ((objectProperties.TemplateHolder.Value))
                {
                    case ChartTemplate chartTemplate:
                        chartTemplate.EnableBackgroundText = value;
                        break;
                }

                // The control's text is taken from DisplaySymbol again only after the flag has
                // been stored on the template.
                StockChartX1.Text = DisplaySymbol;
            }
        }

        public bool ShowBackgroundSymbol
        {
            get
            {
                switch ((objectProperties.TemplateHolder.Value))
                {
                    case ChartTemplate chartTemplate:
                        return chartTemplate.ShowBackgroundSymbol;
                    default:
                        // The background symbol is reported as hidden when no template exists.
                        return false;
                }
            }
            set
            {
                switch ((objectProperties.TemplateHolder.Value))
                {
                    case ChartTemplate chartTemplate:
                        chartTemplate.ShowBackgroundSymbol = value;
                        break;
                }

                // As with EnableBackgroundText, the text is taken from DisplaySymbol again after
                // the template is updated. This happens even when no template exists.
                StockChartX1.Text = DisplaySymbol;
            }
        }

    }
}
