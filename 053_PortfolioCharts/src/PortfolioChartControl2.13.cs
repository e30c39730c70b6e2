/*
 * Plots one line series per non-suspended strategy of a PortfolioData on a chart, with a range
 * slider that spans the point index of the longest series. Setting Portfolio applies the chart
 * settings and raises the full-redraw flag. INT_FullRedraw rebuilds the series in strategy-key
 * order, calls INT_Redraw, and then always resets the slider and updates the static redraw timing
 * exposed as ElapsedMs. Periodicity, the redraw event, legend cells and open history editors live
 * in chartState, which Dispose closes or releases.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.UI;
using IxroLio.UI.Forms.Portfolio;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts;

internal sealed partial class PortfolioChartControl2 : AbstractPartControl
{
    private ChartDisplayMode chartMode;

    private string title;

    private int selectedIndex;

    private Color accentColor2;

    private Color accentColor;

    private Color borderColor;

    private PortfolioData portfolioData;

    /// <summary>
    /// Static, so all instances share it; zero means no timing has been taken yet. Any instance's
    /// Dispose sets it back to zero.
    /// </summary>
    private static double BaseOffset;

    private Control hostControl;

    private beeTableLayoutPanel layoutPanel;

    private Label headerLabel;

    private Label footerLabel;

    private Label titleLabel;

    private Label statusLabel;

    private Chart chart;

    private ToolStripMenuItem exportMenuItem;

    private ToolStripMenuItem period2HourItem;

    private ToolStripMenuItem contextMenuItem;

    private ToolStripMenuItem periodWeekItem;

    private ToolStripMenuItem periodCustomItem;

    private PanelEx toolbarPanel;

    private NHRangeSlider rangeSlider;

    private EventBinder.ChartPanelState chartState;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public PortfolioData Portfolio
    {
        get
        {
            return portfolioData;
        }
        set
        {
            // Null is accepted here; INT_FullRedraw then clears the chart and returns early.
            portfolioData = value;
            UpdateChartFromSettings();
            m_fullRedrawRequired = true;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public override StrategyContext Strategy
    {
        // The getter always returns null, and the setter stores null in the base field whatever
        // value is passed.
        get
        {
            return null;
        }
        set
        {
            strategy = null;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public PeriodicityPair Periodicity
    {
        get
        {
            return chartState.Periodicity;
        }
        // Assignment goes through OnPeriodicityChanged instead of writing chartState.Periodicity
        // directly.
        set
        {
            OnPeriodicityChanged(value);
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public static double ElapsedMs => BaseOffset;

    /// <summary>
    /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
    /// thread's queue.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetFocus")]
    private static extern IntPtr GetFocus();

    public PortfolioChartControl2()
    {
        // chartState must exist first because the lines below fill its fields; the default
        // periodicity is one daily bar.
        chartState = new EventBinder.ChartPanelState();
        chartState.Periodicity = new PeriodicityPair(DataFeed.Periodicity.Daily, 1);
        // With all inputs zero this gives a placeholder such as "0 0.0% 0", with the separators of
        // the current culture.
        title = $"{string.Format("{0:N0}", 0)} {string.Format("{0:N1}", 0.0)}% {0}";
        selectedIndex = -1;
        // The redraw event starts unsignaled.
        chartState.RedrawEvent = new ManualResetEvent(initialState: false);
        accentColor2 = ColorTranslator.FromHtml("#390700");
        accentColor = ColorTranslator.FromHtml("#0266aa");
        Color highlightColor = ColorTranslator.FromHtml("#c82c1d");
        chartState.HighlightColor = highlightColor;
        borderColor = ColorTranslator.FromHtml("#f0e683");
        chartState.LegendCells = new ConcurrentDictionary<Series, LegendCell>();
        // DateTime.MaxValue is the starting point for a running minimum, since any real date is
        // earlier; INT_FullRedraw resets it the same way.
        chartState.MinDate = DateTime.MaxValue;
        chartState.HistoryEditors = new Dictionary<StrategyContext, frmPortfolioHistoryDataEditor>();
        // The chart, labels and menu items used below are created here, so none of them can be
        // touched before this call.
        InitializeComponent();
        CurrencyRateControl.InitChart(chart, '\u030B', '\u036F');
        strategy = null;
        // Each label's Tag holds its ChartDisplayMode, so the mode can be read back from the label
        // itself.
        chartState.SummaryLabel.Tag = ChartDisplayMode.Summary;
        titleLabel.Tag = ChartDisplayMode.Title;
        chartState.ValueLabel.Tag = ChartDisplayMode.Value;
        chartState.ProfitLabel.Tag = ChartDisplayMode.Profit;
        statusLabel.Tag = ChartDisplayMode.Status;
        chartState.ReturnLabel.Tag = ChartDisplayMode.Return;
        headerLabel.Tag = ChartDisplayMode.Header;
        chartState.CashLabel.Tag = ChartDisplayMode.Cash;
        chartState.ExposureLabel.Tag = ChartDisplayMode.Exposure;
        chartState.MarginLabel.Tag = ChartDisplayMode.Margin;
        footerLabel.Tag = ChartDisplayMode.Footer;
        ApplyColors();
        // The first chart area must have at least one X-axis strip line, because the index is read
        // before the null check.
        chartState.CurrentStripLine = chart.ChartAreas[0].AxisX.StripLines[0];
        if (chartState.CurrentStripLine != null)
        {
            chartState.CurrentStripLine.Interval = double.NegativeInfinity;
        }
        // MouseDown gets two handlers, and they run in the order they are attached.
        chart.CustomizeLegend += OnCustomizeLegend;
        chart.MouseDown += OnChartMouseDown;
        chart.MouseMove += OnChartMouseMove;
        chart.MouseEnter += FocusActiveControl;
        chart.DoubleClick += OnRefreshTick;
        chart.MouseDown += OnRangeSliderMouseWheel;
        chart.PrePaint += OnChartPaint;
        // The chart starts with no series until INT_FullRedraw adds one per strategy.
        chart.Series.Clear();
        // Each periodicity menu item carries the PeriodicityPair it selects in its Tag.
        chartState.Minute1Item.Tag = new PeriodicityPair(DataFeed.Periodicity.Minute, 1);
        chartState.Minute5Item.Tag = new PeriodicityPair(DataFeed.Periodicity.Minute, 5);
        chartState.Minute10Item.Tag = new PeriodicityPair(DataFeed.Periodicity.Minute, 10);
        chartState.Minute15Item.Tag = new PeriodicityPair(DataFeed.Periodicity.Minute, 15);
        chartState.Minute30Item.Tag = new PeriodicityPair(DataFeed.Periodicity.Minute, 30);
        chartState.Hour1Item.Tag = new PeriodicityPair(DataFeed.Periodicity.Hourly, 1);
        exportMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hourly, 2);
        period2HourItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hourly, 4);
        contextMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Daily, 1);
        periodWeekItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Weekly, 1);
        // This is the daily-1 item, which matches the default periodicity set at the start of the
        // constructor.
        contextMenuItem.Checked = true;
        UIStyler.SetMetroStyle(rangeSlider);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The loop runs over a copy, so HistoryEditors can change while editors close without
            // breaking the enumeration.
            foreach (KeyValuePair<StrategyContext, frmPortfolioHistoryDataEditor> item in new Dictionary<StrategyContext, frmPortfolioHistoryDataEditor>(chartState.HistoryEditors))
            {
                frmPortfolioHistoryDataEditor value = item.Value;
                if (value != null)
                {
                    value.Close();
                }
            }
            // Members are nulled after release, and the null-conditional calls let a second
            // Dispose pass without error.
            chartState.RedrawEvent?.Dispose();
            chartState.RedrawEvent = null;
            chartState.LegendCells?.Clear();
            chartState.LegendCells = null;
            chartState.Components?.Dispose();
            chartState.Components = null;
            chartState.Periodicity = null;
            chartState.CurrentStripLine = null;
            portfolioData = null;
            chartState.SelectedLegendCell = null;
            BaseOffset = 0.0;
        }
        base.Dispose(disposing);
    }

    protected override void WndProc(ref Message m)
    {
        // Message 1025 only invalidates the chart and is not passed to the base procedure; every
        // other message goes to base.
        if (m.Msg == 1025)
        {
            chart.Invalidate();
        }
        else
        {
            base.WndProc(ref m);
        }
    }

    protected override void INT_FullRedraw()
    {
        // Times the whole rebuild, including INT_Redraw, and feeds BaseOffset in the finally
        // block.
        Stopwatch state = new Stopwatch();
        try
        {
            state.Restart();
            // The series are cleared and MinDate is reset before the null check, so a missing
            // portfolio or periodicity leaves an empty chart.
            chart.Series.Clear();
            chartState.MinDate = DateTime.MaxValue;
            if (portfolioData?.Strategies == null || chartState.Periodicity == null)
            {
                return;
            }
            // The chart must have at least three titles; the third shows a decoded prefix followed
            // by the periodicity text.
            chart.Titles[2].Text = string.Concat(DecodeText(2, 975719482, null), chartState.Periodicity.ToString());
            // Sorting by key keeps the series order stable; for example, keys "B" and "A" add A's
            // series first.
            foreach (KeyValuePair<string, StrategyContext> item in from entry in portfolioData.Strategies
                orderby entry.Key
                select entry)
            {
                // Suspended strategies get no series at all.
                if (!item.Value.IsSuspended)
                {
                    object obj = item.Value.Name;
                    Series series = new Series();
                    series.Name = obj as string;
                    series.ChartType = SeriesChartType.Line;
                    series.Color = item.Value.Color;
                    series.BorderColor = item.Value.Color;
                    series.BorderWidth = 3;
                    // Strategy lines are plotted against the secondary Y axis.
                    series.YAxisType = AxisType.Secondary;
                    series.XAxisType = AxisType.Primary;
                    // The Tag holds the dictionary key, so a series can be mapped back to its
                    // strategy.
                    series.Tag = item.Key;
                    series.Enabled = !item.Value.IsSuspended;
                    chart.Series.Add(series);
                }
            }
            // Runs only after every series is in place, so the redraw sees the full set.
            INT_Redraw();
        }
        finally
        {
            state.Stop();
            // This runs on every path, including the early return, so the slider always matches
            // the points of the longest series.
            rangeSlider.Minimum = 0.0;
            if (portfolioData?.Strategies != null)
            {
                // Uses the point count of the longest series, or 0 when no series was added.
                int count = chart.Series.Count > 0 ? chart.Series.Max(s => s.Points.Count) : 0;
                // The maximum is at least 1, so a chart with no points still gives a valid 0 to 1
                // range instead of 0 to 0. For example, 7 points give 0 to 7.
                rangeSlider.Maximum = ((count > 0) ? count : 1);
            }
            else
            {
                rangeSlider.Maximum = 1.0;
            }
            // After each rebuild the slider selects its whole range.
            rangeSlider.Range = new NRange1DD(0.0, rangeSlider.Maximum);
            // The first timing is stored as is; later ones are blended into the current value
            // through XAverage with a length of 50.
            if (Math.Abs(BaseOffset) < double.Epsilon)
            {
                BaseOffset = state.ElapsedMilliseconds;
            }
            else
            {
                BaseOffset = BaseOffset.XAverage((double)state.ElapsedMilliseconds, 50);
            }
        }
    }
}
