/*
 * Builds and tears down a chart control that plots a portfolio at a selectable bar periodicity.
 * The constructor sets a default daily periodicity, lays out the chart, binds six chart series and
 * an axis strip line to fields and the shared view state by position, hooks the chart's legend,
 * mouse and paint events, and tags each periodicity menu item with the interval it selects.
 * Setting Portfolio applies hedge settings and flags a full redraw, while Periodicity writes go
 * through SetPeriodicity. A static offset, shared by every instance, is exposed as AverageValue,
 * adjusted on full redraw and reset to zero on dispose.
 */
using calneVo;
using galdaLio;
using beeUI;
using DataFeed;
using IxroLio.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
  internal sealed partial class ChartPartControl2 : AbstractPartControl
  {
    /// <summary>
    /// Static, so all instances read and write one value; disposing any instance zeroes it for the
    /// others.
    /// </summary>
    private static double MinimumOffset;
    private string cachedPeriodicity;
    private Series equitySeries;
    private Series drawdownSeries;
    private Series atNowSeries;
    private Color enabledColor;
    private Color disabledColor;
    private Color accentColor;
    private IContainer components;
    private Chart chart;
    private ToolStripMenuItem contextMenuItem;
    private ToolStripMenuItem hideMenuItem;
    private ToolStripMenuItem exportMenuItem;
    private ToolStripMenuItem menuDaily;
    private Panel expositionPanel;
    private Panel chartPanel;
    private beeTableLayoutPanel summaryLayout;
    private Label headerLabel1;
    private Label headerLabel2;
    private Label headerLabel3;
    private Label headerLabel4;
    private beeTableLayoutPanel detailLayout;
    private Label detailLabelOne;
    private Label detailLabelTwo;
    private Label dateLabel;
    private Label detailLabelFour;
    private Label changeLabel;
    private System.Windows.Forms.Timer refreshTimer;
    private Label detailLabel;
    private Label countLabel;
    private Label averageLabel;
    private Label footerLabel;
    private ChartPartControl4.ChartViewState state = new ChartPartControl4.ChartViewState();

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override StrategyContext Strategy
    {
      get => base.Strategy;
      set
      {
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PortfolioData Portfolio
    {
      get => this.state.Portfolio;
      set
      {
        // Assigning the same portfolio again is a no-op, so no hedge recalculation or redraw is
        // triggered.
        if (value == this.state.Portfolio)
          return;
        // Stored before ApplyHedgeSettings runs, so that call already sees the new portfolio.
        this.state.Portfolio = value;
        this.ApplyHedgeSettings();
        this.m_fullRedrawRequired = true;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PeriodicityPair Periodicity
    {
      get => this.state.Periodicity;
      // Writes are delegated to SetPeriodicity rather than stored directly.
      set => this.SetPeriodicity(value);
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public static double AverageValue => ChartPartControl2.MinimumOffset;

    public ChartPartControl2()
    {
      // Default of one daily bar; menuDaily is checked at the end of the constructor to match it.
      this.state.Periodicity = new PeriodicityPair(DataFeed.Periodicity.Daily, 1);
      this.cachedPeriodicity = TextDecoder.LookupString(1020528883, 14, 6);
      // Starts at -1, outside the range of any valid point index.
      this.state.SelectedIndex = -1;
      // Created unsignaled; Dispose releases it.
      this.state.RenderCompleted = new ManualResetEvent(false);
      this.enabledColor = ChartPartControl3.ResolveColor('Ȭ', 'ȕ');
      this.disabledColor = VarSettingsControl.ColorFromIndex(490, 412);
      this.state.HighlightColor = HedgeSettingsControl.ColorFromSeed(123, 99);
      this.accentColor = VarSettingsControl.ColorFromIndex(380, 267);
      // Must run before the series lookups below, which index the chart's series collection.
      this.InitializeCharts();
      CurrencyRateControl.InitChart(this.chart, '\u0089', 'í');
      // Series are taken by position 0 to 5, so the order in which the chart's series are created
      // must match these assignments.
      this.state.PriceSeries = this.chart.Series[0];
      this.state.VolumeSeries = this.chart.Series[1];
      this.state.TrendSeries = this.chart.Series[2];
      this.equitySeries = this.chart.Series[3];
      this.drawdownSeries = this.chart.Series[4];
      this.atNowSeries = this.chart.Series[5];
      this.state.ReferenceLine = this.chart.ChartAreas[0].AxisX.StripLines[0];
      // The null check only guards the Interval assignment; the indexer above is evaluated first.
      if (this.state.ReferenceLine != null)
        this.state.ReferenceLine.Interval = double.NegativeInfinity;
      this.ClearLabels();
      this.state.LowLabel.Text = string.Empty;
      this.averageLabel.Text = string.Empty;
      this.footerLabel.Text = string.Empty;
      this.chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(this.BuildLegendItems);
      this.chart.MouseClick += new MouseEventHandler(this.ToggleLegendSeries);
      this.chart.Click += new EventHandler(this.OnSelectionCleared);
      this.chart.MouseMove += new MouseEventHandler(this.UpdateHoverIndex);
      this.chart.PrePaint += new EventHandler<ChartPaintEventArgs>(this.PaintMarkers);
      // Each menu item's Tag holds the periodicity it selects, ranging from one minute up to one
      // week.
      this.state.ZoomInMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutely, 1);
      this.contextMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutely, 5);
      this.state.ZoomOutMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutely, 10);
      this.state.ResetZoomMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutely, 15);
      this.state.ExportMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutely, 30);
      this.state.PrintMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hourly, 1);
      this.state.SettingsMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hourly, 2);
      this.hideMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hourly, 4);
      this.menuDaily.Tag = new PeriodicityPair(DataFeed.Periodicity.Daily, 1);
      this.exportMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Weekly, 1);
      this.menuDaily.Checked = true;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.state.RenderCompleted != null)
        {
          // Disposed and then nulled, so a repeated Dispose call skips it.
          this.state.RenderCompleted.Dispose();
          this.state.RenderCompleted = null;
        }
        if (this.components != null)
        {
          this.components.Dispose();
          this.components = null;
        }
        // References are dropped so the disposed control no longer holds the portfolio or chart
        // objects.
        this.state.Portfolio = (PortfolioData) null;
        this.state.Periodicity = (PeriodicityPair) null;
        this.state.PriceSeries = (Series) null;
        this.state.VolumeSeries = (Series) null;
        this.state.TrendSeries = (Series) null;
        this.equitySeries = (Series) null;
        this.drawdownSeries = (Series) null;
        this.atNowSeries = (Series) null;
        this.state.ReferenceLine = (StripLine) null;
        ChartPartControl2.MinimumOffset = 0.0;
      }
      base.Dispose(disposing);
    }

    protected override void WndProc(ref Message m)
    {
      // This message is consumed here: the chart is repainted and the base handler never sees it.
      if (m.Msg == 1025)
      {
        this.chart.Invalidate();
        return;
      }
      base.WndProc(ref m);
    }

    protected override void INT_AutoSize()
    {
      base.INT_AutoSize();
    }

    protected override void INT_FullRedraw()
    {
      // Only a magnitude above double.Epsilon is updated, so a value at or near zero is left
      // unchanged; otherwise it is replaced with the result of XAverage called with 0.0 and 50.
      if (Math.Abs(ChartPartControl2.MinimumOffset) > double.Epsilon)
        ChartPartControl2.MinimumOffset = ChartPartControl2.MinimumOffset.XAverage(0.0, 50);
    }
  }
}
