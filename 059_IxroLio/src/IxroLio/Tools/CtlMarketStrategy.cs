/*
 * Hosts a strategy chart and grid around a DpdCalculator built from a data feed and a symbol. Each
 * constructor sets up the chart, grid and theme and builds a cached title string. When both a feed
 * and a symbol are given, it also creates the calculator and subscribes ShowError and
 * PopulateStrategyReport to its OnError and OnRedraw events. OnRefreshRequested2 swaps that
 * calculator for a fresh one with the same feed and symbol, but declines while the last update is
 * under an hour old. Dispose tears the calculator down and sets chartView.IsRunning, which the
 * IsDisposed property reads.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools.Forms;
using PremiumIntelligenceUi;
using beeUI;

namespace IxroLio.Tools
{
    public partial class ctlMarketStrategy : UserControl
    {
        #region Variables
        /// <summary>
        /// Built only after the constructor has made sure the handle exists, so it wraps this
        /// control's window handle.
        /// </summary>
        private readonly HandleRef ControlHandle;
        /// <summary>
        /// Managed id of the thread that ran the constructor, which is the thread that created the
        /// handle.
        /// </summary>
        private readonly int ThreadId;
        private bool isBusy;
        private bool isInitialized;
        private string lastFilePath = string.Empty;
        private ConcurrentDictionary<double, double> priceCache = new ConcurrentDictionary<double, double>();
        private CrossHairHelper crossHairHelper = new CrossHairHelper();

        private int hoverIndex = -1;
        private readonly string cachedTitle = string.Empty;

        private IContainer components;
        private SaveFileDialog saveDialog;
        private beeDoubleInput strikeStepInput;
        private ButtonX actionButton;
        private PanelEx settingsPanel;
        private beeSuperGrid dataGrid;
        private GridColumn priceColumn;
        private ExpandableSplitter leftSplitter;
        private ExpandableSplitter rightSplitter;
        /// <summary>
        /// Holds the calculator, payoff chart and notes box the control works on. Sequence starts
        /// at -1 and Interval at 1, and IsRunning is the flag that IsDisposed reads.
        /// </summary>
        private SymbolGridControl.ChartPanelControls chartView = new SymbolGridControl.ChartPanelControls
        {
            SharedState = new ThreadSafeObject<object>(null),
            Interval = 1,
            Title = string.Empty,
            Sequence = -1
        };
        #endregion

        #region Designer Methods
        private void OnRefreshRequested2(object sender, EventArgs e)
        {
            // Stays false unless a new calculator is made, so every path that cannot rebuild falls
            // through to the error dialog at the end. The under-an-hour branch returns early and
            // shows only its own dialog.
            bool doRedraw = false;

            if (chartView.Calculator != null)
            {
                TimeSpan elapsed = DateTime.Now - chartView.Calculator.LastUpdate;
                if (elapsed.TotalHours < 1d)
                {
                    // Wait value passed to the dialog: 60 minus what GetDurationInUnit yields for
                    // elapsed, then rounded. For example, a result of 20.4 gives 39.6, which
                    // rounds to 40.
                    int delay = (int)Math.Round(60d - GetDurationInUnit(ref elapsed, '¿', '£'));

                    IxroLio.Tools.Resources.ctlMontecarlo.ShowTaskDialog<IWin32Window, string, string>(Resources.ctlMarketStrategy.GetLabelText(),
                                                                                                       string.Format(Resources.ctlMarketStrategy.GetErrorText(), delay.ToString(), Resources.ctlMarketStrategy.GetHintText()),
                                                                                                       true, null, 190, '\u009F');
                    return;
                }

                var dataFeed = chartView.Calculator.Datafeed;
                var symbol = chartView.Calculator.Symbol;
                // The is test is also false for a null feed, so a missing feed or symbol leaves
                // doRedraw false.
                if (dataFeed is IDataFeed && symbol != null)
                {
                    // Clears the old results from the input, button, notes, grid, chart series and
                    // titles before the new calculator redraws.
                    lastFilePath = symbol.Name;
                    strikeStepInput.Value = 0d;
                    actionButton.Enabled = false;
                    chartView.NotesBox.Text = string.Empty;
                    dataGrid.PrimaryGrid.Rows.Clear();

                    var series = chartView.PayoffChart.Series[0];
                    if (series != null)
                        series.Points.Clear();

                    chartView.PayoffChart.Titles[0].Visible = true;
                    chartView.PayoffChart.Titles[1].Text = lastFilePath;
                    chartView.PayoffChart.Titles[2].Text = string.Empty;
                    chartView.PayoffChart.ChartAreas[0].AxisX.StripLines[0].IntervalOffset = 0d;

                    // Handlers are removed before Dispose so the old calculator can no longer call
                    // ShowError or PopulateStrategyReport on this control. The new calculator is
                    // then wired the same way as in the constructors.
                    chartView.Calculator.OnError -= new DpdCalculator.OnErrorDelegate(ShowError);
                    chartView.Calculator.OnRedraw -= new DpdCalculator.OnRedrawDelegate(PopulateStrategyReport);
                    chartView.Calculator.Dispose();
                    chartView.Calculator = null;

                    chartView.Calculator = new DpdCalculator(dataFeed, symbol, true);
                    chartView.Calculator.OnError += new DpdCalculator.OnErrorDelegate(ShowError);
                    chartView.Calculator.OnRedraw += new DpdCalculator.OnRedrawDelegate(PopulateStrategyReport);
                    doRedraw = true;
                }
            }

            if (!doRedraw)
                beeDialogs.ShowTaskError(Resources.ctlMarketStrategy.GetHeaderText(), Resources.ctlMarketStrategy.GetDescription(), true, null);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool IsDisposed
        {
            get
            {
                // Non-short-circuit OR of two flags: true once base disposal has happened or once
                // chartView.IsRunning is set, which Dispose does as its last step.
                return chartView.IsRunning | base.IsDisposed;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DataFeed.SymbolSelection Symbol
        {
            get
            {
                // Null when the constructor got no feed or symbol, or after Dispose has cleared
                // the calculator.
                if (chartView.Calculator != null)
                {
                    return chartView.Calculator.Symbol;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region Constructors (special)
        public ctlMarketStrategy(DataFeed.IDataFeed df, DataFeed.SymbolSelection symbol, string imageFolder)
        {
            InitializeComponent();
            IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.InitializeControl<Control>(this, 751, '˺');
            // The handle is created here so Handle is read from an existing window, and
            // ControlHandle and ThreadId both belong to the constructing thread.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            ControlHandle = new HandleRef(this, Handle);
            ThreadId = Thread.CurrentThread.ManagedThreadId;

            frmOptionEvaluator.InitializeChart<Chart>(chartView.PayoffChart, 789, 802);
            DoubleBuffered = true;
            chartView.PayoffChart.Visible = true;
            chartView.Title = imageFolder;
            actionButton.Enabled = false;
            strikeStepInput.Value = 0d;
            chartView.PayoffChart.ChartAreas[0].AxisX.StripLines[0].IntervalOffset = 0d;
            dataGrid.Font = Font;
            dataGrid.PrimaryGrid.ShowRowHeaders = false;
            ApplyChartTheme();

            // Assembles cachedTitle from looked-up string pieces. One piece depends on whether the
            // canvas colour's luminance is above 127, so light and dark themes get different text.
            // This is the only assignment to the readonly field apart from its initializer.
            var sb = new StringBuilder();
            sb.Append(frmVolatilityCalculator.LookupString(typeof(ctlOptionEvaluator.OptionEvaluatorViewMode), 3, 518044678));
            if (PremiumEntryList.GetColorLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor, 235, 'Ë') > 127)
                sb.Append(frmVolatilityCalculator.LookupString(typeof(SkewCalculator.StrikeBelowFilter), 2, 518044761));
            else
                sb.Append(ctlMontecarlo.GetCachedString(2, 17, 300327577));
            sb.Append(SymbolGridControl.DecodeString(151282538, 6, 10));
            sb.Append(ctlMontecarlo.GetCachedString(3, 0, 300327267));
            sb.Append(SymbolGridControl.DecodeString(151282660, 3, 14));
            sb.Append(ctlMontecarlo.GetCachedString(7, 24, 300327260));
            sb.AppendLine(SymbolGridControl.DecodeString(151282630, 2, 15));
            cachedTitle = sb.ToString();

            // Without both a feed and a symbol no calculator is made. An error dialog is shown
            // instead, Symbol then returns null, and a later refresh reports its own error.
            if (df != null && symbol != null)
            {
                this.lastFilePath = symbol.Name;
                chartView.PayoffChart.Titles[1].Text = lastFilePath;
                chartView.PayoffChart.Titles[2].Text = string.Empty;
                chartView.Calculator = new DpdCalculator(df, symbol, true);
                chartView.Calculator.OnError += new DpdCalculator.OnErrorDelegate(ShowError);
                chartView.Calculator.OnRedraw += new DpdCalculator.OnRedrawDelegate(PopulateStrategyReport);
            }
            else
            {
                beeDialogs.ShowTaskError(Resources.ctlMarketStrategy.GetPlaceholderText(), Resources.ctlMarketStrategy.GetFooterText(), true, null);
            }
        }

        /// <summary>
        /// Same setup as the other constructor, except that strikeStep fills the input and is
        /// passed on to the DpdCalculator.
        /// </summary>
        public ctlMarketStrategy(DataFeed.IDataFeed df, DataFeed.SymbolSelection symbol, double strikeStep, string imageFolder)
        {
            // This call is required by the designer.
            InitializeComponent();
            IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.InitializeControl<Control>(this, 541, 'Ȉ');
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            ControlHandle = new HandleRef(this, Handle);
            ThreadId = Thread.CurrentThread.ManagedThreadId;

            frmOptionEvaluator.InitializeChart<Chart>(chartView.PayoffChart, 310, 257);
            DoubleBuffered = true;
            chartView.PayoffChart.Visible = true;
            chartView.Title = imageFolder;
            actionButton.Enabled = false;
            strikeStepInput.Value = strikeStep;
            chartView.PayoffChart.ChartAreas[0].AxisX.StripLines[0].IntervalOffset = 0d;
            dataGrid.Font = Font;
            dataGrid.PrimaryGrid.ShowRowHeaders = false;
            ApplyChartTheme();

            var sb = new StringBuilder();
            sb.Append(frmVolatilityCalculator.LookupString(typeof(ctlMontecarlo.SimulationContext), 3, 518044678));
            if (PremiumEntryList.GetColorLuminance(StyleManager.MetroColorGeneratorParameters.CanvasColor, 551, 'ȇ') > 127)
                sb.Append(frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Resources.CtlPremiumIntelligence), 2, 518044761));
            else
                sb.Append(ctlMontecarlo.GetCachedString(5, 6, 300327582));
            sb.Append(SymbolGridControl.DecodeString(151282532, 8, 13));
            sb.Append(ctlMontecarlo.GetCachedString(5, 7, 300327269));
            sb.Append(SymbolGridControl.DecodeString(151282671, 8, 1));
            sb.Append(ctlMontecarlo.GetCachedString(7, 27, 300327260));
            sb.AppendLine(SymbolGridControl.DecodeString(151282628, 0, 14));
            cachedTitle = sb.ToString();

            if (df != null && symbol != null)
            {
                lastFilePath = symbol.Name;
                chartView.PayoffChart.Titles[1].Text = lastFilePath;
                chartView.PayoffChart.Titles[2].Text = string.Empty;
                // The extra strikeStep argument is the only difference from the calculator built
                // in the first constructor.
                this.chartView.Calculator = new DpdCalculator(df, symbol, true, strikeStep);
                chartView.Calculator.OnError += new DpdCalculator.OnErrorDelegate(ShowError);
                chartView.Calculator.OnRedraw += new DpdCalculator.OnRedrawDelegate(PopulateStrategyReport);
            }
            else
            {
                beeDialogs.ShowTaskError(Resources.ctlMarketStrategy.GetPlaceholderText(), Resources.ctlMarketStrategy.GetFooterText(), true, null);
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Releases the calculator, designer components and price cache only on explicit disposal.
        /// Each is set to null afterwards, so a repeat call skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (chartView.Calculator != null)
                {
                    chartView.Calculator.Dispose();
                    chartView.Calculator = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                if (priceCache != null)
                {
                    priceCache.Clear();
                    priceCache = null;
                }
                crossHairHelper = null;
            }
            base.Dispose(disposing);
            // Set after base disposal on both the explicit and the finalizer path, so IsDisposed
            // reads true from here on.
            chartView.IsRunning = true;
        }
        #endregion
    }
}
