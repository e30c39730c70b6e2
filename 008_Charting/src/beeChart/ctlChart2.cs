/*
 * Holds the state and properties of a WinForms chart control that wraps an AxStockChartX named
 * StockChartX1. Most properties either store a value in a private field or pass it through to the
 * shared backtest state object. The properties that read from backtest.SourceChart return an empty
 * string, NaN, null or Last when no source chart is set. Some setters do more than store a value:
 * they push the display symbol to the chart, redraw the open-position line, reload the chart
 * image, or enable and disable controls. Static fields such as instances, GlobalJDate and the
 * static event handlers are shared by every ctlChart2 in the process.
 */
using beeChart.Resources;
using Charting;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
#pragma warning disable 219, 108, 105, 162, 265, 183, 436, 693, 649, 659, 168

namespace beeChart
{
    public partial class ctlChart2 : System.Windows.Forms.UserControl
    {
        private static string defaultSymbol;
        private static bool isInitialized;
        /// <summary>
        /// This list is static, so it is one list shared by all chart controls rather than one list
        /// per control.
        /// </summary>
        public static System.Collections.Generic.List<ctlChart2> instances;
        /// <summary>
        /// These three statics are shared by every chart, so a value written through one chart can
        /// be read from any other.
        /// </summary>
        public static double GlobalJDate;
        public static double GlobalValue;
        public static int GlobalPanel;
        /// <summary>
        /// Several flags below back public properties whose names differ from the field names;
        /// check the property code before reusing a field for its apparent meaning.
        /// </summary>
        private bool isUpdating2;
        private System.Drawing.Color lineColor;
        private ChartTemplate template;
        /// <summary>
        /// The indicators are keyed by Guid; the Indicators property returns a snapshot list of
        /// these values, not the dictionary itself.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<System.Guid, TChartIndicator> indicators;
        private bool isLoaded;
        private string chartTitle;
        private int pendingCount;
        /// <summary>
        /// The pending orders are keyed by Guid, and the same Guid, turned into a string, is the
        /// key of the order's line study on StockChartX1 in SetOrdersToTheRight.
        /// </summary>
        private System.Collections.Concurrent.ConcurrentDictionary<System.Guid, Charting.OrderQuantityView> pendingOrders;
        /// <summary>
        /// syncLock serialises reads and writes of the price style through CurrentPriceStyle.
        /// </summary>
        private readonly object syncLock;
        /// <summary>
        /// priceStyle is read under syncLock; the setter passes the new value to SetChartPriceStyle
        /// while holding the same lock.
        /// </summary>
        private STOCKCHARTXLib.PriceStyle priceStyle;
        /// <summary>
        /// isDirty backs ShowBackgroundSymbol, and DisplaySymbol reads it when building the chart
        /// label.
        /// </summary>
        private bool isDirty;
        private double lastPrice2;
        private System.DateTime lastUpdate2;
        /// <summary>
        /// isLoaded2 backs DrawingLineStudy, and pendingCount2 holds the object count taken when
        /// that property is set to true.
        /// </summary>
        private bool isLoaded2;
        private int pendingCount2;
        /// <summary>
        /// zoomLevel is returned by TradingRoomChannel.
        /// </summary>
        private int zoomLevel;
        private calneVo.ChartGroup chartGroup;
        private int barCount;
        private System.Collections.Concurrent.ConcurrentDictionary<string, ChartHLine> horizontalLines;
        /// <summary>
        /// showGrid backs DisplayOpenPositionLine.
        /// </summary>
        private bool showGrid;
        private bool isLoading2;
        private System.Drawing.Point lastMouseLocation;
        private calneVo.ThreadSafeDouble lastPrice;
        private DataFeed.ChartTrailingStop trailingStop;
        /// <summary>
        /// isUpdating backs OrdersToTheRight and is written only through SetOrdersToTheRight.
        /// </summary>
        private bool isUpdating;
        private int barOffset;
        private System.Threading.Thread workerThread;
        /// <summary>
        /// isLoading backs DrawIndicatorsValuesOnAxis, and isAutoScroll backs ShowTradingAccount;
        /// isAutoScroll is also passed to the helper that builds the second line of DisplaySymbol.
        /// </summary>
        private bool isLoading;
        private bool isAutoScroll;
        private Charting.ChartDefaults chartState;
        private System.Collections.Concurrent.ConcurrentQueue<PendingAction> pendingActions;
        private System.DateTime lastUpdate;
        private readonly System.Collections.Concurrent.ConcurrentQueue<PendingUpdate> pendingUpdates;
        private System.Threading.Timer refreshTimer;
        private readonly calneVo.ThreadSafeBool closingFlag;
        internal Charting.MainTabsControl chartHost;
        public readonly calneVo.ThreadSafeBool Closing;
        public int RightSpace;
        public bool RealTimeUpdates;
        public bool TweetTrades;
        public System.Collections.Generic.List<PrinoTec.EasyScript.Trade> ManualChartOrders;
        public ChartSignalsStyle SignalsStyle;
        private bool fixedSettingsEnabled;
        private static beeAnalyzerDialogManager analyzerDialogs;
        private static beeOptimizationDialogManager optimizationDialog;
        private string symbolName;
        private System.EventHandler loadedHandler;
        private System.EventHandler StateChanged2;
        private System.EventHandler ChartChanged;
        private System.EventHandler createOrderManagerHandler;
        private static System.EventHandler<string> MessageRaised;
        private static System.EventHandler GlobalRefresh;
        private static System.EventHandler<string> statusChanged;
        private static OnGetActiveChartDelegate activeChartGetter;
        private static OnGetCrosshairStatusDelegate crosshairStatusGetter;
        private static System.EventHandler<bool> speechEnabledChanged;
        private static OnGetTwitterStatusDelegate twitterStatusHandler;
        private static System.EventHandler refreshRequested;
        private static System.EventHandler<string> SpeechMessageRaised;
        private static OnGetSpeechStatusDelegate speechStatusHandler;
        private static System.EventHandler<bool> DrawingLineStudyChanged;
        private static System.EventHandler DataLoaded;
        private static System.EventHandler StateChanged;
        private static System.EventHandler helpScriptHandler;
        private static System.EventHandler defaultHandler;
        private static System.EventHandler changedHandler;
        private static OnReloadIndicatorButtonDelegate reloadIndicatorHandler;
        private static System.EventHandler<ctlChart2> createDocumentHandler;
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ImageList imageList1;
        protected Nevron.UI.WinForm.Controls.NHRangeSlider rsScroll;
        protected System.Windows.Forms.ContextMenuStrip ctmDeleteObject2;
        protected System.Windows.Forms.ToolStripMenuItem mnuFormatObject2;
        protected System.Windows.Forms.ToolStripMenuItem mnuDeleteObject2;
        protected System.Windows.Forms.ContextMenuStrip ctmFormatChart2;
        protected System.Windows.Forms.ToolStripMenuItem mnuFormatChart2;
        protected System.Windows.Forms.ContextMenuStrip ctmLines2;
        protected System.Windows.Forms.ToolStripMenuItem mnuBuyHere2;
        protected System.Windows.Forms.ToolStripMenuItem mnuSellHere2;
        protected System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        protected System.Windows.Forms.ToolStripMenuItem mnuBuyAtMarket2;
        protected System.Windows.Forms.ToolStripMenuItem mnuSellAtMarket2;
        protected System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        protected System.Windows.Forms.ToolStripMenuItem mnuClearOrders2;
        protected System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        protected System.Windows.Forms.ToolStripMenuItem mnuHorizontalLine2;
        protected System.Windows.Forms.ToolStripMenuItem mnuVerticalLine2;
        protected System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        protected System.Windows.Forms.ToolStripMenuItem mnuEmailChart2;
        protected System.Windows.Forms.ContextMenuStrip ctmDeleteSeries2;
        protected System.Windows.Forms.ToolStripMenuItem mnuEditSeries2;
        protected System.Windows.Forms.ToolStripMenuItem mnuDeleteSeries2;
        protected System.Windows.Forms.Label lblLoadStatus;
        protected System.Windows.Forms.ToolStripMenuItem mnuOpenIndicatorScript;
        protected System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        public System.Windows.Forms.ToolStripMenuItem mnuOpenSidebar;
        protected System.Windows.Forms.FolderBrowserDialog folderChooser;
        protected System.Windows.Forms.ToolStripMenuItem mnuPercentLine;
        protected System.Windows.Forms.Label lblDiagnostics;
        protected System.Windows.Forms.ToolStripMenuItem mnuWarningTick;
        protected System.Windows.Forms.ToolStripMenuItem mnuReloadChart;
        private System.Windows.Forms.ToolStripSeparator menuSeparator;
        private System.Windows.Forms.ToolStripMenuItem chartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItem;
        public AxSTOCKCHARTXLib.AxStockChartX StockChartX1;
        internal DevComponents.DotNetBar.PanelEx chartPanel;
        private static readonly string ChartTitleFormat;
        /// <summary>
        /// backtest holds much of the chart's per-instance state; many of the properties below read
        /// and write its members directly.
        /// </summary>
        private beeChart.Resources.chartBacktest.BacktestState backtest;

        /// <summary>
        /// The setter is private, so code outside this class can only read this flag.
        /// </summary>
        public bool FixedSettings
        {
            private set
            {
                fixedSettingsEnabled = value;
            }
            get
            {
                return fixedSettingsEnabled;
            }
        }
        /// <summary>
        /// A new list is built from the current dictionary values on each call, so adding to or
        /// removing from the returned list does not change the chart's indicators.
        /// </summary>
        public System.Collections.Generic.List<TChartIndicator> Indicators
        {
            get
            {
                return new System.Collections.Generic.List<TChartIndicator>(indicators.Values.ToList());
            }
        }
        /// <summary>
        /// The colour is stored in backtest.ChartColor; nothing else is done when it is set.
        /// </summary>
        public System.Drawing.Color VolumeColor
        {
            set
            {
                backtest.ChartColor = value;
            }
            get
            {
                return backtest.ChartColor;
            }
        }
        /// <summary>
        /// The value is stored in backtest.IsRunning.
        /// </summary>
        public bool UserEditing
        {
            set
            {
                backtest.IsRunning = value;
            }
            get
            {
                return backtest.IsRunning;
            }
        }
        public ChartTemplate AutoApplyTemplate
        {
            get
            {
                return template;
            }
            set
            {
                template = value;
            }
        }
        /// <summary>
        /// Setting the value passes it to the chart through a helper and then calls Update so the
        /// change shows at once; the getter reads a flag back from the chart rather than from a
        /// field.
        /// </summary>
        public bool FollowMe
        {
            set
            {
                beeChart.Properties.Resources.ConfigureStockChart<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, value, 'ü', '¦');
                StockChartX1.Update();
            }
            get
            {
                return beeChart.Resources.frmSelectChartGroup.GetStockChartFlag<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, 91, 7);
            }
        }
        /// <summary>
        /// This is true only when the host control's state check passes and the host's selected tab
        /// is its BookTab; otherwise it is false without reading the tab strip.
        /// </summary>
        public bool SimpleBook
        {
            get
            {
                if (beeChart.Resources.Common.GetControlState<System.Windows.Forms.Control>(chartHost, 'Ë', 130))
                {
                    return Charting.ChartExtensions.GetSelectedTab<DevComponents.DotNetBar.SuperTabControl>(chartHost.TabStrip, 'Ƭ', 414) == chartHost.BookTab;
                }
                return false;
            }
        }
        /// <summary>
        /// This is a single count of the concurrent dictionary, so it can change right after it is
        /// read if orders are added or removed on another thread.
        /// </summary>
        public bool HasPendingOrders
        {
            get
            {
                return pendingOrders.Count > 0;
            }
        }
        /// <summary>
        /// The getter and the setter both take syncLock, so a read cannot overlap
        /// SetChartPriceStyle.
        /// </summary>
        public STOCKCHARTXLib.PriceStyle CurrentPriceStyle
        {
            get
            {
                lock (syncLock)
                {
                    return priceStyle;
                }
            }
            set
            {
                lock (syncLock)
                {
                    SetChartPriceStyle(value);
                }
            }
        }
        /// <summary>
        /// The flag is stored first, and then the current DisplaySymbol is pushed to the chart so
        /// the label is rebuilt after the change.
        /// </summary>
        public bool EnableBackgroundText
        {
            set
            {
                backtest.IsPaused = value;
                beeChart.Resources.ctlChartRibbon.SetDisplaySymbol<string, AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, DisplaySymbol, '˛', 'ʌ');
            }
            get
            {
                return backtest.IsPaused;
            }
        }
        /// <summary>
        /// isDirty must be set before the next line runs, because DisplaySymbol reads isDirty to
        /// build the text that is sent to the chart.
        /// </summary>
        public bool ShowBackgroundSymbol
        {
            set
            {
                isDirty = value;
                beeChart.Resources.ctlChartRibbon.SetDisplaySymbol<string, AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, DisplaySymbol, '·', 'à');
            }
            get
            {
                return isDirty;
            }
        }
        /// <summary>
        /// This returns the key of backtest.SourceChart, or an empty string when there is no source
        /// chart.
        /// </summary>
        public string GetSymbol()
        {
            if (backtest.SourceChart == null)
            {
                return string.Empty;
            }
            return Charting.ExportHelpers.GetSymbolKey<DataFeed.IChartSource>(backtest.SourceChart, 855, '͝');
        }
        /// <summary>
        /// This uses the same helper as GetSymbol but reads backtest.TargetChart instead of the
        /// source chart.
        /// </summary>
        public string GetPrevSymbol()
        {
            if (backtest.TargetChart == null)
            {
                return string.Empty;
            }
            return Charting.ExportHelpers.GetSymbolKey<DataFeed.IChartSource>(backtest.TargetChart, 16, '\u001A');
        }
        /// <summary>
        /// The label is built from a format string with three arguments: the chart name,
        /// Environment.NewLine, and a sub-name. Both parts depend on isDirty, and the sub-name also
        /// depends on isAutoScroll.
        /// </summary>
        public string DisplaySymbol
        {
            get
            {
                if (backtest.SourceChart == null)
                {
                    return string.Empty;
                }
                string chartName = beeChart.Resources.frmStrategySettings.ResolveChartName<DataFeed.IChartSource>(backtest.SourceChart, isDirty, 296, 378);
                string subName = beeChart.Resources.frmOptimizeParameter.ReadChartSubName<DataFeed.IChartSource>(backtest.SourceChart, isDirty, isAutoScroll, 'ʋ', 'ʸ') as string;
                return string.Format(beeChart.Resources.frmOrderCancelOrder.DecodeString(771366261, 4, 15), chartName, System.Environment.NewLine, subName);
            }
        }
        /// <summary>
        /// When the options panel gives an empty suffix, the plain document title is returned.
        /// Otherwise the title and suffix are combined through a format string. The suffix is read
        /// twice, once for the check and once for the format.
        /// </summary>
        public virtual string Title
        {
            get
            {
                if (backtest.SourceChart == null)
                {
                    return string.Empty;
                }
                string title = beeChart.Resources.chartBacktest.DocumentTitleOf<DataFeed.IChartSource>(backtest.SourceChart, 558, 'ɴ');
                if (Charting.ChartExtensions.IsStringEmpty<string>(chartHost.OptionsPanel.GetTitleSuffix(), 642, 708))
                {
                    return title;
                }
                return string.Format(beeChart.Resources.frmOrderCancelOrder.DecodeString(771366244, 1, 10), title, chartHost.OptionsPanel.GetTitleSuffix());
            }
        }
        /// <summary>
        /// Setting true disables the controls and records a count of chart objects in
        /// pendingCount2. Setting false enables them again. The controls are toggled on every set,
        /// even when the value does not change.
        /// </summary>
        public bool DrawingLineStudy
        {
            get
            {
                return isLoaded2;
            }
            set
            {
                isLoaded2 = value;
                if (value)
                {
                    EnableControls(false);
                    pendingCount2 = Charting.ProgressPanel.GetObjectCount2<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, unchecked((STOCKCHARTXLib.ObjectType)(-1)), 336, 'ť');
                }
                else
                {
                    EnableControls(true);
                }
            }
        }
        /// <summary>
        /// This is read-only here; it returns zoomLevel.
        /// </summary>
        public int TradingRoomChannel
        {
            get
            {
                return zoomLevel;
            }
        }
        /// <summary>
        /// Each set reloads the chart image, even when the same group is assigned again.
        /// </summary>
        public calneVo.ChartGroup SelectedChartGroup
        {
            get
            {
                return chartGroup;
            }
            set
            {
                chartGroup = value;
                ReloadChartImage();
            }
        }
        /// <summary>
        /// Each set calls RedrawOpenPositionLine(false, true), so the line is redrawn with the new
        /// value straight away.
        /// </summary>
        public bool DisplayOpenPositionLine
        {
            get
            {
                return showGrid;
            }
            set
            {
                showGrid = value;
                RedrawOpenPositionLine(false, true);
            }
        }
        /// <summary>
        /// The value is stored in backtest.IsLoaded.
        /// </summary>
        public bool IncludeDrawingsInTemplate
        {
            get
            {
                return backtest.IsLoaded;
            }
            set
            {
                backtest.IsLoaded = value;
            }
        }
        /// <summary>
        /// OptionsStrategyLinkID and ID are stored in two separate Guid slots of backtest,
        /// ChartGuid and OrderGuid.
        /// </summary>
        public System.Guid OptionsStrategyLinkID
        {
            set
            {
                backtest.ChartGuid = value;
            }
            get
            {
                return backtest.ChartGuid;
            }
        }
        public System.Guid ID
        {
            set
            {
                backtest.OrderGuid = value;
            }
            get
            {
                return backtest.OrderGuid;
            }
        }
        /// <summary>
        /// The setter always uses the freeze path. The getter returns isUpdating, which only
        /// SetOrdersToTheRight writes.
        /// </summary>
        public bool OrdersToTheRight
        {
            set
            {
                SetOrdersToTheRight(value, true);
            }
            get
            {
                return isUpdating;
            }
        }
        /// <summary>
        /// This stores the flag and writes it as a number, 1.0 for true and 0.0 for false, into
        /// parameter 1 of the line study of each pending order. Pass useFreeze false when the
        /// caller already brackets several chart changes itself.
        /// </summary>
        public void SetOrdersToTheRight(bool value,bool useFreeze) 
        {
            isUpdating = value;
            double @double = isUpdating ? 1.0 : 0.0;
            if (useFreeze)
            {
                beeChart.Properties.Resources.ConfigureStockChart<AxSTOCKCHARTXLib.AxStockChartX>(StockChartX1, true, 'ͥ', '̼');
            }
            // The loop runs over a copy of pendingOrders, so orders added or removed on another
            // thread during the loop do not change which line studies are updated.
            Dictionary<Guid, OrderQuantityView> dictionary = new Dictionary<Guid, OrderQuantityView>(pendingOrders);
            foreach (KeyValuePair<Guid, OrderQuantityView> current in dictionary)
            {
                AxSTOCKCHARTXLib.AxStockChartX stockChartX = StockChartX1;
                Guid key = current.Key;
                // Example: with value true and two pending orders, both line studies, found by
                // their Guid strings, get parameter 1 set to 1.0.
                Charting.OrderSignalHandler.SetLineStudyParam<AxSTOCKCHARTXLib.AxStockChartX, string>(stockChartX, key.ToString(), 1, @double, 885, '̢');
            }
            // After all the parameters are written, the chart is released with Freeze(false) and
            // repainted once with Update; the same helper that FollowMe uses is called with true
            // before the loop.
            if (useFreeze)
            {
                StockChartX1.Freeze(false);
                StockChartX1.Update();
            }
        }
        /// <summary>
        /// With no source chart, this reports Last, the same as the setter's default. (The source's
        /// MEDIAN profit/loss price stands for BidAskMedian: the bar builder prices MEDIAN ticks at
        /// the bid/ask midpoint; any other for Last.)
        /// </summary>
        public lorreRia.ChartPriceElement PriceElement
        {
            get
            {
                if (backtest.SourceChart == null)
                {
                    return lorreRia.ChartPriceElement.Last;
                }
                // The price type is read from the source chart each time, so this follows changes
                // made by any caller of SetProfitLossPriceType.
                if (beeChart.Resources.frmSelectChartGroup.GetProfitLossPrice<DataFeed.IChartSource>(backtest.SourceChart, 'ɳ', 622) == DataFeed.ProfitLossPrice.MEDIAN)
                {
                    return lorreRia.ChartPriceElement.BidAskMedian;
                }
                return lorreRia.ChartPriceElement.Last;
            }
            // Does nothing when there is no source chart, and also when the helper check passes.
            // Any value other than BidAskMedian is stored as LAST.
            set
            {
                DataFeed.ProfitLossPrice profitLossPrice = DataFeed.ProfitLossPrice.LAST;
                if ((backtest.SourceChart != null) && !Charting.ChartOrder.IsReadyForHistoricalData<DataFeed.IChartSource>(backtest.SourceChart, 368, 302))
                {
                    if (value == lorreRia.ChartPriceElement.BidAskMedian)
                    {
                        profitLossPrice = DataFeed.ProfitLossPrice.MEDIAN;
                    }
                    // The value is written to the source chart rather than to a field, so after a
                    // successful set of BidAskMedian the getter returns BidAskMedian.
                    backtest.SourceChart.SetProfitLossPriceType(profitLossPrice);
                }
            }
        }
        /// <summary>
        /// The value is stored in isLoading; setting it does not refresh the chart.
        /// </summary>
        public bool DrawIndicatorsValuesOnAxis
        {
            get
            {
                return isLoading;
            }
            set
            {
                isLoading = value;
            }
        }
        public bool ShowTradingAccount
        {
            get
            {
                return isAutoScroll;
            }
            set
            {
                isAutoScroll = value;
            }
        }
        /// <summary>
        /// This reports the state of chartPanel as returned by the control-state helper; no field
        /// caches it.
        /// </summary>
        public bool IsSidebarVisible
        {
            get
            {
                return beeChart.Resources.Common.GetControlState<System.Windows.Forms.Control>(chartPanel, 'ò', 187);
            }
        }
        /// <summary>
        /// This and OptimizerDialogManager are static, so one manager instance serves all charts.
        /// </summary>
        public static beeAnalyzerDialogManager AnalyzerDialogManager
        {
            get
            {
                return analyzerDialogs;
            }
            set
            {
                analyzerDialogs = value;
            }
        }
        public static beeOptimizationDialogManager OptimizerDialogManager
        {
            get
            {
                return optimizationDialog;
            }
            set
            {
                optimizationDialog = value;
            }
        }
        /// <summary>
        /// Only code in the same assembly can set this; the value is stored in backtest.IsEnabled.
        /// </summary>
        public bool IsManualZoom
        {
            internal set
            {
                backtest.IsEnabled = value;
            }
            get
            {
                return backtest.IsEnabled;
            }
        }
        /// <summary>
        /// The name is stored in symbolName and can only be set from inside the assembly.
        /// </summary>
        public string TradingRoomName
        {
            get
            {
                return symbolName;
            }
            internal set
            {
                symbolName = value;
            }
        }
        /// <summary>
        /// This returns null when there is no source chart, so callers must check for null before
        /// using the periodicity.
        /// </summary>
        public DataFeed.PeriodicityPair TimeFrame
        {
            get
            {
                DataFeed.IChartSource source = backtest.SourceChart;
                if (source == null)
                {
                    return null;
                }
                return Charting.DataEditorControl.FindPeriodicity<DataFeed.IChartSource>(source, 710, 748);
            }
        }
        /// <summary>
        /// This returns double.NaN when there is no source chart; NaN is also passed to the helper
        /// as its fallback. Test the result with double.IsNaN, because NaN == NaN is false.
        /// </summary>
        public double MinTick
        {
            get
            {
                if (backtest.SourceChart == null)
                {
                    return double.NaN;
                }
                return beeChart.Resources.chartBacktest.ComputeMinTick<DataFeed.IChartSource>(backtest.SourceChart, double.NaN, 401, 428);
            }
        }
        /// <summary>
        /// Like MinTick, this returns double.NaN when there is no source chart.
        /// </summary>
        public double Multiplier
        {
            get
            {
                if (backtest.SourceChart == null)
                {
                    return double.NaN;
                }
                return beeChart.Resources.frmSelectChart.GetMultiplierValue<DataFeed.IChartSource>(backtest.SourceChart, 'ĝ', 382);
            }
        }
        /// <summary>
        /// This is the same object as backtest.SourceChart; each property above that checks it for
        /// null depends on this value.
        /// </summary>
        public DataFeed.IChartSource Source
        {
            get
            {
                return backtest.SourceChart;
            }
        }
    }
}
