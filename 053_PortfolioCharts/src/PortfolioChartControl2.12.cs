/*
 * Hosts a WinForms chart that draws one line series per non-simulated strategy of the assigned
 * portfolio, plus labels, a periodicity context menu and a range slider. The constructor sets
 * colours, tags labels and menu items, and hooks chart events. Setting Portfolio only flags a full
 * redraw; INT_FullRedraw later rebuilds the series, calls INT_Redraw, resets the slider to the
 * full point range and folds its own run time into a static average shared by every instance. A
 * custom window message triggers a cheap repaint without a rebuild.
 */
using System;
using System.ComponentModel;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using beeUI;
using DataFeed;
using IxroLio.Portfolio.Properties;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using IxroLio.UI.Forms.Portfolio;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts;

internal sealed partial class PortfolioChartControl2 : AbstractPartControl
{
    /// <summary>
    /// Win32 call that returns the handle of the window holding keyboard focus for the calling
    /// thread's message queue.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetFocus")]
    private static extern IntPtr GetFocus();

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override StrategyContext Strategy
    {
        // Always reads as null; the setter clears the stored strategy whatever value is passed.
        get { return null; }
        set
        {
            strategy = null;
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PortfolioData Portfolio
    {
        get { return portfolio; }
        set
        {
            portfolio = value;
            // Settings are applied at once, but the series are not rebuilt here; the flag asks for
            // INT_FullRedraw to run later.
            ApplyChartSettings();
            m_fullRedrawRequired = true;
        } 
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PeriodicityPair Periodicity
    {
        get { return periodicity; }
        // Routed through ApplyPeriodicity rather than assigned directly.
        set { ApplyPeriodicity(value); }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public static double AverageRedrawMilliseconds => defaultScale; 

    private ChartLoadState chartMode;
    private PortfolioData portfolio;
    private PeriodicityPair periodicity;

    private string displayText;
    /// <summary>
    /// Starts at -1.
    /// </summary>
    private int selectedIndex;
    /// <summary>
    /// Created unsignaled in the constructor and disposed in Dispose.
    /// </summary>
    private System.Threading.ManualResetEvent stopEvent;
    private Color accentColor;
    private Color m_PrimaryColor;
    private Color m_SecondaryColor;
    private Color m_HighlightColor;
    private Dictionary<StrategyContext, frmPortfolioHistoryDataEditor> openForms;
    /// <summary>
    /// Concurrent map from each series to its legend cell; it is cleared and dropped on dispose.
    /// </summary>
    private ConcurrentDictionary<Series, LegendCell> m_DrawLegend;
    private LegendCell legendCell;
    /// <summary>
    /// Static, so redraw timings from all instances feed one running value; zero means no timing
    /// has been taken yet.
    /// </summary>
    private static double defaultScale;
    private StripLine oZeroLine;
    /// <summary>
    /// MaxValue is the value written whenever a full redraw starts.
    /// </summary>
    private DateTime m_RedrawScheduled;

    private IContainer components;
    private beeTableLayoutPanel layoutPanel;
    private Label captionLabel;
    private Label subtitleLabel;
    private Label titleLabel;
    private Label statusLabel;
    private Label nameLabel;
    private Label valueLabel;
    private Label changeLabel;
    private Label dateLabel;
    private Label minimumLabel;
    private Label maximumLabel;
    private Label averageLabel;
    private Chart chart;
    private System.Windows.Forms.Timer refreshTimer;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem tickToolStripMenuItem;
    private ToolStripMenuItem bars5sToolStripMenuItem;
    private ToolStripMenuItem bars10sToolStripMenuItem;
    private ToolStripMenuItem dailyMenuItem;
    private ToolStripMenuItem itemUnit30;
    private ToolStripMenuItem copyMenuItem;
    private ToolStripMenuItem bars2minToolStripMenuItem;
    private ToolStripMenuItem bars4minToolStripMenuItem;
    private ToolStripMenuItem barsHourlyToolStripMenuItem;
    private ToolStripMenuItem customMenuItem;
    private ToolStripMenuItem exportMenuItem;
    private ToolStripSeparator menuSeparator;
    private ToolStripMenuItem printMenuItem;
    private NRangeSlider rangeSlider1;
    
    #region Form Initializer
    public PortfolioChartControl2()
    {
        // Default periodicity of one hour, matched by the hourly menu item being checked below.
        periodicity = new PeriodicityPair(DataFeed.Periodicity.Hours, 1);
        displayText = Resources.BarStyleExposure;
        selectedIndex = -1;
        stopEvent = new System.Threading.ManualResetEvent(false);
        m_PrimaryColor = SecurityBuilder.PickColor(610, 529);
        m_SecondaryColor = AlignmentHelper.GetColor('j', 86);
        accentColor = ctlGreeksHistogram.GetColor('\u01DC', 397);
        m_HighlightColor = ctlGreeksHistogram.GetColor('\u02D2', 640);
        m_DrawLegend = new ConcurrentDictionary<Series, LegendCell>();
        m_RedrawScheduled = DateTime.MaxValue;
        openForms = new Dictionary<StrategyContext, frmPortfolioHistoryDataEditor>();

        // Colours and the other fields above are set before the designer code runs, and everything
        // below needs the controls it creates.
        InitializeComponent();

        MontecarloSettingsPanel.InitializeChart(chart, 292, 316);
        strategy = null;

        // Each label is tagged with its ChartLoadState value before ApplyFormatting runs.
        nameLabel.Tag = ChartLoadState.Name;
        valueLabel.Tag = ChartLoadState.Value;
        changeLabel.Tag = ChartLoadState.Change;
        dateLabel.Tag = ChartLoadState.Date;
        statusLabel.Tag = ChartLoadState.Status;
        minimumLabel.Tag = ChartLoadState.Minimum;
        maximumLabel.Tag = ChartLoadState.Maximum;
        captionLabel.Tag = ChartLoadState.Caption;
        averageLabel.Tag = ChartLoadState.Average;
        subtitleLabel.Tag = ChartLoadState.Subtitle;
        titleLabel.Tag = ChartLoadState.Title;
        ApplyFormatting();

        // Takes the first strip line on the Y axis and sets its offset to negative infinity.
        oZeroLine = chart.ChartAreas[0].AxisY.StripLines[0];
        if (oZeroLine != null)
            oZeroLine.IntervalOffset = double.NegativeInfinity;

        chart.CustomizeLegend += OnCustomizeLegend;
        chart.MouseDown += OnChartMouseDown;
        chart.MouseMove += OnChartMouseMove;
        chart.MouseEnter += OnFocusCheck;
        chart.MouseLeave += ResetLegendSelection;
        chart.MouseWheel += OnSliderMouseWheel;
        chart.PrePaint += OnChartPaint;
        // Drops any series left by the chart setup, so only INT_FullRedraw adds series.
        chart.Series.Clear();

        // Each periodicity menu item carries its PeriodicityPair in Tag; for example the 2-minute
        // item holds (Minutes, 2).
        tickToolStripMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Seconds, 1);
        bars5sToolStripMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Seconds, 5);
        bars10sToolStripMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Seconds, 10);
        dailyMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Seconds, 15);
        itemUnit30.Tag = new PeriodicityPair(DataFeed.Periodicity.Seconds, 30);
        copyMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutes, 1);
        bars2minToolStripMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutes, 2);
        bars4minToolStripMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutes, 4);
        barsHourlyToolStripMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hours, 1);
        customMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Days, 1);
        barsHourlyToolStripMenuItem.Checked = true;

        UIStyler.SetMetroStyle(rangeSlider1);
    }
    #endregion

    #region Other Event Handlers
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Closes forms from a copy of the dictionary, so entries can be removed while forms
            // close without breaking the loop.
            foreach (var frm in new Dictionary<StrategyContext, frmPortfolioHistoryDataEditor>(openForms))
                frm.Value?.Close();

            if (stopEvent != null)
            {
                stopEvent.Dispose();
                stopEvent = null;
            }
            if (m_DrawLegend != null)
            {
                m_DrawLegend.Clear();
                m_DrawLegend = null;
            }
            if (components != null)
            {
                components.Dispose();
                components = null;
            }
            periodicity = null;
            oZeroLine = null;
            portfolio = null;
            legendCell = null;
            // Resetting the shared static means the next redraw in any instance re-seeds the
            // average from a single timing.
            defaultScale = 0d;
        }
        base.Dispose(disposing);
    }
    protected override void WndProc(ref Message m)
    {
        // 0x0401 is WM_USER + 1, a custom message.
        const int WM_REFRESH_CHART = 0x0401;
        if (m.Msg == WM_REFRESH_CHART)
        {
            // Only invalidates the chart, so a repaint happens without rebuilding series; the
            // message is not passed to the base handler.
            this.chart.Invalidate();
            return;

        }
        else
            base.WndProc(ref m);
    }
    #endregion

    #region Barsticks visualization
    protected override void INT_FullRedraw()
    {
        Stopwatch sw = new Stopwatch();
        try
        {
            sw.Restart();
            // Series are rebuilt from scratch on every full redraw, so stale strategies disappear.
            chart.Series.Clear();
            m_RedrawScheduled = DateTime.MaxValue;

            // Leaving early still runs the finally block, which resets the slider and records the
            // timing.
            if (portfolio == null || portfolio.Strategies == null || periodicity == null)
                return;

            // The third chart title shows the current periodicity.
            chart.Titles[2].Text = string.Format(Resources.PeriodicityTitleFormat, periodicity.ToString());

            // Ordering by key gives series a stable order from one redraw to the next.
            var strategies = portfolio.Strategies.OrderBy(x => x.Key);
            foreach (var ctx in strategies)
            {
                // Simulated strategies get no series, so every series added below is enabled.
                if (ctx.Value.Simulated())
                    continue;
                var otc = new Series();
                otc.Name = ctx.Value.Name;
                otc.ChartType = SeriesChartType.Line;
                otc.Color = ctx.Value.DisplayColor;
                otc.BorderColor = ctx.Value.DisplayColor;
                otc.BorderWidth = 3;
                otc.XAxisType = AxisType.Primary;
                // Lines are plotted against the secondary Y axis; Tag keeps the strategy key so a
                // series can be traced back to its entry in the portfolio.
                otc.YAxisType = AxisType.Secondary;
                otc.Tag = ctx.Key;
                otc.Enabled = !ctx.Value.Simulated();

                chart.Series.Add(otc);
            }

            // Runs after the series exist, so INT_Redraw sees the full set.
            INT_Redraw();
        }
        finally
        {
            sw.Stop();

            rangeSlider1.Minimum = 0;
            // Counts the points of the longest series, with a floor of 1 so the range is never
            // empty. For example, no points gives 0..1 and 4 points gives 0..4.
            rangeSlider1.Maximum = portfolio == null || portfolio.Strategies == null || chart.Series.Count < 1
                ? 1
                : Math.Max(chart.Series.Max(s => s.Points.Count), 1);

            // Each full redraw resets the visible range to the whole span, discarding any zoom on
            // the slider.
            rangeSlider1.Range = new NRange1DD(0, rangeSlider1.Maximum);
            // The first timing seeds the average; later ones are blended in with XAverage using
            // 50. For example, a first run of 40 ms sets the value to 40 directly.
            if (Math.Abs(defaultScale) < double.Epsilon)
            {
                defaultScale = sw.ElapsedMilliseconds;
            }
            else
            {
                defaultScale = defaultScale.XAverage(sw.ElapsedMilliseconds, 50);
            }
        }
    }
    #endregion

}
