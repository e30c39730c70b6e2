/*
 * A Windows Forms chart panel plots one payoff curve for each security in the bound portfolio. A
 * redraw captures the current axis minimum and maximum in an AxisRange and runs the simulation on
 * a background task. The custom window message then takes whatever range is stored in sharedState
 * and draws it on the UI thread. The isPanning flag ensures only one computation is in flight, and
 * ApplyRange always clears it when it finishes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio;
using IxroLio.UI;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
  internal sealed partial class ChartDashboardPart : AbstractPartControl
  {
    /// <summary>
    /// A private message number in the WM_USER range, handled in WndProc to apply a computed range
    /// on the UI thread.
    /// </summary>
    private const int WM_APPLY_RANGE = 0x0401;

    /// <summary>
    /// Hand-off slot for a finished AxisRange; WndProc reads it by setting it back to null, so each
    /// stored range is applied at most once.
    /// </summary>
    private readonly ThreadSafeObject<AxisRange> sharedState = new ThreadSafeObject<AxisRange>(null);

    private Control focusedControl;

    /// <summary>
    /// The default axis spans -5 to +5, and every redraw uses whatever MinValue and MaxValue hold
    /// at that moment.
    /// </summary>
    private double axisMinimum = -5;
    private double axisMaximum = +5;

    /// <summary>
    /// Used as a busy flag: a redraw sets it from false to true, and ApplyRange resets it to false
    /// in its finally block.
    /// </summary>
    private readonly ThreadSafeBool isPanning = new ThreadSafeBool(false);

    private int dragStartX = -1;

    private double lastAxisMaximum;

    /// <summary>
    /// Maps each of the eight label keys to a visibility flag; the constructor fills it and Dispose
    /// clears it.
    /// </summary>
    private ConcurrentDictionary<LabelKey, bool> seriesVisibility;

    private static readonly ThreadSafeObject<double> SharedValue;

    private IContainer components;
    private Chart chart;
    private Panel chartPanel;
    private Label captionLabel;
    private Label valueLabel;
    private Label label;
    private Label headerLabel;
    private beeUI.beeTableLayoutPanel layoutPanel;
    private Panel containerPanel;
    private ToolTip toolTip;
    private DevComponents.DotNetBar.PanelEx footerPanel;

    private PortfolioColorPanel.ControlBindings chartState = new PortfolioColorPanel.ControlBindings();

    [DllImport("user32.dll")]
    private static extern IntPtr GetFocus();

    /// <inheritdoc />
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public PortfolioData Portfolio
    {
      get => chartState.Portfolio;
      set => chartState.Portfolio = value;
    }

    /// <inheritdoc />
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public override StrategyContext Strategy { get => null; set { } }

    /// <inheritdoc />
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public double MinValue
    {
      get => axisMinimum;
      set => axisMinimum = value;
    }

    /// <inheritdoc />
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public double MaxValue
    {
      get => axisMaximum;
      set => axisMaximum = value;
    }

    /// <inheritdoc />
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public static double SharedScale
    {
      get => SharedValue.Value;
    }

    /// <inheritdoc />
    public ChartDashboardPart()
    {
      // NaN marks the scale and the last axis maximum as not yet known.
      chartState.Scale = double.NaN;
      lastAxisMaximum  = double.NaN;
      seriesVisibility = new ConcurrentDictionary<LabelKey, bool>();
      chartState.Labels = new List<Label>();

      // The chart must exist before the shared setup call and the event subscriptions below,
      // because they all dereference it.
      InitializeChart();

      PortfolioAnalysisControl2.InitializeChart(chart, '\u009F', 211);

      chart.MouseWheel += OnChartMouseWheel;
      chart.MouseEnter += UpdateFocusedControl;
      chart.MouseLeave += ResetFocusedControl;
      chart.MouseMove += OnChartMouseMove;
      // Both MouseDown handlers run on every click, in the order they are subscribed.
      chart.MouseDown += OnChartMouseDown2;
      chart.MouseDown += OnChartMouseDown;
      chart.CustomizeLegend += OnCustomizeLegend;

      // The dictionary is new, so each key is added with true and none of the update delegates is
      // called here.
      seriesVisibility.AddOrUpdate(LabelKey.Bull,       true, PredicateCache.Instance.IncludeContext);
      seriesVisibility.AddOrUpdate(LabelKey.Bear,       true, PredicateCache.Instance.KeepContext);
      seriesVisibility.AddOrUpdate(LabelKey.Wings,      true, PredicateCache.Instance.CheckIntTable);
      seriesVisibility.AddOrUpdate(LabelKey.LongCurve,  true, PredicateCache.Instance.CheckByteTable);
      seriesVisibility.AddOrUpdate(LabelKey.ShortCurve, true, PredicateCache.Instance.CheckIntLookup);
      seriesVisibility.AddOrUpdate(LabelKey.Min,        true, PredicateCache.Instance.KeepContextFlag);
      seriesVisibility.AddOrUpdate(LabelKey.Max,        true, PredicateCache.Instance.CheckCharTable);
      seriesVisibility.AddOrUpdate(LabelKey.Zero,       true, PredicateCache.Instance.CheckByteLookup);

      // Each label's Tag holds the key of the series it stands for, which pairs it with its entry
      // in seriesVisibility.
      chartState.HeaderLabel.       Tag = LabelKey.Bull;
      chartState.FooterLabel.       Tag = LabelKey.Bear;
      chartState.ValueLabel.        Tag = LabelKey.Wings;
      chartState.TitleLabel.        Tag = LabelKey.LongCurve;
      captionLabel.                 Tag = LabelKey.ShortCurve;
      valueLabel.                   Tag = LabelKey.Min;
      chartState.NoteLabel.         Tag = LabelKey.Max;
      label.                        Tag = LabelKey.Zero;

      // The labels are added in the same order as the keys above, Bull first through Zero last.
      chartState.Labels.Add(chartState.HeaderLabel);
      chartState.Labels.Add(chartState.FooterLabel);
      chartState.Labels.Add(chartState.ValueLabel);
      chartState.Labels.Add(chartState.TitleLabel);
      chartState.Labels.Add(captionLabel);
      chartState.Labels.Add(valueLabel);
      chartState.Labels.Add(chartState.NoteLabel);
      chartState.Labels.Add(label);
      
      ApplyLabelColors();
    }

    protected override void Dispose(bool disposing)
    {
      // Managed cleanup runs only for an explicit Dispose, not from a finalizer.
      if (disposing)
      {
        if (components != null)
          components.Dispose();

        components = null;
        focusedControl = null;
        Portfolio  = null;

        if (seriesVisibility != null)
          seriesVisibility.Clear();
        seriesVisibility  = null;

        if (chartState.Labels != null)
          chartState.Labels.Clear();
        chartState.Labels = null;

        SharedValue.TestAndSet(PredicateCache.Instance.AcceptDouble, PredicateCache.Instance.ComputeValue);
      }

      base.Dispose(disposing);
    }

    /// <inheritdoc />
    protected override void WndProc(ref Message m)
    {
      if (m.Msg == WM_APPLY_RANGE)
      {
        // A message that arrives with no stored range does nothing and is not passed to the base
        // handler.
        if (sharedState.Set(null) is AxisRange info)
          ApplyRange(info);

        return;
      }

      base.WndProc(ref m);
    }

    protected override void INT_AutoSize()
    {
      // Auto-sizing is switched off instead of sizing to content.
      m_autoSize = false;
    }

    protected override void INT_Redraw()
    {
      INT_FullRedraw();
    }

    protected override void INT_FullRedraw()
    {
      RangeLoadState entry = new RangeLoadState()
      { 
        Panel = this
      };

      // With no portfolio there is nothing to simulate, and the busy flag stays clear.
      if (chartState.Portfolio == null)
        return;

      // If another computation already holds the flag, this redraw is dropped rather than queued.
      if (!isPanning.TestAndSet(false, true))
      {
        return;
      }

      // The bounds are copied at this point, so changing MinValue or MaxValue during the run only
      // affects the next redraw.
      entry.Context = new AxisRange()
      { 
        LowerBound = axisMinimum, 
        UpperBound = axisMaximum 
      };

      // The simulation runs on a thread-pool thread, and NotifyCompletion runs after it, whether
      // or not it succeeded.
      Task.Run(new Action(entry.RunSimulation)).ContinueWith(entry.NotifyCompletion);
    }

    private void ApplyRange(AxisRange entry)
    {
      // The finally block also runs on the early returns below, so the busy flag is cleared even
      // when nothing is drawn.
      try
      {
        if (IsDisposed)
          return;

        if (entry == null || entry.InTheMoneyBySecurity == null || entry.PayoffCurves == null)
          return;

        ClearSeriesPoints();
        RebuildSeries();

        foreach (Series serie in chart.Series)
        {
          if (serie == null)
            continue;

          if (!(serie.Tag is Security set))
            continue;

          // A security with no in-the-money entry is treated as true.
          if (!entry.InTheMoneyBySecurity.TryGetValue(set, out bool visible))
            visible = true;

          // A true entry draws a thin dashed line of width 1, and a false entry draws a solid line
          // of width 4, both in the strategy's colour.
          serie.BorderDashStyle = visible ? ChartDashStyle.Dash : ChartDashStyle.Solid;
          serie.BorderWidth     = visible ? 1 : 4;
          serie.Color           = set.Strategy.Color;
          serie.BorderColor     = set.Strategy.Color;

          if (!entry.PayoffCurves.TryGetValue(set, out double[] greeks))
            continue;

          if (greeks == null)
            continue;

          // Only curves of exactly 250 samples are plotted; any other length leaves the series
          // styled but empty.
          if (greeks.Length != 250)
            continue;

          // X starts at LowerBound and moves by Step at each sample; for example, with -5 and 0.04
          // the points run from -5 to 4.96.
          double from1 = entry.LowerBound;

          for (int j = 0; j < 250; j++)
          {
            serie.Points.AddXY(from1, greeks[j]);
            from1 += entry.Step;
          }
        }
      }
      catch (Exception ex)
      {
        Logger.Iceberg.Error(ex);
      }
      finally
      {
        // Chart updates resume here even after an exception, which is only logged and not
        // rethrown.
        ResumeSeriesUpdates();
        isPanning.Value = false;
      }
    }
  }
}
