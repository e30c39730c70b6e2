/*
 * Builds the chart control and exposes the static notifications it shares across all instances.
 * The four static events keep their handler lists in backing fields and update them with a
 * lock-free compare-and-swap loop, so threads can subscribe and unsubscribe at the same time. The
 * Raise helpers fire instance and static events. The constructor first sets default state, then
 * creates the designer controls and the window handle, starts timers outside the designer, wires
 * chart and tab events, attaches the data source, and finally registers the instance in instances.
 */
using AxSTOCKCHARTXLib;
using Charting;
using DevComponents.DotNetBar;
using PrinoTec.EasyScript;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;

namespace beeChart
{
  public partial class ctlChart2 : UserControl
  {
    #region Events

    /// <summary>
    /// Handlers are stored in defaultHandler. The add accessor reads the current list, builds a
    /// combined copy, and publishes it only if no other thread replaced the field meanwhile.
    /// Otherwise CompareExchange returns the newer list and the loop retries against it. Remove
    /// works the same way with Delegate.Remove, so removing a handler that was never added leaves
    /// the list unchanged.
    /// </summary>
    public static event EventHandler OnOpenHelpWebSite
    {
      add
      {
        EventHandler current = defaultHandler;
        EventHandler previous;
        do
        {
          previous = current;
          EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange(ref defaultHandler, combined, previous);
        }
        while (current != previous);
      }
      remove
      {
        EventHandler current = defaultHandler;
        EventHandler previous;
        do
        {
          previous = current;
          EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref defaultHandler, reduced, previous);
        }
        while (current != previous);
      }
    }

    /// <summary>
    /// Same compare-and-swap pattern as above, backed by changedHandler.
    /// </summary>
    public static event EventHandler OnOpenHelpForum
    {
      add
      {
        EventHandler current = changedHandler;
        EventHandler previous;
        do
        {
          previous = current;
          EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange(ref changedHandler, combined, previous);
        }
        while (current != previous);
      }
      remove
      {
        EventHandler current = changedHandler;
        EventHandler previous;
        do
        {
          previous = current;
          EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref changedHandler, reduced, previous);
        }
        while (current != previous);
      }
    }

    /// <summary>
    /// Same compare-and-swap pattern, backed by reloadIndicatorHandler and typed with
    /// OnReloadIndicatorButtonDelegate.
    /// </summary>
    public static event OnReloadIndicatorButtonDelegate OnReloadIndicatorButton
    {
      add
      {
        OnReloadIndicatorButtonDelegate current = reloadIndicatorHandler;
        OnReloadIndicatorButtonDelegate previous;
        do
        {
          previous = current;
          OnReloadIndicatorButtonDelegate combined = (OnReloadIndicatorButtonDelegate)Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange(ref reloadIndicatorHandler, combined, previous);
        }
        while (current != previous);
      }
      remove
      {
        OnReloadIndicatorButtonDelegate current = reloadIndicatorHandler;
        OnReloadIndicatorButtonDelegate previous;
        do
        {
          previous = current;
          OnReloadIndicatorButtonDelegate reduced = (OnReloadIndicatorButtonDelegate)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref reloadIndicatorHandler, reduced, previous);
        }
        while (current != previous);
      }
    }

    /// <summary>
    /// Same compare-and-swap pattern, backed by createDocumentHandler. The handler's argument is
    /// the ctlChart2 instance.
    /// </summary>
    public static event EventHandler<ctlChart2> OnCreateNewChartDocument
    {
      add
      {
        EventHandler<ctlChart2> current = createDocumentHandler;
        EventHandler<ctlChart2> previous;
        do
        {
          previous = current;
          EventHandler<ctlChart2> combined = (EventHandler<ctlChart2>)Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange(ref createDocumentHandler, combined, previous);
        }
        while (current != previous);
      }
      remove
      {
        EventHandler<ctlChart2> current = createDocumentHandler;
        EventHandler<ctlChart2> previous;
        do
        {
          previous = current;
          EventHandler<ctlChart2> reduced = (EventHandler<ctlChart2>)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref createDocumentHandler, reduced, previous);
        }
        while (current != previous);
      }
    }

    #endregion Events

    internal void RaiseRefreshed()
    {
      // Copying to a local first means a handler removed on another thread between the null check
      // and the call cannot cause a NullReferenceException.
      EventHandler local = ChartChanged;
      if (local == null)
        return;
      local(this, EventArgs.Empty);
    }

    /// <summary>
    /// Static, so it notifies GlobalRefresh subscribers for every chart. The caller chooses the
    /// sender.
    /// </summary>
    internal static void RaiseSettingsChanged(object sender)
    {
      EventHandler local = GlobalRefresh;
      if (local == null)
        return;
      local(sender, EventArgs.Empty);
    }

    /// <summary>
    /// The null-conditional invoke gives the same snapshot protection as the local copies above, in
    /// a single expression.
    /// </summary>
    internal static void RaiseStatusMessage(object sender, string message)
    {
      statusChanged?.Invoke(sender, message);
    }

    /// <summary>
    /// Forwards the status text to SpeechMessageRaised subscribers. It does nothing when there are
    /// none.
    /// </summary>
    internal static void RaiseTwitterStatusPosted(object sender, string status)
    {
      SpeechMessageRaised?.Invoke(sender, status);
    }

    /// <summary>
    /// The field defaults are assigned before InitializeComponent, so they already exist when any
    /// designer-created control or callback first runs.
    /// </summary>
    public ctlChart2(DataFeed.IChartSource source)
    {
      backtest = new beeChart.Resources.chartBacktest.BacktestState();
      backtest.ChartColor = TimeFrameSettingsPanel.ColorFromArgb(255, 153, 0, 653, 'ʀ');
      backtest.Indicators = new ConcurrentDictionary<Guid, TChartIndicator>();
      syncLock = new object();
      backtest.SessionId = beeChart.Resources.ctlChartRibbon.CreateGuid(756, '˷');
      backtest.IsPaused = true;
      backtest.EndValue = double.NaN;
      lastUpdate2 = DateTime.MinValue;
      zoomLevel = -1;
      backtest.Label = string.Empty;
      horizontalLines = new ConcurrentDictionary<string, ChartHLine>();
      showGrid = true;
      backtest.IsLoaded = true;
      // Thread-safe wrappers are used here because these values are later read and written from
      // timer callbacks running on thread-pool threads.
      lastPrice = new ThreadSafeDouble(0.0);
      trailingStop = new DataFeed.ChartTrailingStop();
      backtest.ChartGuid = Guid.Empty;
      backtest.OrderGuid = beeChart.Resources.ctlChartRibbon.CreateGuid(342, 'ŕ');
      barOffset = 3;
      isLoading = true;
      backtest.IsStopping = new ThreadSafeBool(false);
      backtest.Messages = new List<string>();
      pendingActions = new ConcurrentQueue<PendingAction>();
      lastUpdate = DateTime.MinValue;
      backtest.PendingIds = new ConcurrentQueue<int>();
      pendingUpdates = new ConcurrentQueue<PendingUpdate>();
      backtest.IsCancelled = new ThreadSafeBool(false);
      closingFlag = new ThreadSafeBool(false);
      Closing = new ThreadSafeBool(false);
      RightSpace = 70;
      RealTimeUpdates = true;
      ManualChartOrders = new List<Trade>();
      SignalsStyle = new ChartSignalsStyle();
      // Any exception during setup is logged and swallowed, so construction never throws. A
      // failure skips every later step, including AttachFeed and the registration in instances.
      try
      {
        InitializeComponent();
        beeChart.Properties.Resources.PrepareControl<Control>(this, '\u0097', 243);
        if (!ControllerSelectionForm.IsControlAlive<Control>(this, 661, 669))
          CreateHandle();
        // Reading Handle forces the window handle to exist, so the later chart calls and any
        // cross-thread marshalling have a real window to target.
        IntPtr handle = Handle;
        InitVariables();
        // Timers are skipped in the designer, so no background callbacks run while the control is
        // being edited.
        if (!DesignMode)
        {
          // Starts after 1000 ms and repeats every 1000 ms. The next timer uses 100 ms for both
          // values.
          refreshTimer = new System.Threading.Timer(new TimerCallback(RestartUpdateTimer), null, 1000, 1000);

          backtest.PollTimer = new System.Threading.Timer(new TimerCallback(StartSnapshotTimer), null, 100, 100);

          // A due time and period of -1 create these two timers stopped. They only run once
          // something calls Change on them.
          backtest.UpdateTimer = new System.Threading.Timer(new TimerCallback(StopPositionTimer), null, -1, -1);

          backtest.TimeoutTimer = new System.Threading.Timer(new TimerCallback(ProcessBarUpdates), null, -1, -1);
        }
        InitializeChartControls();

        // Sets chartPanel's width from its current dimension plus a scroll-bar width.
        OrderSignalHandler.SetControlWidth<Control>(chartPanel, DataEditForm.GetControlDimension<Control>(chartPanel, 958, 949) + ChartSelectionForm.GetVerticalScrollBarWidth(882, '\u031e'), 800, 880);
        ChartPropertyApplier.ApplyChartOptions<AxStockChartX>(StockChartX1, true, 361, 375);
        SettingsPanel.SetUpColor<AxStockChartX>(StockChartX1, ChartOrder.PickColor(425, 'ǘ'), 441, 456);
        StockChartX1.DownColor = ChartSettingsPanel.PickChartColor(9, 46);
        // The panel-resize and tab-selection handlers are attached only after the chart options
        // are applied, so the setup calls above do not trigger them.
        StockChartX1.OnBeginPanelResize += new EventHandler(OnStartPanelResize);
        StockChartX1.OnEndPanelResize += new _DStockChartXEvents_OnEndPanelResizeEventHandler(OnEndPanelResize);
        chartHost.TabStrip.SelectedTabChanged += new EventHandler<SuperTabStripSelectedTabChangedEventArgs>(OnTabSelectedChanged);

        // The data source is connected only after the controls, timers and handlers exist.
        AttachFeed(source);


        // Registration comes last, so an instance appears in instances only after every earlier
        // step succeeded.
        instances.Add(this);
      }
      catch (Exception ex)
      {
        Logger.Main.Error(ex);
      }
    }
  }
}
