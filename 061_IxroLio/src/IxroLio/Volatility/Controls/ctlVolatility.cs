using galdaLio;
using galdaLio.Strategies;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Views;
using System.Runtime.CompilerServices;
using beeTheoreticals;
using IxroLio.Volatility.Controls.Comparison;
using calneVo;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls
{
  /// <summary>
  /// Volatility User control
  /// </summary>
  public partial class ctlVolatility : AbstractPartControl
  {
    /// <summary>
    /// Represents the different views available
    /// </summary>
    public enum ViewMode
    {
      /// <summary>
      /// View the implied volatility skew
      /// </summary>
      VIEW_SKEW,
      /// <summary>
      /// View the implied volatility skew by strike
      /// </summary>
      VIEW_SKEW_BY_STRIKE,
      /// <summary>
      /// View the comparison between implied and historical volatility
      /// </summary>
      VIEW_IMPLIED_VS_HISTORICAL,

      /// <summary>
      /// View vega in vs vega out
      /// </summary>
      VIEW_VEGA_IN_VEGA_OUT,

      /// <summary>
      /// View implied volatility standard
      /// </summary>
      VIEW_IMPLIED_VOLATILITY_STANDARD,

      /// <summary>
      /// View implied volatility cone probability
      /// </summary>
      VIEW_VOLATILITY_CONE_PROBABILITY,

      /// <summary>
      /// View realtime iv input
      /// </summary>
      VIEW_REALTIME_IMPLIED_VOLATILITY,
    }

    /// <summary>
    /// The seven views are created in the constructor and set to null in Dispose. Every wrapper
    /// property null-checks them for that reason.
    /// </summary>
    ImpliedVolatilityChart ImpliedVsHistorical;

    ImpliedVolatilityPanel ImpliedSkewByStrike;

    CtlSkewnessSimplifiedView ImpliedSkew;

    RealTimeVolatilityPanel ImpliedStandard;

    ChartPartControl VegaInOutChart;

    ctlHistoryProbabilityVolatilityCone VolatilityCone;

    CtlRealTimeImpliedVolatility RealTimeImpliedVolatility;

    /// <summary>
    /// Gets or sets the current <see cref="StrategyContext" />
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override StrategyContext Strategy
    {
      get { return strategy; }
      set
      {
        strategy = value;

        // Every child view is assumed to exist. They are only null after Dispose, so the strategy
        // must not be assigned after disposal. The same value is pushed to all seven views, not
        // just the visible one.
        ImpliedVsHistorical.Strategy = value;

        VegaInOutChart.Strategy = value;
        ImpliedSkew.Strategy = value;
        ImpliedSkewByStrike.Strategy = value;
        ImpliedStandard.Strategy = value;
        VolatilityCone.Strategy = value;
        RealTimeImpliedVolatility.Strategy = value;
      }
    }

	/// <summary>
	/// The default matches the tab added first to the tab strip and the fallback in GetCurrentView,
	/// so CurrentView is consistent before any tab change is handled.
	/// </summary>
	ViewMode m_currentView = ViewMode.VIEW_IMPLIED_VS_HISTORICAL;

	/// <summary>
	/// Gets the current <see cref="ViewMode" />
	/// </summary>
	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

	public ViewMode CurrentView { get { return m_currentView; } }

    /// <summary>
    /// Drawing starts enabled because the event is created signaled. DrawEnabled reads it with a 1
    /// ms wait, so a paused control makes each read block for about 1 ms. Reset pauses drawing, and
    /// Set resumes it and requests a full redraw. After Dispose the field is null, so DrawEnabled
    /// reads false and the redraw paths return at once.
    /// </summary>
    ManualResetEvent m_drawEvent = new ManualResetEvent(true);

    /// <summary>
    /// Gets or sets the selection group of the skew view
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DataFeed.OptionChainTradingClassExpirySelection SkewSelection1 { get { return ImpliedSkew?.Selection1; } set { if (ImpliedSkew != null && value != null) ImpliedSkew.Selection1 = value; } }

    /// <summary>
    /// Gets or sets the selection group of the skew view
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DataFeed.OptionChainTradingClassExpirySelection SkewSelection2 { get { return ImpliedSkew?.Selection2; } set { if (ImpliedSkew != null && value != null) ImpliedSkew.Selection2 = value; } }

    /// <summary>
    /// Gets or sets the selection group of the skew view
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DataFeed.OptionChainTradingClassExpirySelection SkewSelection3 { get { return ImpliedSkew?.Selection3; } set { if (ImpliedSkew != null && value != null) ImpliedSkew.Selection3 = value; } }

    /// <summary>
    /// Gets or sets the selection group of the skew by strike view
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public DataFeed.OptionChainTradingClassExpirySelection SkewByStrikeSelection1 { get { return ImpliedSkewByStrike?.SpotSelection; } set { if (ImpliedSkewByStrike != null && value != null) ImpliedSkewByStrike.SpotSelection = value; } }

    /// <summary>
    /// Gets or sets the selection group of the skew by strike view
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public DataFeed.OptionChainTradingClassExpirySelection SkewByStrikeSelection2 { get { return ImpliedSkewByStrike?.CallSelection; } set { if (ImpliedSkewByStrike != null && value != null) ImpliedSkewByStrike.CallSelection = value; } }

    /// <summary>
    /// Gets or sets the selection group of the skew by strike view
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public DataFeed.OptionChainTradingClassExpirySelection SkewByStrikeSelection3 { get { return ImpliedSkewByStrike?.PutSelection; } set { if (ImpliedSkewByStrike != null && value != null) ImpliedSkewByStrike.PutSelection = value; } }

    /// <summary>
    /// Gets or sets the number of strikes
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int SkewByStrikeNumStrikes { get { return ImpliedSkewByStrike?.Spacing ?? 17; } set { if (ImpliedSkewByStrike != null) ImpliedSkewByStrike.Spacing = Math.Max(value, 3); } }

    /// <summary>
    /// Gets or sets the time frame of vega in vs vega out
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DataFeed.PeriodicityPair VegaInOutTimeFrame { get { return VegaInOutChart?.ActivePeriodicity; } set { if (VegaInOutChart != null) VegaInOutChart.ActivePeriodicity = value; } }

    /// <summary>
    /// Gets or sets implied skew by strike has crosshair
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool SkewByStrikeCrosshair { get { return ImpliedSkewByStrike?.ShowCurves ?? false; } set { if (ImpliedSkewByStrike != null) ImpliedSkewByStrike.ShowCurves = value; } }

    /// <summary>
    /// Gets or sets implied vs historical has crosshair
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool HasStockVolatilityCrosshair { get { return ImpliedVsHistorical != null ? ImpliedVsHistorical.Active : false; } set { if (ImpliedVsHistorical != null) ImpliedVsHistorical.Active = value; } }

    /// <summary>
    /// Gets or sets the stock volatility reference
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public StockVolatilityReference StockVolatilityReference { get { return ImpliedVsHistorical != null ? ImpliedVsHistorical.Reference : StockVolatilityReference.VolatilityIndex; } set { if (ImpliedVsHistorical != null) ImpliedVsHistorical.Reference = value; } }

    /// <summary>
    /// Gets or sets the stock volatility oscillator
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool StockVolatilityOscillator { get { return ImpliedVsHistorical != null ? ImpliedVsHistorical.Compact : false; } set { if (ImpliedVsHistorical != null) ImpliedVsHistorical.Compact = value; } }

    /// <summary>
    /// Gets or sets when the view has draw capabilities
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool DrawEnabled { get { return m_drawEvent != null ? m_drawEvent.WaitOne(1) : false; } set { if (m_drawEvent == null) return; if (!value) { m_drawEvent.Reset(); return; } m_drawEvent.Set(); m_fullRedrawRequired = true; } }

    /// <summary>
    /// Gets or sets the time frame of realtime implied volatility
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DataFeed.PeriodicityPair RealTimeImpliedVolatilityTimeFrame { get { return RealTimeImpliedVolatility?.TimeFrame; } set { if (RealTimeImpliedVolatility != null) RealTimeImpliedVolatility.TimeFrame = value; } }

    /// <summary>
    /// Occurs when the tab of this controls has changed
    /// </summary>
    public event EventHandler<EventArgs> OnTabChanged;

    /// <summary>
    /// Defines a new <see cref="ctlVolatility" />
    /// </summary>
    public ctlVolatility()
    {
      // The child views are created after InitializeComponent because the panels that host them
      // must already exist.
      InitializeComponent();

      ImpliedVsHistorical = new ImpliedVolatilityChart() { Dock = DockStyle.Fill };

      // Three views auto-size after each redraw. The others rely only on Dock.Fill.
      VegaInOutChart = new ChartPartControl() { Dock = DockStyle.Fill, AutoSizeAfterFullRedraw = true };

      ImpliedSkew = new CtlSkewnessSimplifiedView() { Dock = DockStyle.Fill, AutoSizeAfterFullRedraw = true };

      ImpliedSkewByStrike = new ImpliedVolatilityPanel() { Dock = DockStyle.Fill, AutoSizeAfterFullRedraw = true };

      ImpliedStandard = new RealTimeVolatilityPanel() { Dock = DockStyle.Fill };

      VolatilityCone = new ctlHistoryProbabilityVolatilityCone() { Dock = DockStyle.Fill };

      panelImpliedVsHistorical.Controls.Add(ImpliedVsHistorical);
      panelSkew.Controls.Add(ImpliedSkew);
      panelSkewByStrike.Controls.Add(ImpliedSkewByStrike);
      panelVegaInOut.Controls.Add(VegaInOutChart);
      panelImpliedStandard.Controls.Add(ImpliedStandard);
      panelVolatilityCone.Controls.Add(VolatilityCone);

      RealTimeImpliedVolatility = new CtlRealTimeImpliedVolatility() { Dock = DockStyle.Fill };

      panelRealTime.Controls.Add(RealTimeImpliedVolatility);

      // Forces the realtime tab visible whatever the resource file applied to it.
      tabRealTime.Visible = true;

      // The tab strip background follows the Metro canvas color, so the strip blends with the
      // current style.
      tabControl.TabStripColor.Background.Colors = new System.Drawing.Color[] { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };

      // The control box glyph is black on a canvas brighter than mid-scale and white otherwise.
      // With a luminance of 200 it is black, and with 60 it is white.
      tabControl.TabStripColor.ControlBoxDefault.Image = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;

      // The handler is attached before the initial selection is set, so that selection goes
      // through the same path as a user tab change.
      tabControl.SelectedTabChanged += onSelectedTabChanged;
      tabControl.SelectedTabIndex = 0;

      // A resize only flags the need to auto-size. The work is done later in INT_AutoSize on the
      // visible tab.
      this.Resize += onResize;
    }

    /// <summary>
    /// Releases the resources used by this <see cref="ctlVolatility" />
    /// </summary>
    /// <param name="disposing">When true, indicates that the runtime is disposing
    /// of managed code resources</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (VegaInOutChart != null)
        {
          // Each view is detached from its panel before being disposed, then nulled. The null
          // checks in the properties and skew commands then return defaults or do nothing after
          // disposal.
          panelVegaInOut.Controls.Remove(VegaInOutChart);

          VegaInOutChart.Dispose();

          VegaInOutChart = null;
        }
        if (ImpliedVsHistorical != null)
        {
          panelImpliedVsHistorical.Controls.Remove(ImpliedVsHistorical);

          ImpliedVsHistorical.Dispose();

          ImpliedVsHistorical = null;
        }
        if (ImpliedSkew != null)
        {
          panelSkew.Controls.Remove(ImpliedSkew);

          ImpliedSkew.Dispose();

          ImpliedSkew = null;
        }
        if (ImpliedSkewByStrike != null)
        {
          panelSkewByStrike.Controls.Remove(ImpliedSkewByStrike);

          ImpliedSkewByStrike.Dispose();

          ImpliedSkewByStrike = null;
        }
        if (ImpliedStandard != null)
        {
          panelImpliedStandard.Controls.Remove(ImpliedStandard);

          ImpliedStandard.Dispose();

          ImpliedStandard = null;
        }
        if (VolatilityCone != null)
        {
          panelVolatilityCone.Controls.Remove(VolatilityCone);

          VolatilityCone.Dispose();

          VolatilityCone = null;
        }
        if (RealTimeImpliedVolatility != null)
        {
          panelRealTime.Controls.Remove(RealTimeImpliedVolatility);

          RealTimeImpliedVolatility.Dispose();

          RealTimeImpliedVolatility = null;
        }
        // Disposed after the views, and nulled so the redraw paths and DrawEnabled see a disposed
        // control as paused.
        if (m_drawEvent != null)
        {
          m_drawEvent.Dispose();

          m_drawEvent = null;
        }
        if (components != null)
        {
          components.Dispose();
          components = null;
        }
      }

      // The base class is disposed last, after every child view and the draw event are released.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Occurs when the user control is set to use actual size
    /// </summary>
    protected override void INT_AutoSize()
    {
      // Only the visible view is auto-sized. Hidden views are sized when their tab is selected.
      var _Tab = CurrentTab;

      if (_Tab != null)
      {
        _Tab.ImmediateAutoSize();
      }

      // Cleared so auto-sizing is not repeated until the next resize sets the flag again.
      m_autoSize = false;
    }

    /// <summary>
    /// Occurs when the user control is requested to fully redraw itself
    /// </summary>
    protected override void INT_FullRedraw()
    {
      // The event is null only after Dispose.
      if (m_drawEvent == null) return;

      // Only a true DrawEnabled falls through to the redraw; false takes the default branch and
      // returns. The same gate guards fast redraws and tab changes.
      switch (DrawEnabled)
      {
        default: return;

        case true: break;
      }

      // Only the selected view redraws, and hidden views stay as they were until shown.
      CurrentTab?.FullRedraw();
    }

    /// <summary>
    /// Allows the user control to redraw itself as fast as possible
    /// </summary>
    protected override void INT_Redraw()
    {
      if (m_drawEvent == null) return;

      switch (DrawEnabled)
      {
        default: return;

        case true: break;
      }
    
      // Same rule as the full redraw, but the view takes its fast path.
      CurrentTab?.FastRedraw();
    }
    
    private void onSelectedTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
    {
      // While drawing is paused the tab change is ignored entirely. CurrentView keeps the previous
      // view, and OnTabChanged is not raised, even though the selected tab has moved.
      if (m_drawEvent == null) return;

      switch (DrawEnabled)
      {
        default: return;

        case true: break;
      }

      // The newly shown view is sized to its panel before listeners learn of the change.
      var _Tab = CurrentTab;

      if (_Tab != null)
      {
        _Tab.ImmediateAutoSize();
      }

      // Refreshed only here, so CurrentView changes only when a tab change passes the draw gate.
      m_currentView = GetCurrentView();

      // Copying the handler first means an unsubscribe between the null check and the call cannot
      // raise a NullReferenceException.
      var _Temp = OnTabChanged;

      if (_Temp == null) return;

      _Temp(this, EventArgs.Empty);
    }

    void onResize(object sender, EventArgs e)
    {
      this.m_autoSize = true;
    }

    AbstractPartControl CurrentTab
    {
      get
      {
        // Tabs are matched by reference, not by index. This lets ReorderTabsEnabled move tabs
        // without breaking the mapping. Returns null when no listed tab is selected, and callers
        // null-check the result.
        if (tabControl.SelectedTab == tabImpliedVsHistorical) return ImpliedVsHistorical;

        if (tabControl.SelectedTab == tabImpliedStandard) return ImpliedStandard;

        if (tabControl.SelectedTab == tabSkew) return ImpliedSkew;

        if (tabControl.SelectedTab == tabSkewByStrike) return ImpliedSkewByStrike;

        if (tabControl.SelectedTab == tabRealTime) return RealTimeImpliedVolatility;

        if (tabControl.SelectedTab == tabVolatilityCone) return VolatilityCone;

        if (tabControl.SelectedTab == tabVegaInOut) return VegaInOutChart;

        return null;
      }
    }

    ViewMode GetCurrentView()
    {
      // Must list the same tabs as CurrentTab, each paired with its matching ViewMode. Any other
      // selection falls back to the implied-versus-historical view.
      if (tabControl.SelectedTab == tabImpliedVsHistorical) return ViewMode.VIEW_IMPLIED_VS_HISTORICAL;

      if (tabControl.SelectedTab == tabImpliedStandard) return ViewMode.VIEW_IMPLIED_VOLATILITY_STANDARD;

      if (tabControl.SelectedTab == tabSkew) return ViewMode.VIEW_SKEW;

      if (tabControl.SelectedTab == tabSkewByStrike) return ViewMode.VIEW_SKEW_BY_STRIKE;

      if (tabControl.SelectedTab == tabRealTime) return ViewMode.VIEW_REALTIME_IMPLIED_VOLATILITY;

      if (tabControl.SelectedTab == tabVolatilityCone) return ViewMode.VIEW_VOLATILITY_CONE_PROBABILITY;

      if (tabControl.SelectedTab == tabVegaInOut) return ViewMode.VIEW_VEGA_IN_VEGA_OUT;

      return ViewMode.VIEW_IMPLIED_VS_HISTORICAL;
    }

    /// <summary>
    /// Gets the data used by the internal <see cref="AbstractPartControl" />s
    /// </summary>
    /// <returns></returns>
    public VolatilityViewSettings GetSettings()
    {
      // DrawEnabled is stored with the other view settings, so a paused state is restored paused
      // by SetSettings.
      var _Result = new VolatilityViewSettings();

      _Result.SkewSelection1 = this.SkewSelection1;
      _Result.SkewSelection2 = this.SkewSelection2;
      _Result.SkewSelection3 = this.SkewSelection3;

      _Result.SkewByStrikeSelection1 = this.SkewByStrikeSelection1;
      _Result.SkewByStrikeSelection2 = this.SkewByStrikeSelection2;
      _Result.SkewByStrikeSelection3 = this.SkewByStrikeSelection3;

      _Result.VegaInOutTimeFrame = this.VegaInOutTimeFrame;

      _Result.HasStockVolatilityCrosshair = this.HasStockVolatilityCrosshair;
      _Result.StockVolatilityReference = this.StockVolatilityReference;
      _Result.StockVolatilityOscillator = this.StockVolatilityOscillator;

      _Result.DrawEnabled = this.DrawEnabled;

      _Result.RealTimeImpliedVolatilityTimeFrame = this.RealTimeImpliedVolatilityTimeFrame;

      return _Result;
    }

    /// <summary>
    /// Sets the data used by the internal <see cref="AbstractPartControl" />s
    /// </summary>
    /// <param name="settings"></param>
    public void SetSettings(VolatilityViewSettings settings)
    {
      // A null settings object leaves every view unchanged.
      if (settings == null) return;

      // Selection setters skip null values, so a missing selection keeps the view's current one.
      // The time frames, the reference and the flags are assigned as given.
      this.SkewSelection1 = settings.SkewSelection1;
      this.SkewSelection2 = settings.SkewSelection2;
      this.SkewSelection3 = settings.SkewSelection3;
      this.SkewByStrikeSelection1 = settings.SkewByStrikeSelection1;
      this.SkewByStrikeSelection2 = settings.SkewByStrikeSelection2;
      this.SkewByStrikeSelection3 = settings.SkewByStrikeSelection3;
      this.VegaInOutTimeFrame = settings.VegaInOutTimeFrame;
      this.HasStockVolatilityCrosshair = settings.HasStockVolatilityCrosshair;
      this.StockVolatilityReference = settings.StockVolatilityReference;
      this.StockVolatilityOscillator = settings.StockVolatilityOscillator;
      // DrawEnabled is restored after the view settings above. When it resumes drawing, the full
      // redraw it requests then reflects the restored values.
      this.DrawEnabled = settings.DrawEnabled;
      this.RealTimeImpliedVolatilityTimeFrame = settings.RealTimeImpliedVolatilityTimeFrame;
    }

    /// <summary>
    /// Marks a sample to the implied skewness selection 1, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkRealtime1() { if (ImpliedSkew != null) ImpliedSkew.SampleSkewness1(); }

    /// <summary>
    /// Marks a sample to the implied skewness selection 2, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkRealtime2() { if (ImpliedSkew != null) ImpliedSkew.SampleSkewness2(); }

    /// <summary>
    /// Marks a sample to the implied skewness selection 3, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkRealtime3() { if (ImpliedSkew != null) ImpliedSkew.SampleSkewness3(); }

    /// <summary>
    /// Occurs when the user wants to save the implied skewness selection 1, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SaveSkenwess1() { if (ImpliedSkew != null) ImpliedSkew.SaveSkewness1(); }

    /// <summary>
    /// Occurs when the user wants to save the implied skewness selection 2, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SaveSkenwess2() { if (ImpliedSkew != null) ImpliedSkew.SaveSkewness2(); }

    /// <summary>
    /// Occurs when the user wants to save the implied skewness selection 3, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SaveSkenwess3() { if (ImpliedSkew != null) ImpliedSkew.SaveSkewness3(); }

    /// <summary>
    /// Occurs when the user wants to load the implied skewness selection 1, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void LoadSkenwess1() { if (ImpliedSkew != null) ImpliedSkew.LoadSkewness1(); }

    /// <summary>
    /// Occurs when the user wants to load the implied skewness selection 2, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void LoadSkenwess2() { if (ImpliedSkew != null) ImpliedSkew.LoadSkewness2(); }

    /// <summary>
    /// Occurs when the user wants to load the implied skewness selection 3, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void LoadSkenwess3() { if (ImpliedSkew != null) ImpliedSkew.LoadSkewness3(); }

    /// <summary>
    /// Occurs when the user wants to reset the implied skewness selection 1, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ResetSkewness1() { if (ImpliedSkew != null) ImpliedSkew.ResetSkewness1(); }

    /// <summary>
    /// Occurs when the user wants to reset the implied skewness selection 2, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ResetSkewness2() { if (ImpliedSkew != null) ImpliedSkew.ResetSkewness2(); }

    /// <summary>
    /// Occurs when the user wants to reset the implied skewness selection 3, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ResetSkewness3() { if (ImpliedSkew != null) ImpliedSkew.ResetSkewness3(); }

    /// <summary>
    /// Occurs when the user wants to start realtime in the implied skewness selection 1, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SkewByStrikeStartRealTime1() { if (ImpliedSkewByStrike?.spotSeries != null) ImpliedSkewByStrike.spotSeries.RefreshChart(); }

    /// <summary>
    /// Occurs when the user wants to start realtime in the implied skewness selection 2, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SkewByStrikeStartRealTime2() { if (ImpliedSkewByStrike?.callSeries != null) ImpliedSkewByStrike.callSeries.RefreshChart(); }

    /// <summary>
    /// Occurs when the user wants to start realtime in the implied skewness selection 3, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SkewByStrikeStartRealTime3() { if (ImpliedSkewByStrike?.putSeries != null) ImpliedSkewByStrike.putSeries.RefreshChart(); }

    /// <summary>
    /// Occurs when the user wants to stop realtime in the implied skewness selection 1, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SkewByStrikeStopRealTime1() { if (ImpliedSkewByStrike?.spotSeries != null) ImpliedSkewByStrike.spotSeries.UpdateChartTitle(); }

    /// <summary>
    /// Occurs when the user wants to stop realtime in the implied skewness selection 2, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SkewByStrikeStopRealTime2() { if (ImpliedSkewByStrike?.callSeries != null) ImpliedSkewByStrike.callSeries.UpdateChartTitle(); }

    /// <summary>
    /// Occurs when the user wants to stop realtime in the implied skewness selection 3, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void SkewByStrikeStopRealTime3() { if (ImpliedSkewByStrike?.putSeries != null) ImpliedSkewByStrike.putSeries.UpdateChartTitle(); }

    /// <summary>
    /// Occurs when the user wants to mark a reading in the implied skewness selection 1, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkSkewByStrikeRealtime1() { if (ImpliedSkewByStrike?.spotSeries != null) ImpliedSkewByStrike.spotSeries.UpdateChartData(); }

    /// <summary>
    /// Occurs when the user wants to mark a reading in the implied skewness selection 2, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkSkewByStrikeRealtime2() { if (ImpliedSkewByStrike?.callSeries != null) ImpliedSkewByStrike.callSeries.UpdateChartData(); }

    /// <summary>
    /// Occurs when the user wants to mark a reading in the implied skewness selection 3, if avaialble
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkSkewByStrikeRealtime3() { if (ImpliedSkewByStrike?.putSeries != null) ImpliedSkewByStrike.putSeries.UpdateChartData(); }

    /// <summary>
    /// Occurs when the user wants to zoom to the data inside the chart
    /// </summary>
    public void ImpliedStandardResetZoomPan() { ImpliedStandard.ApplyAxisRanges(); }

    /// <summary>
    /// Occurs when the user wants to save the chart as image
    /// </summary>
    public void ImpliedStandardSaveAsImage() { ImpliedStandard.SaveChartImage(); }

    /// <summary>
    /// Occurs when the user wants to print the chart
    /// </summary>
    public void ImpliedStandardPrintChart() { ImpliedStandard.PrintChart(); }

    /// <summary>
    /// Groups the parts of one chart panel: host, time frame, colors, strip line, series with
    /// labels, last-value marker, layout and range slider.
    /// </summary>
    internal sealed class ChartComponents
    {
      internal System.Windows.Forms.Control hostControl;

      internal DataFeed.PeriodicityPair timeFrame;

      internal System.Drawing.Color primaryColor;

      internal System.Drawing.Color secondaryColor;

      internal System.Windows.Forms.DataVisualization.Charting.StripLine stripLine;

      internal int pointCount;

      internal System.Windows.Forms.DataVisualization.Charting.Series series;

      internal beeUI.LastValueMarker lastValueMarker;

      internal System.Collections.Generic.Dictionary<System.Windows.Forms.DataVisualization.Charting.Series, System.Windows.Forms.Label> seriesLabels;

      internal bool showLabels;

      internal IContainer components;

      internal DevComponents.DotNetBar.PanelEx mainPanel;

      internal beeUI.beeTableLayoutPanel layoutPanel;

      internal Nevron.UI.WinForm.Controls.NHRangeSlider rangeSlider;
    }

    /// <summary>
    /// To gets the current <see cref="VolatilityViewData" />
    /// </summary>
    /// <returns>Returns the current <see cref="VolatilityViewData" />, else, returns null</returns>
    public System.Collections.Generic.List<byte> GetViewData()
    {
      // Only ImpliedSkew is checked. The skew-by-strike view and its three series are assumed
      // present whenever ImpliedSkew is, which holds until Dispose. Returns null after disposal.
      if(ImpliedSkew == null) return null;

      return new Classes.TVolatilityViewData()
      {
        Skew1Data = ImpliedSkew.Skewness1.BuildChartData(),
        Skew2Data = ImpliedSkew.Skewness2.BuildChartData(),
        Skew3Data = ImpliedSkew.Skewness3.BuildChartData(),
        StrikeSkew1Data = ImpliedSkewByStrike.spotSeries.BuildChartData(),
        StrikeSkew2Data = ImpliedSkewByStrike.callSeries.BuildChartData(),
        StrikeSkew3Data = ImpliedSkewByStrike.putSeries.BuildChartData()
      }.ToBytes();
    }

    /// <summary>
    /// To sets the current <see cref="VolatilityViewData" />
    /// </summary>
    /// <param name="data"></param>
    public void SetViewData(System.Collections.Generic.List<byte> data)
    {
      // Data that cannot be decoded gives null and leaves all charts untouched.
      var _Data = Classes.TVolatilityViewData.FromBytes(data);

      if (_Data == null) return;

      if (ImpliedSkew == null) return;

      // The pairing must match GetViewData. Skew1 to Skew3 go to Skewness1 to Skewness3.
      // StrikeSkew1, 2 and 3 go to the spot, call and put series.
      ImpliedSkew.Skewness1.ApplyChartData(_Data.Skew1Data);
      ImpliedSkew.Skewness2.ApplyChartData(_Data.Skew2Data);
      ImpliedSkew.Skewness3.ApplyChartData(_Data.Skew3Data);
      ImpliedSkewByStrike.spotSeries.ApplyChartData(_Data.StrikeSkew1Data);
      ImpliedSkewByStrike.callSeries.ApplyChartData(_Data.StrikeSkew2Data);
      ImpliedSkewByStrike.putSeries.ApplyChartData(_Data.StrikeSkew3Data);
    }
  }
}
