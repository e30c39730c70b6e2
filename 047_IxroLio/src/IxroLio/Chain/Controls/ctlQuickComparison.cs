/*
 * Hosts a what-if planner panel stacked above an option chain grid, with a thin line control
 * between them, and passes strategy and filter settings through to both. Redraw requests from
 * either child arrive as a security plus an action and are queued per security. A thread-pool
 * timer drains that queue under a lock every 200 ms and runs each action outside the lock, logging
 * any failure. Dispose empties the queue and drops the timer, after which requests are ignored.
 */
using zalneBex;
using galdaLio;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Chain.Resources;
using IxroLio.UI;
using OptionChainGrid;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.Chain.Controls
{
  public partial class ctlQuickComparison : AbstractPartControl
  {
    /// <summary>
    /// Pending redraw actions keyed by security. Only the latest action per security is kept.
    /// Dispose sets this to null, and both the tick and the enqueue path check for that and stop.
    /// </summary>
    private ConcurrentDictionary<Security, Action> m_redrawForStrikes;
    /// <summary>
    /// Guards m_redrawForStrikes between the timer thread, the enqueue path and Dispose.
    /// </summary>
    private readonly object m_syncLock;
    private IContainer components;
    private Line m_colors;
    private PanelEx panelEx1;
    private OptionChainGridControl ctlCompareChain;
    private WhatIfPlannerPanel ctlComparison;
    /// <summary>
    /// Its callback runs on a thread-pool thread, so queued actions run off the UI thread unless
    /// they marshal themselves.
    /// </summary>
    private System.Threading.Timer m_timer;

    public event EventHandler OnAfterFullRedraw;

    public void SetCurrentTradingClassAndExpiries(List<OptionChainTradingClassExpirySelection> selection) => ctlCompareChain?.ApplyExpirySelections(selection);

    public List<galdaLio.Strategies.StrategyContext> WorkingStrategies
    {
      get => ctlComparison.Strategies;
      set
      {
        ctlComparison.Strategies = value;
        ctlCompareChain.StrategyContexts = value;
        // Both children now hold a new strategy set, so the next redraw must be a full one.
        m_fullRedrawRequired = true;
      }
    }

    public override galdaLio.Strategies.StrategyContext Strategy
    {
      get => ctlComparison.Strategy;
      set
      {
        this.ctlComparison.Strategy = value;
        this.ctlCompareChain.Strategy = value;
        this.m_fullRedrawRequired = true;
      }
    }

    public int NumExpiries
    {
      get => ctlCompareChain.VisibleLevel;
      set => ctlCompareChain.VisibleLevel = value;
    }

    public int NumStrikesFromATM
    {
      get => ctlCompareChain.DetailLevel;
      set => ctlCompareChain.DetailLevel = value;
    }

    public List<OptionChainTradingClassExpirySelection> CustomFilterExpiries
    {
      get => ctlCompareChain.ExpirySelections;
      set => ctlCompareChain.ExpirySelections = value;
    }

    public List<double> CustomFilterStrikes
    {
      get => ctlCompareChain.ImpliedVolatilities;
      set => ctlCompareChain.ImpliedVolatilities = value;
    }

    public ctlQuickComparison()
    {
      this.m_redrawForStrikes = new ConcurrentDictionary<Security, Action>();
      this.m_syncLock = new object();
      this.InitializeComponent();
      this.ctlCompareChain.SelectionChanged += new EventHandler(this.ctlCompareChain_OnStrategyChanged);
      this.ctlComparison.ComparisonChanged += new ctlQuickComparison.ComparisonCallback(this.ctlComparison_OnWantsRedraw);
      this.ctlCompareChain.ComparisonRequested += new ctlQuickComparison.ComparisonCallback(this.ctlComparison_OnWantsRedraw);
      // First tick after 200 ms, then every 200 ms. Each tick pauses the timer while it works.
      this.m_timer = new System.Threading.Timer(new TimerCallback(this.TimerTick_Elapsed), null, 200, 200);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // A tick that is already inside its lock finishes its copy. Later ticks and requests see
        // null and return.
        lock (this.m_syncLock)
        {
          if (this.m_redrawForStrikes != null)
          {
            this.m_redrawForStrikes.Clear();
            this.m_redrawForStrikes = null;
          }
        }
        if (this.components != null)
        {
          this.components.Dispose();
          this.components = null;
        }
        if (this.m_timer != null)
        {
          this.m_timer.Dispose();
          this.m_timer = null;
        }
      }
      base.Dispose(disposing);
    }

    protected override void INT_AutoSize()
    {
      int num = this.ctlComparison.ComputeGridHeight();
      this.ctlComparison.Height = num;
    }

    protected override void INT_FullRedraw()
    {
      OptionChainGridControl.RedrawControl<AbstractPartControl>(this.ctlComparison, '\u0263', 546);
      this.ctlCompareChain.FastRedraw();
    }

    protected override void INT_Redraw()
    {
      OptionChainGridControl.RedrawControl<AbstractPartControl>(this.ctlComparison, '\u02F1', 689);
      this.ctlCompareChain.FastRedraw();
    }

    public void SetDefaultFilters() => this.ctlCompareChain.ResetState();

    /// <summary>
    /// Adds a 6-pixel margin to the grid's content width, so 900 becomes 906.
    /// </summary>
    public int GetIdealWidth() => this.ctlCompareChain.GetContentWidth() + 6;

    private void ctlCompareChain_OnStrategyChanged(object sender, EventArgs e)
    {
      // Copying the handler to a local first avoids a race with a subscriber removing itself
      // between the null check and the call.
      EventHandler afterFullRedraw = this.OnAfterFullRedraw;
      if (afterFullRedraw == null)
        return;
      afterFullRedraw(this, EventArgs.Empty);
    }

    private void TimerTick_Elapsed(object state)
    {
      try
      {
        // Stops the timer so ticks cannot overlap while slow actions run. The finally block
        // re-arms it.
        if (this.m_timer != null)
          this.m_timer.Change(-1, -1);
        Dictionary<Security, Action> dictionary;
        lock (this.m_syncLock)
        {
          if (this.m_redrawForStrikes == null)
            return;
          // The queue is copied and then cleared, so the actions run without holding the lock.
          // Requests that arrive during the run land in the emptied queue for the next tick.
          dictionary = new Dictionary<Security, Action>(this.m_redrawForStrikes);
          this.m_redrawForStrikes.Clear();
        }
        foreach (KeyValuePair<Security, Action> keyValuePair in dictionary)
        {
          if (keyValuePair.Key != null && keyValuePair.Value != null)
          {
            // Each action has its own try, so one failing action does not skip the rest of the
            // batch.
            try
            {
              keyValuePair.Value();
            }
            catch (Exception ex)
            {
              IxroLio.Chain.Resources.ctlComparison.LogError<Logger, Exception>(ChainHelpers.GetDefaultLogger(169, 238), ex, 882, '\u036A');
            }
          }
        }
      }
      finally
      {
        // Re-arms the timer only while the control is alive. This runs even after the early return
        // when the queue is null.
        if (!this.IsDisposed && !base.Disposing && this.m_timer != null)
          this.m_timer.Change(200, 200);
      }
    }

    private void ctlComparison_OnWantsRedraw(Security s, Action action)
    {
      if (s == null || action == null)
        return;
      bool wasEmpty;
      lock (this.m_syncLock)
      {
        if (this.m_redrawForStrikes == null)
          return;
        wasEmpty = this.m_redrawForStrikes.IsEmpty;
        // A newer action replaces an older one for the same security. If A is queued with action1
        // and action2 arrives, only action2 runs.
        this.m_redrawForStrikes.AddOrUpdate(s, action, (o, oldAction) => action);
      }
      // The timer is restarted only when the queue goes from empty to non-empty. Change resets the
      // due time, so restarting on every request would keep pushing the tick back during a stream
      // of updates.
      if (this.m_timer == null || !wasEmpty)
        return;
      this.m_timer.Change(200, 200);
    }

    private void InitializeComponent()
    {
      this.ctlCompareChain = new OptionChainGridControl();
      this.m_colors = new Line();
      this.ctlComparison = new WhatIfPlannerPanel();
      this.panelEx1 = new PanelEx();
      this.panelEx1.SuspendLayout();
      this.SuspendLayout();
      this.ctlCompareChain.ExpirySelections = null;
      this.ctlCompareChain.ImpliedVolatilities = null;
      this.ctlCompareChain.Dock = DockStyle.Fill;
      this.ctlCompareChain.Font = new Font(CtlSimpleChain.ReadResourceString(null, 6, 193703825), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.ctlCompareChain.Location = new Point(0, 59);
      this.ctlCompareChain.Name = "ctlQuickComparisonPayoff";
      this.ctlCompareChain.VisibleLevel = 4;
      this.ctlCompareChain.DetailLevel = 9;
      this.ctlCompareChain.Size = new Size(1016, 482);
      this.ctlCompareChain.TabIndex = 2;
      this.ctlCompareChain.StrategyContexts = null;
      this.m_colors.BackColor = FrmMissingUnderlyingPrice.GetStatusColor(116, 93);
      this.m_colors.Dock = DockStyle.Top;
      this.m_colors.Location = new Point(0, 50);
      this.m_colors.Name = "m_colors";
      this.m_colors.Size = new Size(1016, 9);
      this.m_colors.TabIndex = 1;
      this.m_colors.Text = FrmMissingUnderlyingPrice.DecodeString(null, 215176796, 0);
      this.ctlComparison.Dock = DockStyle.Top;
      this.ctlComparison.Font = new Font(CtlSimpleChain.ReadResourceString(null, 6, 193703825), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
      this.ctlComparison.Location = new Point(0, 0);
      this.ctlComparison.Name = "ctlCompareSimpleChain";
      this.ctlComparison.Size = new Size(1016, 50);
      this.ctlComparison.TabIndex = 0;
      this.ctlComparison.Strategies = null;
      this.panelEx1.CanvasColor = Color.Empty;
      this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelEx1.Controls.Add((Control) this.ctlCompareChain);
      this.panelEx1.Controls.Add((Control) this.m_colors);
      this.panelEx1.Controls.Add((Control) this.ctlComparison);
      this.panelEx1.DisabledBackColor = Color.Empty;
      this.panelEx1.Dock = DockStyle.Fill;
      this.panelEx1.Location = new Point(0, 0);
      this.panelEx1.Name = "panelEx1";
      this.panelEx1.Size = new Size(1016, 541);
      this.panelEx1.Style.Alignment = StringAlignment.Center;
      this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx1.Style.GradientAngle = 90;
      this.panelEx1.TabIndex = 3;
      this.AutoScaleDimensions = new SizeF(7f, 14f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((Control) this.panelEx1);
      this.Font = new Font(CtlSimpleChain.ReadResourceString(null, 8, 193703839), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.Name = "ctlQuickComparison";
      this.Size = new Size(1016, 541);
      this.panelEx1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
