/*
 * Holds the state and designer-hidden properties of a Windows Forms chart control for historical
 * risk/reward. Most settings live in the shared m_state object, and setters that change what is
 * drawn either call Redraw at once or set m_fullRedrawRequired so a full redraw happens later. The
 * Strategy setter ties the control to a strategy: it detaches from the old one, disposes its
 * calculators, and reattaches event handlers to the new one.
 */
namespace IxroLio.Payoff
{
  using IxroLio.Tools;
  using System;
  using System.Collections.Concurrent;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Threading;
  using System.Windows.Forms;
  using System.Windows.Forms.DataVisualization.Charting;

  public partial class ctlXHistoryRiskReward : IxroLio.UI.AbstractPartControl
  {
    /// <summary>
    /// Thread-safe wrapper around a tuple of two concurrent double-to-double dictionaries plus one
    /// double value, so several threads can reach it.
    /// </summary>
    private readonly calneVo.ThreadSafeObject<Tuple<ConcurrentDictionary<double, double>, ConcurrentDictionary<double, double>, double>> m_historicalPayoff;
    private readonly calneVo.ThreadSafeObject<ChartRenderData> m_renderData;
    protected Control m_lastFocusedControl;
    private bool m_timerEnabled;
    private int m_redrawCounter;
    private readonly StripLine[] m_stripLines;
    private XHistoryRiskRewardState m_state;
        
    /// <summary>
    /// Win32 GetFocus returns the handle of the window with keyboard focus on the calling thread's
    /// message queue, or zero if there is none.
    /// </summary>
    [DllImport("user32.dll", EntryPoint="GetFocus")]
    private static extern IntPtr GetFocus();
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool HasCrosshair
    {
      get => m_state.HasCrosshair;
      // Setting false also hides any crosshair on screen right away; setting true only sets the
      // flag.
      set
      {
        m_state.HasCrosshair = value;
        if (!value)
          HideCrosshair();
      }
    }
    private HistoryProfile m_historyProfile;
    private PayoffProfile m_payoffProfile;
    private DpdCalculator m_dpdCalculator;
    private bool m_dpdEnabled;
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool DpdEnabled
    {
      get => m_dpdEnabled;
      // All side effects of turning this on or off happen in SetDpdEnabled; the getter only
      // returns the backing field.
      set => SetDpdEnabled(value);
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool OIEnabled
    {
      get => m_state.OIEnabled;
      set => SetOIEnabled(value);
    }
        
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public int NumHistoricalBars
    {
      get => m_state.NumHistoricalBars;
      set
      {
        // The check runs before clamping. With the current value at 100, setting 50 passes the
        // check, is clamped to 100, and still sets the full-redraw flag.
        if (value != m_state.NumHistoricalBars)
        {
          // Keeps the bar count between 100 and 1000: 50 becomes 100, and 5000 becomes 1000.
          if (value < 100)
            value = 100;
          if (value > 1000)
            value = 1000;
          m_state.NumHistoricalBars = value;
          m_fullRedrawRequired = true;
        }
      }
    }
    private double m_lastValue;
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public DataFeed.PeriodicityPair TimeFrame
    {
      get => m_state.TimeFrame;
      set
      {
        // A null time frame is ignored, so the stored value stays as it was.
        if (value == null)
          return;
        // Compares by ToString text, so a different instance with the same text counts as
        // unchanged and does not force a redraw.
        if (m_state.TimeFrame == null || m_state.TimeFrame.ToString() != value.ToString())
        {
          m_state.TimeFrame = value;
          m_fullRedrawRequired = true;
        }
      }
    }
    private Nevron.GraphicsCore.NRange1DD m_xRange;
    private Nevron.GraphicsCore.NRange1DD m_yRange;
    private Color m_profitColor;
    private Color m_lossColor;
    private Color m_lineColor;
    private Color m_gridColor;
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool ScalesEnabled
    {
      // The getter reads only the Y-axis labels of the first chart area, while the setter changes
      // three axes across both areas.
      get => chart.ChartAreas[0].AxisY.LabelStyle.Enabled;
      set
      {
        chart.ChartAreas[0].AxisY.LabelStyle.Enabled = value;
        chart.ChartAreas[1].AxisX.LabelStyle.Enabled = value;
        chart.ChartAreas[1].AxisY2.LabelStyle.Enabled = value;
      }
    }
    private bool m_limitDisplayHistoricalBars;
    
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseTimerToRedrawHistoricalData
    {
      get => m_state.UseTimerToRedrawHistoricalData;
      set
      {
        m_state.UseTimerToRedrawHistoricalData = value;
      }
    }
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool SettingsMenuVisible
    {
      get => mnuSettings.Visible;
      set
      {
        // Shows or hides the settings item and the template-settings item together.
        mnuSettings.Visible = value;
        ((ToolStripItem) mnuTemplateSettings).Visible = value;
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool TimerEnabled
    {
      get => m_timerEnabled;
      set
      {
        m_timerEnabled = value;
      }
    }
    private Stopwatch m_paintStopwatch;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public long ChartPaintElapsedTime => m_state.ChartPaintElapsedTime;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool InfoBarVisible
    {
      get => pnlInfoBar.Visible;
      set
      {
        pnlInfoBar.Visible = value;
      }
    }
    private InfoBarData m_infoBar;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public InfoBarData InfoBar => m_infoBar;
    private bool m_showNoData;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool ShowNoData
    {
      get => m_showNoData;
      set
      {
        // Redraws only when the value actually changes.
        if (value != m_showNoData)
        {
          m_showNoData = value;
          Redraw();
        }
      }
    }
    private bool m_autoApplyStrategyTemplate;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool AutoApplyStrategyTemplate
    {
      get => m_autoApplyStrategyTemplate;
      set => m_autoApplyStrategyTemplate = value;
    }
    
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool LimitDisplayHistoricalBars
    {
      get => m_limitDisplayHistoricalBars;
      set
      {
        // Unlike ShowNoData, this redraws on every set, even when the value is the same.
        m_limitDisplayHistoricalBars = value;
        Redraw();
      }
    }
    /// <summary>
    /// Thread-safe queue of pending redraw requests.
    /// </summary>
    private ConcurrentQueue<RedrawRequest> m_redrawQueue;
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override galdaLio.Strategies.StrategyContext Strategy
    {
      get => strategy;
      set
      {
        // Detaches from the strategy currently held before the base property is replaced, so the
        // old strategy no longer calls into this control.
        if (strategy != null)
        {
          strategy.OnSecurityAdded -= new EventHandler<EventArgs>(Strategy_OnSecurityAdded);
          strategy.OnMainUnderlyingChanged -= new galdaLio.Strategies.StrategyContext.OnMainUnderlyingChangedDelegate(Strategy_OnMainUnderlyingChanged);
        }
        // Disposes calculators tied to the old strategy so they are rebuilt for the new one.
        if (m_dpdCalculator != null)
        {
          m_dpdCalculator.Dispose();
          m_dpdCalculator = (DpdCalculator) null;
        }
        if (m_state.TriggerLevelsCalculator != null)
          m_state.TriggerLevelsCalculator.Dispose();
        // Cleared whether or not a calculator existed.
        this.m_state.TriggerLevelsCalculator = (TriggerLevelsCalculator) null;
        base.Strategy = value;
        if (m_dpdEnabled)
        {
          // A download handler is attached only when the new strategy has a main underlying. The
          // handler keeps this control as Owner and stores its own delegate, so the same delegate
          // instance can be removed later.
          if (value != null && value.MainUnderlying != null)
          {
            DataDownloadHandler downloadHandler = new DataDownloadHandler();
            downloadHandler.Owner = this;
            downloadHandler.Handler = new galdaLio.Underlying.OnDataDownloadCompleteDelegate(downloadHandler.OnDataDownloadComplete);
            value.MainUnderlying.OnDataDownloadComplete += downloadHandler.Handler;
          }
          // Runs whenever DPD is enabled, even if the new strategy is null.
          ApplyTemplate();
        }
        // Reads strategy after base.Strategy has been assigned, so the handlers attach to whatever
        // strategy the base now holds.
        if (strategy != null)
        {
          strategy.OnSecurityAdded += new EventHandler<EventArgs>(Strategy_OnSecurityAdded);
          strategy.OnMainUnderlyingChanged += new galdaLio.Strategies.StrategyContext.OnMainUnderlyingChangedDelegate(Strategy_OnMainUnderlyingChanged);
        }
            
        // Any strategy change, including to null, forces a full redraw.
        m_fullRedrawRequired = true;
      }
    }
    private Chart chart;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem mnuSettings;
    private ToolStripMenuItem mnuCopyToClipboard;
    private ToolStripMenuItem mnuSaveAsImage;
    private ToolStripMenuItem mnuShowScales;
    private ToolStripMenuItem mnuShowInfoBar;
    private SaveFileDialog saveFileDialog;
    internal System.Windows.Forms.Timer timerRedraw;
    private Panel pnlInfoBar;
    private beeUI.beeTableLayoutPanel tlpInfoBar;
    private beeUI.beeTableLayoutPanel tlpInfoValues;
    private Label lblInfo1;
    private Label lblInfo2;
    private Label lblInfo3;
    private Label lblInfo4;
    private Label lblInfo5;
    private Label lblInfo6;
    private DevComponents.DotNetBar.PanelEx pnlInput;
    private Label lblInput;
    private beeUI.beeDoubleInput txtInput;
    private DevComponents.DotNetBar.PanelEx pnlMessage;
    private Label lblMessage;
    private ToolStripMenuItem mnuTemplateSettings;
    private ToolStripMenuItem mnuApplyTemplate;
    private Panel pnlNoData;
    private Label lblNoData;
    private Panel pnlLegend;
    private Panel pnlLegendInner;
    private Label lblLegend;

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool TooltipEnabled
    {
      // Reads and writes the Active flag of the tooltip kept in m_state.
      get => m_state.ToolTip.Active;
      set
      {
        m_state.ToolTip.Active = value;
      }
    }
    public event EventHandler OnOpenSettings;
    /// <summary>
    /// Handlers added or removed here are forwarded to the ChartDoubleClick event in m_state, so
    /// raising that event there reaches them.
    /// </summary>
    public event EventHandler OnChartDoubleClick
    {
      add { m_state.ChartDoubleClick += value; }
      remove { m_state.ChartDoubleClick -= value; }
    }
  }
}
