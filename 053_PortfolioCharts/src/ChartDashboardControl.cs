/*
 * Draws one payoff curve per security on a chart, computing the curves on a background task and
 * plotting them on the UI thread. INT_FullRedraw fills a ChartState with the price range from
 * Threshold and SettingValue, marks the control busy, and starts PayoffCalculator. A ChartState
 * placed in pendingState is applied when window message 1025 arrives. ApplyState styles each
 * security's series, adds its points, and clears the busy flag in its finally block, which lets
 * the next redraw start.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class ChartDashboardControl : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's message queue.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();
        /// <summary>
        /// Holds a computed ChartState for the UI thread; WndProc replaces it with null when it
        /// reads it.
        /// </summary>
        private readonly ThreadSafeObject<ChartState> pendingState = new ThreadSafeObject<ChartState>(null);
        private Control activeControl;
        private PortfolioData portfolioData;
        private int lastFocusedIndex;
        private int dragStartX;
        private double lastValue;
        private ConcurrentDictionary<ItemKind, bool> alertFlags;
        private IContainer components;
        private Chart chart;
        private Panel mainPanel;
        private Label headerLabel;
        private Label priceLabel;
        private Label volumeLabel;
        private Label footerLabel;
        private Label deltaLabel;
        private Label gammaLabel;
        private Label summaryLabel;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private ToolTip toolTip;
        private DevComponents.DotNetBar.PanelEx chartPanel;

        /// <summary>
        /// Plain pass-through to portfolioData; INT_FullRedraw does nothing while this is null.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio
        {
            get { return portfolioData; }
            set { portfolioData = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            // The getter always returns null and the setter ignores its value.
            get { return null; }
            set { }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public double Threshold
        {
            // Stored in axisMinimum, which becomes ChartState.priceMin, the x value of the first
            // plotted point.
            get { return axisMinimum; }
            set { axisMinimum = value; }
        }

        /// <summary>
        /// Lower end of the price axis, -5 until Threshold is set.
        /// </summary>
        private double axisMinimum = -5d;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public double SettingValue
        {
            // Kept in holdings.BarWidth, which INT_FullRedraw passes on as ChartState.priceMax.
            get { return holdings.BarWidth; }
            set { holdings.BarWidth = value; }
        }

        /// <summary>
        /// BarWidth starts at 5, so the default price range is -5 to 5.
        /// </summary>
        private RenameOptions.ChartControlSet holdings = new RenameOptions.ChartControlSet() { BarWidth = 5 };
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static double SharedValue
        {
            get { return cachedValue.Value; }
        }
        private static readonly ThreadSafeObject<double> cachedValue = new ThreadSafeObject<double>();

        public ChartDashboardControl()
        {
            // Each new control gets its own busy flag, starting false so the first full redraw can
            // run.
            this.holdings.IsBusy = new ThreadSafeBool(false);
            this.dragStartX = -1;
            this.lastValue = double.NaN;
            this.holdings.Opacity = double.NaN;
            alertFlags = new ConcurrentDictionary<ItemKind, bool>();
            holdings.Labels = new List<Label>();

            InitializeComponent();
            MontecarloSettingsPanel.InitializeChart(this.chart, 451, 475);
            this.chart.MouseWheel += new MouseEventHandler(this.OnChartMouseWheel);
            this.chart.MouseEnter += new EventHandler(this.OnFormActivated);
            this.chart.MouseLeave += new EventHandler(this.ResetActiveControl);
            this.chart.MouseMove += new MouseEventHandler(this.ChartMouseMove);
            this.chart.MouseDown += new MouseEventHandler(this.ChartMouseDown);
            this.chart.MouseUp += new MouseEventHandler(this.OnChartMouseUp);
            this.chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(this.RebuildLegend);

            // All eight item kinds start with their flag set to true.
            alertFlags[ItemKind.Strategies] = true;
            alertFlags[ItemKind.CashFlows] = true;
            alertFlags[ItemKind.Options] = true;
            alertFlags[ItemKind.Spreads] = true;
            alertFlags[ItemKind.Calls] = true;
            alertFlags[ItemKind.Puts] = true;
            alertFlags[ItemKind.Underlyings] = true;
            alertFlags[ItemKind.Hedges] = true;

            // Each label is tagged with one ItemKind, and the labels go into holdings.Labels in
            // the same order before RefreshLabelColors runs.
            holdings.strategiesLabel.Tag = ItemKind.Strategies;
            this.gammaLabel.Tag = ItemKind.CashFlows;
            this.headerLabel.Tag = ItemKind.Options;
            this.priceLabel.Tag = ItemKind.Spreads;
            holdings.hedgesLabel.Tag = ItemKind.Calls;
            this.volumeLabel.Tag = ItemKind.Puts;
            this.footerLabel.Tag = ItemKind.Underlyings;
            this.deltaLabel.Tag = ItemKind.Hedges;

            holdings.Labels.Add(holdings.strategiesLabel);
            holdings.Labels.Add(gammaLabel);
            holdings.Labels.Add(headerLabel);
            holdings.Labels.Add(priceLabel);
            holdings.Labels.Add(holdings.hedgesLabel);
            holdings.Labels.Add(volumeLabel);
            holdings.Labels.Add(footerLabel);
            holdings.Labels.Add(deltaLabel);

            this.RefreshLabelColors();
        }

        #region PartControl implementation

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                this.activeControl = null;
                this.Portfolio = null;
                {
                    if (alertFlags != null)
                        alertFlags.Clear();
                    alertFlags = null;
                }
                {
                    if (holdings.Labels != null)
                        holdings.Labels.Clear();
                    holdings.Labels = null;
                }
                // Passes two PredicateCache members to TestAndSet on the static cachedValue shared
                // by all instances.
                cachedValue.TestAndSet(PredicateCache.Instance.IsPositive, PredicateCache.Instance.ScalePrice);
            }

            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // 1025 is WM_USER + 1, a private message number.
            if (m.Msg == 1025)
            {
                // The message is consumed here and does not reach base.WndProc; a null state just
                // returns.
                var state = pendingState.Set(null); if (state != null)
                    ApplyState(state); return;
            }
            base.WndProc(ref m);
        }

        protected override void INT_AutoSize()
        {
            // Turns auto sizing off.
            m_autoSize = false;
        }

        protected override void INT_Redraw()
        {
            // Every redraw request does a full recalculation.
            INT_FullRedraw();
        }

        protected override void INT_FullRedraw()
        {
            var calculator = new PayoffCalculator();
            calculator.owner = this;

            if (portfolioData == null)
                return;

            // The redraw continues only when TestAndSet(false, true) on the busy flag returns
            // true; otherwise this call returns at once. The flag is set back to false only in
            // ApplyState's finally block.
            if (holdings.IsBusy.TestAndSet(false, true) == false)
                return;

            // priceStep is not set here; ApplyState uses whatever value the calculator stores in
            // the state.
            calculator.state = new ChartState() { priceMin = axisMinimum, priceMax = holdings.BarWidth };

            // CalculatePayoffs runs on a thread-pool task, and NotifyCompletion runs after that
            // task ends, whether it succeeded or faulted.
            Task.Factory.StartNew(calculator.CalculatePayoffs).ContinueWith(calculator.NotifyCompletion);
        }

        #endregion

        /// <summary>
        /// Runs on the UI thread from WndProc. Every return inside the try still reaches the
        /// finally block, so series updates resume and the busy flag is cleared even when the
        /// control is disposed or the state is incomplete.
        /// </summary>
        private void ApplyState(ChartState state)
        {
            Security security;
            bool inRange;
            double[] curve;
            double px;

            try
            {
                if (IsDisposed == true)
                    return;

                if (state == null)
                    return;

                if (state.inRange == null)
                    return;

                if (state.payoffs == null)
                    return;

                // Series are reset before the loop adds points, so points from earlier runs are
                // not kept.
                ClearSeriesPoints();
                RefreshSeries();

                foreach (Series series in chart.Series)
                {
                    if (series == null)
                        continue;

                    security = series.Tag as Security;
                    if (security == null)
                        continue;

                    // A security with no entry in inRange is treated as in range.
                    if (state.inRange.TryGetValue(security, out inRange) == false) inRange = true;
                    // In range gives a dashed line of width 1; out of range gives a solid line of
                    // width 4.
                    series.BorderDashStyle = inRange ? ChartDashStyle.Dash : ChartDashStyle.Solid;
                    series.BorderWidth = inRange ? 1 : 4;
                    series.BorderColor = security.Strategy.Color;
                    series.Color = security.Strategy.Color;

                    if (state.payoffs.TryGetValue(security, out curve) == false)
                        continue;

                    if (curve == null)
                        continue;

                    // Curves without exactly 250 values are skipped, so the fixed-bound loop below
                    // never reads past the array.
                    if (curve.Length != 250)
                        continue;

                    // For example, with priceMin -5 and priceStep 0.04, x runs -5, -4.96, … up to
                    // -5 + 249 × 0.04 = 4.96.
                    px = state.priceMin;
                    for (int i = 0; i < 250; ++i)
                    {
                        series.Points.AddXY(px, curve[i]);
                        px += state.priceStep;
                    }
                }
            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); }
            finally
            {
                ResumeSeriesUpdates();
                holdings.IsBusy.Value = false;
            }
        }
    }
}
