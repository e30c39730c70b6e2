/*
 * A chart part control that ties a portfolio and a periodicity to a Windows Forms chart, keeping
 * them in a shared chart-controls object along with most series, colours, menu items and a
 * reference line. The constructor sets a daily default and colours, builds the designer
 * components, binds six chart series by position and stores a periodicity in each context menu
 * item's Tag. Setting a new portfolio reapplies hedge settings and flags a full redraw. A custom
 * window message invalidates the chart. Dispose releases the wait handle and components and drops
 * chart references. A static ratio is shared by every instance and exposed through Scale.
 */
using DataFeed;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using galdaLio;
using galdaLio.Analysis;
using calneVo;

namespace PortfolioCharts
{
    internal sealed partial class HedgeHistoryChartPart : AbstractPartControl
    {
        /// <summary>
        /// Taken from position 3 of the chart's series in the constructor and, unlike most series,
        /// held here rather than in chartControls.
        /// </summary>
        private Series primarySeries;
        private Series secondarySeries;

        /// <summary>
        /// Created unsignalled in the constructor and disposed with the control.
        /// </summary>
        private System.Threading.ManualResetEvent initializedSignal;

        private System.ComponentModel.IContainer components;
        private Chart chart;
        private ContextMenuStrip chartContextMenu;
        private ToolStripMenuItem contextMenuItem;
        private ToolStripMenuItem exportItem;
        private ToolStripMenuItem copyItem;
        private ToolStripMenuItem dayItem;
        private ToolStripMenuItem fourDayItem;
        private ToolStripMenuItem customItem;
        private Label titleLabel;
        private Label dateLabel;
        private Label totalLabel;
        private Label minLabel;
        private Label hedgeLabel;
        private Label averageLabel;
        private Label countLabel;
        private Label statusLabel;
        private Label statusLabel2;
        private PanelEx legendPanel;
        /// <summary>
        /// Created before InitializeComponent because the periodicity and colour defaults are
        /// written to it first.
        /// </summary>
        private BloombergRateRow.ChartPanelControls chartControls;

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public override galdaLio.Strategies.StrategyContext Strategy
        {
            get { return base.Strategy; }
            // Assigned values are ignored, so the getter always returns the strategy held by the
            // base class.
            set { }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public galdaLio.Portfolio.PortfolioData Portfolio
        {
            get { return chartControls.Portfolio; }
            set
            {
                // Returning early when the value is equal under == means reassigning the same
                // portfolio neither reapplies hedge settings nor sets the full-redraw flag.
                if (value == chartControls.Portfolio) { return; }
                chartControls.Portfolio = value;
                ApplyHedgeSettings();
                
                m_fullRedrawRequired = true;
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public PeriodicityPair Period
        {
            get { return chartControls.Periodicity; }
            // Writes go through SetPeriodicity, while reads come straight from chartControls.
            set { SetPeriodicity(value); }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public static double Scale
        {
            // Reads the static DefaultRatio, so every instance sees the same value.
            get { return DefaultRatio; }
        }

        public HedgeHistoryChartPart()
        {
            chartControls = new BloombergRateRow.ChartPanelControls();

            // Daily with count 1 matches the Tag later given to ResetMenuItem, which is the item
            // the constructor checks.
            chartControls.Periodicity = new PeriodicityPair(Periodicity.Daily, 1);
            chartControls.Symbol = "SELECT VOLUME FROM <#> WHERE ...";
            chartControls.Period = -1;

            initializedSignal = new System.Threading.ManualResetEvent(false);

            Color cOn = SecurityBuilder.PickColor(606, 557);
            chartControls.PrimaryColor = cOn;
            Color cOff = AlignmentHelper.GetSecondaryColor('ȏ', 563);
            chartControls.SecondaryColor = cOff;
            Color cText = ctlGreeksHistogram.GetThemeColor('ϋ', 922);
            chartControls.AxisColor = cText;
            Color cGrid = ctlGreeksHistogram.GetThemeColor('ȓ', 577);
            chartControls.GridColor = cGrid;

            // Creates chart and the menu items, so every statement below that touches them must
            // stay after this call.
            InitializeComponent();

            MontecarloSettingsPanel.InitializeChart<Chart>(chart, 393, 401);

            // Series are taken by position 0 through 5, so reordering the designer's series
            // changes which field each one binds to.
            chartControls.PriceSeries = SeriesAccessor.GetSeries<Chart>(chart, 529, 527)[0] as Series;
            chartControls.VolumeSeries = SeriesAccessor.GetSeries<Chart>(chart, 576, 606)[1] as Series;
            chartControls.MovingAverageSeries = SeriesAccessor.GetSeries<Chart>(chart, 414, 384)[2];
            primarySeries = SeriesAccessor.GetSeries<Chart>(chart, 12, 18)[3];

            chartControls.BenchmarkSeries = SeriesAccessor.GetSeries<Chart>(chart, 767, 737)[4];
            secondarySeries = SeriesAccessor.GetSeries<Chart>(chart, 345, 327)[5];

            // The reference line is the first strip line on the X axis of the first chart area.
            chartControls.ReferenceLine = PortfolioSettingsPanel2.GetStripLines<Axis>(
                PortfolioGridControl.GetAxisX<ChartArea>(
                    QuickAlertsPanel.GetChartAreas<Chart>(chart, 'Ȟ', 564)[0], 'Ë', 229), 108, 16)[0];
            // Only a non-null line gets its interval offset set to negative infinity.
            if (chartControls.ReferenceLine != null)
            {
                ChartStripLineStyles.SetIntervalOffset<StripLine>(chartControls.ReferenceLine, double.NegativeInfinity, 1013, 'Υ');
            }

            ClearLabels();
            ControlBinder.SetText<string, Control>(statusLabel, string.Empty, 317, 'ş');
            ControlBinder.SetText<string, Control>(chartControls.NoteLabel, string.Empty, 787, 'ͱ');
            ControlBinder.SetText<string, Control>(statusLabel2, string.Empty, 816, '͒');

            this.chart.CustomizeLegend += CustomizeLegend;
            ValuePickerForm.AddMouseUpHandler<MouseEventHandler, Control>(chart, new MouseEventHandler(OnLegendMouseDown), 23, 119);
            SeriesAccessor.AddClickHandler<EventHandler, Control>(chart, new EventHandler(ClearSelection), 380, 302);
            GridAccessor.AddMouseMoveHandler<Control>(chart, new MouseEventHandler(SelectPointAtCursor), 'ȩ', 'ɂ');
            
            // PrePaint is raised before chart elements are painted, so OnChartPaint runs on every
            // repaint.
            this.chart.PrePaint += OnChartPaint;
            
            // Each Tag stores a PeriodicityPair, in order 1, 5, 10, 15 and 30 minutes, then 1, 2
            // and 4 hours, then 1 day and 1 week.
            ControlTextResources.SetTag<object, ToolStripItem>(chartControls.ZoomMenuItem, new PeriodicityPair(Periodicity.Minutely, 1), 813, '͑');
            this.contextMenuItem.Tag = new PeriodicityPair(Periodicity.Minutely, 5);
            this.chartControls.ExportMenuItem.Tag = new PeriodicityPair(Periodicity.Minutely, 10);
            this.exportItem.Tag = new PeriodicityPair(Periodicity.Minutely, 15);
            this.copyItem.Tag = new PeriodicityPair(Periodicity.Minutely, 30);
            this.dayItem.Tag = new PeriodicityPair(Periodicity.Hourly, 1);
            this.chartControls.PrintMenuItem.Tag = new PeriodicityPair(Periodicity.Hourly, 2);
            this.fourDayItem.Tag = new PeriodicityPair(Periodicity.Hourly, 4);
            this.chartControls.ResetMenuItem.Tag = new PeriodicityPair(Periodicity.Daily, 1);
            this.customItem.Tag = new PeriodicityPair(Periodicity.Weekly, 1);
            // ResetMenuItem holds Daily 1, the same as the initial periodicity, so the checked
            // item matches the starting state.
            this.chartControls.ResetMenuItem.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Nulling the field after disposal makes a repeated Dispose skip the handle
                // instead of disposing it twice.
                if (initializedSignal != null)
                {
                    PortfolioPartControl.DisposeWaitHandle<System.Threading.WaitHandle>(initializedSignal, 828, 769);
                    initializedSignal = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                // Dropping these references stops chartControls from keeping the portfolio, series
                // and strip line reachable after the control is gone.
                chartControls.Portfolio = null;
                chartControls.Periodicity = null;

                chartControls.PriceSeries = null;
                chartControls.VolumeSeries = null;
                chartControls.MovingAverageSeries = null;
                primarySeries = null;
                chartControls.BenchmarkSeries = null;
                secondarySeries = null;

                chartControls.ReferenceLine = null;
                // DefaultRatio is static, so disposing any one instance resets the value seen by
                // all others through Scale.
                DefaultRatio = 0d;
            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // 0x401 is WM_USER + 1, the first value above WM_USER in the range for private window
            // messages.
            const int WM_REFRESH_CHART = 0x00000401;
            // This message invalidates the chart and is not passed on to base.WndProc; every other
            // message goes to the base handler.
            if (m.Msg == WM_REFRESH_CHART)
            {
                BloombergUnderlyingFactory.InvalidateChart<Chart>(chart, '˔', 706);
                return;
            }

            base.WndProc(ref m);
        }

        protected override void INT_AutoSize()
        {
            base.INT_AutoSize();
        }

        static double DefaultRatio = 0d;

        protected override void INT_FullRedraw()
        {
            // The shared ratio is changed only when the value computed from it exceeds
            // double.Epsilon; otherwise the redraw leaves it as it is.
            if (PortfolioSettingsForm.ComputeAbsoluteValue(DefaultRatio, 661, 664) > double.Epsilon)
            {
                const int length = 50;
                // The result of XAverage with input 0 and length 50 replaces the static value, so
                // every instance reads it through Scale.
                DefaultRatio = DefaultRatio.XAverage(0d, length);
            }
        }
    }
}
