/*
 * Drives a Windows Forms chart part that plots portfolio data over a chosen periodicity. The
 * constructor seeds chartState with a daily default and builds the designer controls. It then
 * binds six chart series and the first X-axis strip line by position and wires the mouse, legend
 * and paint handlers. Setting Portfolio stores the new data in chartState and flags a full redraw,
 * while a posted window message repaints the chart. A static Threshold is shared by every
 * instance: AverageValue reads it, a full redraw adjusts it and disposing any instance resets it
 * to zero.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using IxroLio.UI;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        /// <summary>
        /// Static, so one value serves all instances; AverageValue returns it unchanged.
        /// </summary>
        private static double Threshold;
        private Series primarySeries;
        private Series benchmarkSeries;
        private StripLine cursorStripLine;
        private ManualResetEvent disposeSignal;
        private Color accentColor;
        private Color accentColor2;
        private ToolStripMenuItem contextMenuItem;
        private ToolStripMenuItem hideSeriesMenuItem;
        private ToolStripMenuItem compactMenuItem;
        private Panel chartPanel;
        private beeUI.beeTableLayoutPanel tableLayout;
        private Label titleLabel;
        private ToolTip toolTip;
        private Label headerLabel;
        private Label valueLabel;
        private Label headerLabel2;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private Label changeLabel;
        private Label legendLabel;
        private Label axisLabel;
        private Label statusLabel;
        private Label detailLabel;
        private System.Windows.Forms.Timer refreshTimer;
        private Label noteLabel;
        private Label captionLabel2;
        private Label captionLabel;
        private Label footerLabel;
        private DevComponents.DotNetBar.PanelEx bodyPanel;
        /// <summary>
        /// Central state used by the handlers: data, periodicity, title, colors, series and several
        /// menu items live here rather than in separate fields.
        /// </summary>
        private PortfolioSettingsControl4.ChartState chartState;
        private static readonly object syncRoot;
        private static readonly Array emptyArray;
        private static readonly Array stringCache;

        //! Properties            
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy { get { return base.Strategy; } set { return; } }

        /// <summary>
        /// The setter compares by reference through the object cast, so any overloaded equality on
        /// PortfolioData is bypassed. Assigning the same instance again does nothing, while a
        /// different one restyles via ApplyHedgeHistoryStyle and sets m_fullRedrawRequired.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio { get { return chartState.Data; } set { if ((object)value != chartState.Data) { chartState.Data = value; ApplyHedgeHistoryStyle(); m_fullRedrawRequired = true; } } }
        
        /// <summary>
        /// Writes go through SetPeriodicity instead of storing straight into chartState.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PeriodicityPair Periodicity { get { return chartState.Periodicity; } set { SetPeriodicity(value); } }

        //! Static Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double AverageValue { get { return Threshold; } }

        //! Constructor        
        public PortfolioChartControl2()
        {
            // Daily with multiplier 1 is the default; it matches the menu item checked at the end
            // of the constructor.
            chartState.Periodicity = new PeriodicityPair(DataFeed.Periodicity.Daily, 1);
            chartState.Title = "";
            chartState.Index = -1;

            // Created unsignaled; Dispose releases it and clears the field.
            disposeSignal = new ManualResetEvent(false);
            accentColor = PortfolioColorPanel.PickColor('\u000E', 'j');
            accentColor2 = ctlStrategiesGrid.PickColor(821, 866);
            chartState.PrimaryColor = PortfolioChartControl3.PickColor(954, 937);
            chartState.SecondaryColor = PortfolioSettingsControl4.ResolveColor('$', '>');
            // The chartState values above are set before the designer code runs, and the series
            // and strip line lookups below depend on the chart after InitializeChart, so they must
            // stay after it.
            InitializeComponent();
            PortfolioAnalysisControl2.InitializeChart(chartState.ChartView, '\u0370', 828);
            // Series are bound by index: the chart must hold at least six, with 0 as primary, 1 to
            // 4 kept in chartState and 5 as benchmark; a shorter collection throws here.
            primarySeries = chartState.ChartView.Series[0];
            chartState.FirstSeries = chartState.ChartView.Series[1];
            chartState.SecondSeries = chartState.ChartView.Series[2];
            chartState.ThirdSeries = chartState.ChartView.Series[3];
            chartState.FourthSeries = chartState.ChartView.Series[4];
            benchmarkSeries = chartState.ChartView.Series[5];
            cursorStripLine = chartState.ChartView.ChartAreas[0].AxisX.StripLines[0];
            // Starting the offset at negative infinity keeps the strip line outside any finite X
            // value.
            if (cursorStripLine != null) cursorStripLine.IntervalOffset = double.NegativeInfinity;
            ClearLabels();
            captionLabel.Text = "";
            footerLabel.Text = "";
            chartState.SummaryLabel.Text = "";
            chartState.ChartView.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(RebuildLegend);
            RenameDialog.AddMouseHandlers(chartState.ChartView, new MouseEventHandler(OnLegendItemClick), 95, 'z');
            chartState.ChartView.MouseLeave += new EventHandler(ResetCursor);
            chartState.ChartView.MouseMove += new MouseEventHandler(this.OnChartMouseMove);
            chartState.ChartView.PrePaint += new EventHandler<ChartPaintEventArgs>(this.PaintCursorValues);
            // Each periodicity menu item carries its PeriodicityPair in Tag, ranging from 1 minute
            // up to weekly, so the choice can be read from the item itself.
            chartState.ShowMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutes, 1);
            contextMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutes, 5);
            hideSeriesMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutes, 10);
            chartState.HideMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutes, 15);
            chartState.ExportMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Minutes, 30);
            chartState.ResetMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hours, 1);
            chartState.ZoomMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hours, 2);
            chartState.PrintMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Hours, 4);
            chartState.CopyMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Daily, 1);
            compactMenuItem.Tag = new PeriodicityPair(DataFeed.Periodicity.Weekly, 1);
            // Checked to match the daily default set at the top.
            chartState.CopyMenuItem.Checked = true;
        }

        /// <summary>
        /// Managed cleanup runs only when disposing is true; base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing) { if (disposing) {
                if (disposeSignal != null) { disposeSignal.Dispose(); disposeSignal = null; }
                if (chartState.Components != null) { chartState.Components.Dispose(); chartState.Components = null; }
                chartState.Data = null;
                chartState.Periodicity = null;
                primarySeries = null;
                chartState.FirstSeries = null;
                chartState.SecondSeries = null;
                chartState.ThirdSeries = null;
                chartState.FourthSeries = null;
                benchmarkSeries = null;
                cursorStripLine = null;
                // Threshold is static, so disposing one instance also zeroes the value
                // AverageValue reports for every other instance.
                Threshold = 0;
            }
            base.Dispose(disposing);
        }

        //! Overridden Methods
        protected override void WndProc(ref Message m){if (m.Msg == 0x0401) { chartState.ChartView.Invalidate(); return; } base.WndProc(ref m);}
        protected override void INT_AutoSize() { base.INT_AutoSize(); }
        protected override void INT_FullRedraw()
        {
            // When ApplyRounding of Threshold exceeds double.Epsilon, Threshold is replaced by
            // XAverage of itself with 0 and 50. A rounded value at or below epsilon, including
            // zero after Dispose, leaves it untouched.
            if (PortfolioAnalysisControl2.ApplyRounding(Threshold, 61, '2') > double.Epsilon) { Threshold = calneVo.Extensions.XAverage(Threshold, 0d, 50); }
        }
    }
}
