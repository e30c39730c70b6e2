/*
 * A Windows Forms chart panel that shows a portfolio's hedge history, built on
 * AbstractPartControl. The constructor builds the layout, takes six chart series and a crosshair
 * strip line from the chart by position, wires mouse, paint and legend handlers, and tags menu
 * items with periodicities. Setting Portfolio applies settings and flags a full redraw, while
 * Periodicity hands its value to ApplyPeriodicity. A static BaseScale is shared by every instance:
 * AverageValue exposes it, INT_FullRedraw recomputes it, and Dispose resets it to zero.
 */
namespace PortfolioCharts
{
    using galdaLio.Portfolio;
    using galdaLio.Strategies;
    using DataFeed;
    using IxroLio.Portfolio.Simulation.Views;
    using IxroLio.Portfolio.Views;
    using IxroLio.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    internal sealed partial class HedgeHistoryPanel : AbstractPartControl
    {
        // Fields
        private static double BaseScale;
        private PortfolioData portfolioData;
        private PeriodicityPair periodicityPair;
        private string sourceName;
        /// <summary>
        /// The series fields are filled by position 0 to 5 in the constructor, so they depend on
        /// the order of the chart's series collection.
        /// </summary>
        private Series primarySeries;
        private Series secondarySeries;
        private Series tertiarySeries;
        private Series PriceSeriesHelper;
        private Series PointsHelper;
        private Series atNowBarSeries;
        /// <summary>
        /// Taken as the first strip line on the X axis of the first chart area; it may be null,
        /// which the constructor checks.
        /// </summary>
        private StripLine crosshairStripLine;
        private Color accentColor;
        private Color defaultForeColor;
        private System.ComponentModel.IContainer components;
        private Chart chart;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem fifteenMinuteItem;
        private ToolStripMenuItem refreshMenuItem;
        private ToolStripMenuItem clearMenuItem;
        private ToolTip toolTip;
        private Label titleLabel;
        private Label atNowLabel;
        private Label dateLabel;
        private Label rangeLabel;
        private beeUI.beeTableLayoutPanel summaryLayout;
        private Label priceLabel;
        private Label legendLabel;
        private Label exposureLabel;
        private Label hedgeLabel;
        private Label averageLabel;
        private Label subtitleLabel;
        private Label footerLabel;
        private DevComponents.DotNetBar.PanelEx footerPanel;
        /// <summary>
        /// Holds the redraw wait handle, two colors, a status label and several periodicity menu
        /// items; it is created first in the constructor because later steps write to its members.
        /// </summary>
        private IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ColorScheme quickAlerts;

        // Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get
            {
                return base.Strategy;
            }
            // Assigned values are ignored, so the getter always returns the base class value.
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public PortfolioData Portfolio
        {
            get
            {
                return this.portfolioData;
            }
            set
            {
                // Acts only when the reference changes; assigning the same instance again neither
                // reapplies settings nor requests a full redraw.
                if (value != this.portfolioData)
                {
                    this.portfolioData = value;
                    this.ApplyHedgeHistorySettings();
                    this.m_fullRedrawRequired = true;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public PeriodicityPair Periodicity
        {
            get
            {
                return this.periodicityPair;
            }
            set
            {
                // The setter does not write periodicityPair itself; whatever is stored depends on
                // ApplyPeriodicity.
                this.ApplyPeriodicity(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static double AverageValue
        {
            get
            {
                // Returns the shared static, so every instance reads the same number.
                return HedgeHistoryPanel.BaseScale;
            }
        }

        // Constructor
        public HedgeHistoryPanel()
        {
            this.quickAlerts = new IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ColorScheme();
            // Defaults to daily with a multiplier of 1, matching DailyItem being checked at the
            // end of the constructor.
            this.periodicityPair = new PeriodicityPair(DataFeed.Periodicity.Daily, 1);
            this.sourceName = ctlViewHistoryMesh.ResolveCachedText(3, 1365469645, typeof(ChartZoomPanel.FlagHolder));
            this.quickAlerts.SelectedIndex = -1;
            // Starts non-signaled; Dispose releases it and sets the field to null.
            this.quickAlerts.RedrawSignal = new ManualResetEvent(false);
            this.quickAlerts.PrimaryColor = CashFlowSettingsPanel.MakeColor('Ϛ', 'Υ');
            this.accentColor = SuspendedStrategyPair.PickHighlightColor(761, 661);
            this.defaultForeColor = PortfolioWorkspaceControl.ChooseColor(614, 623);
            this.quickAlerts.SecondaryColor = SuspendedStrategyPair.PickHighlightColor(814, 835);
            // Runs before any use of chart, the labels or the menu items in the steps below.
            this.BuildLayout();
            CashFlowSettingsPanel.InitializeChart<Chart>(this.chart, 117, 'K');
            // Each call fetches the series collection again and takes one element, so the chart
            // needs at least six series or indexing fails; indexes 0 and 3 use identical
            // arguments.
            this.primarySeries = CashFlowSettingsPanel.GetChartSeries<Chart>(this.chart, 'Ρ', 999)[0];
            this.secondarySeries = CashFlowSettingsPanel.GetChartSeries<Chart>(this.chart, 'ʄ', 706)[1];
            this.tertiarySeries = CashFlowSettingsPanel.GetChartSeries<Chart>(this.chart, 'Ǆ', 386)[2];
            this.PriceSeriesHelper = CashFlowSettingsPanel.GetChartSeries<Chart>(this.chart, 'Ρ', 999)[3];
            this.PointsHelper = CashFlowSettingsPanel.GetChartSeries<Chart>(this.chart, 'ŉ', 271)[4];
            this.atNowBarSeries = CashFlowSettingsPanel.GetChartSeries<Chart>(this.chart, 'ͮ', 808)[5];
            this.crosshairStripLine = PortfolioHistoryControl.GetStripLines<Axis>(PortfolioGridControl.GetAxisX<ChartArea>(SuspendedStrategyPair.GetChartAreas<Chart>(this.chart, 'Ⱥ', 'ɮ')[0], '\u0091', 229), 712, 661)[0];
            // When the chart has no strip line here, the offset step is skipped.
            if (this.crosshairStripLine != null)
            {
                PortfolioChartControl.SetStripLineOffset<StripLine>(this.crosshairStripLine, double.NegativeInfinity, 60, 63);
            }
            // Hover labels and the three text labels start empty until chart interaction fills
            // them.
            this.ClearHoverLabels();
            HistogramSettingsView.SetControlText<Control, string>(this.quickAlerts.StatusLabel, string.Empty, 520, 549);
            HistogramSettingsView.SetControlText<Control, string>(this.subtitleLabel, string.Empty, 772, 809);
            HistogramSettingsView.SetControlText<Control, string>(this.footerLabel, string.Empty, 658, 703);
            // Handlers are attached only after the series and strip line are in place, so a
            // handler never sees those fields before they are set.
            this.chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(this.CustomizeLegend);
            PortfolioChartControl.AttachMouseHandlers<MouseEventHandler, Control>(this.chart, new MouseEventHandler(this.OnLegendMouseDown), 'ŀ', 319);
            PortfolioChartPart.AttachEventHandler<Control, EventHandler>(this.chart, new EventHandler(this.ResetSelection), 814, '́');
            ctlSimulationSummary.AttachMouseUpHandler<Control, MouseEventHandler>(this.chart, new MouseEventHandler(this.OnChartMouseUp), 'ʘ', 687);
            this.chart.PrePaint += new EventHandler<ChartPaintEventArgs>(this.OnChartPaint);
            // The tags map items to periodicities: 1, 5, 10, 15 and 30 minutes, 1, 2 and 4 hours,
            // daily and weekly; exportMenuItem, refreshMenuItem and clearMenuItem carry the
            // 5-minute, 30-minute and 1-hour values.
            ctlSimulationSummary.SetItemTag<ToolStripItem, object>(this.quickAlerts.OneMinuteItem, new PeriodicityPair(DataFeed.Periodicity.Minutely, 1), '[', 115);
            this.exportMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutely, 5);
            this.quickAlerts.TenMinuteItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutely, 10);
            this.fifteenMinuteItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutely, 15);
            this.refreshMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutely, 30);
            this.clearMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hourly, 1);
            this.quickAlerts.TwoHourItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hourly, 2);
            this.quickAlerts.FourHourItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hourly, 4);
            this.quickAlerts.DailyItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Daily, 1);
            this.quickAlerts.WeeklyItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Weekly, 1);
            this.quickAlerts.DailyItem.Checked = true;
        }

        // Methods
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (this.quickAlerts.RedrawSignal != null)
                {
                    // The field is nulled right after release so that a second Dispose call skips
                    // it.
                    CastHelper.DisposeWaitHandle<WaitHandle>(this.quickAlerts.RedrawSignal, 915, 999);
                    this.quickAlerts.RedrawSignal = null;
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
                this.portfolioData = null;
                this.periodicityPair = null;
            }
            // Series and strip line references are dropped whether or not disposing is true.
            this.primarySeries = null;
            this.secondarySeries = null;
            this.tertiarySeries = null;
            this.PriceSeriesHelper = null;
            this.PointsHelper = null;
            this.atNowBarSeries = null;
            this.crosshairStripLine = null;
            // Zeroing the shared static also resets AverageValue for every other live panel.
            HedgeHistoryPanel.BaseScale = 0d;
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // When the helper's result equals 1025, the chart is invalidated and the message is
            // not passed to the base class.
            if (ItemPickerForm.HandleMessage(ref m, 770, 'ͦ') == 1025)
            {
                StateCodeAttribute.InvalidateChart<Chart>(this.chart, 659, 662);
                return;
            }
            base.WndProc(ref m);
        }

        protected override void INT_AutoSize()
        {
            // Adds nothing of its own and defers to the base sizing.
            base.INT_AutoSize();
        }

        protected override void INT_FullRedraw()
        {
            // Proceeds only when the function of BaseScale is greater than double.Epsilon; a zero,
            // negative or NaN result leaves BaseScale unchanged.
            if (PortfolioPanel.ApplyMathFunction(HedgeHistoryPanel.BaseScale, 'Û', 188) > double.Epsilon)
            {
                // The result goes back into the shared static, so the next redraw from any
                // instance starts from this value.
                HedgeHistoryPanel.BaseScale = calneVo.Extensions.XAverage(HedgeHistoryPanel.BaseScale, 0d, 50);
            }
        }
    }
}
