/*
 * Shows a skewness chart built on a SkewCalculator, which owns the option-chain selection and
 * strategy. The Selection and Strategy setters pass each new value to the calculator and then
 * redraw. The constructor picks chart parts by fixed index after InitializeChart has built them,
 * and it creates the value markers that DrawSkewMarkers paints. Private window messages reach
 * WndProc, which turns them into refresh, sample, save, load and reset calls on the UI thread.
 */
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using beeTheoreticals.OICalculators;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using VolatilityCharts;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlSkewness : AbstractPartControl
    {
        #region Instances

        /// <summary>
        /// Holds an option with its series links and strike direction inside a ThreadSafeObject. It
        /// starts out holding null.
        /// </summary>
        private readonly ThreadSafeObject<Tuple<Option, OptionSeriesLinks, StrikeDirection>> optionHolder =
            new ThreadSafeObject<Tuple<Option, OptionSeriesLinks, StrikeDirection>>(null);


        /// <summary>
        /// Static, so every instance of the control shares one threshold table, sorted by ascending
        /// level.
        /// </summary>
        private static readonly SortedDictionary<double, SkewnessBucket> ThresholdLevels =
            new SortedDictionary<double, SkewnessBucket>();

        /// <summary>
        /// The underlying calculator
        /// </summary>
        private SkewCalculator skewCalculator = new SkewCalculator();


        private SkewnessStatus skewnessStatus;
        private StripLine putStripLine;
        private StripLine callStripLine;

        private Title chartTitle;

        private Color gridColor;
        private Color accentColor2;
        private Color accentColor;

        /// <summary>
        /// callMarker and axisMarker sit on the primary X axis, and levelMarker sits on the
        /// secondary X2 axis. All three are created in the constructor.
        /// </summary>
        private HorizontalValueMarker callMarker;
        private HorizontalValueMarker axisMarker;
        private HorizontalValueMarker levelMarker;

        /// <summary>
        /// lastSkewness starts as NaN and currentFileName starts empty; both are set in the
        /// constructor.
        /// </summary>
        double currentSkew;
        double lastSkewness;
        string currentFileName;

        private IContainer components;
        private ContextMenuStrip contextMenu;
        private Label skewLabel;
        private Label headerLabel;
        private Label statusLabel;
        private Label ivLabel;
        private StyleManagerAmbient styleAmbient;
        private Label summaryLabel;

        private CtlSkewnessSimplifiedView.ChartControls simplifiedView = new CtlSkewnessSimplifiedView.ChartControls();

        #endregion

        /// <summary>
        /// The message ids run from 1025 to 1031, just above WM_USER (1024), the range Windows
        /// leaves for a window class's private messages.
        /// </summary>
        private const uint WM_REFRESH_DISPLAY = 1025;
        private const uint WM_PASS_THROUGH = 1026;
        private const uint WM_REFRESH_CHART = 1027;
        private const uint WM_SAMPLE_SKEWNESS = 1028;
        private const uint WM_SAVE_SKEWNESS = 1029;
        private const uint WM_LOAD_SKEWNESS = 1030;
        private const uint WM_RESET_SKEWNESS = 1031;

        /// <summary>
        /// Hidden from the designer and from designer serialization. The setter compares with
        /// object.Equals, so assigning an equal selection does not redraw.
        /// </summary>
        [Browsable(false),
            DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public OptionChainTradingClassExpirySelection Selection
        {
            get => this.skewCalculator.Selection;
            set
            {
                if (!object.Equals(this.skewCalculator.Selection, value))
                {
                    this.skewCalculator.Selection = value;
                    RefreshChart();
                }
            }
        }

        /// <summary>
        /// Uses ReferenceEquals, so an equal but distinct StrategyContext instance still counts as
        /// a change and triggers a redraw.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public override galdaLio.Strategies.StrategyContext Strategy
        {
            get { return strategy; }
            set
            {
                if (!object.ReferenceEquals(strategy, value))
                {
                    this.strategy = value;

                    // The calculator gets the new strategy before RefreshChart, so the redraw uses
                    // it.
                    skewCalculator.Strategy = value;

                    RefreshChart();
                }
            }
        }

        public CtlSkewness() : base()
        {
            this.simplifiedView.UpperColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u02DC', 764);
            this.gridColor = ImpliedVolatilityChart.ColorForCode('\u00C1', 156);
            this.simplifiedView.LowerColor = ImpliedVolatilityChart.ColorForCode('\u0284', 740);
            this.accentColor2 = ColorPickerForm.GetDefaultColor(73, 115);
            this.simplifiedView.MarkerColor = ImpliedVolatilityChart.PickNamedColor('\u031A', 832);
            this.accentColor = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('\u0122', 258);
            this.lastSkewness = double.NaN;
            this.currentFileName = string.Empty;

            InitializeComponent();

            Chart chart = this.simplifiedView.ChartControl;
            IxroLio.Volatility.Resources.CtlSkewness.InitializeChart(chart, 535, 512);

            this.simplifiedView.ImpliedSeries = chart.Series[0];
            this.simplifiedView.HistoricalSeries = chart.Series[1];

            this.putStripLine = chart.ChartAreas[0].AxisX.StripLines[0];
            this.simplifiedView.UpperStrip = chart.ChartAreas[0].AxisX.StripLines[1];
            this.simplifiedView.LowerStrip = chart.ChartAreas[0].AxisX.StripLines[2];
            this.callStripLine = chart.ChartAreas[0].AxisX.StripLines[3];

            this.chartTitle = chart.Titles[3];
            this.chartTitle.Text = string.Empty;

            this.simplifiedView.LowerStrip.Text = IxroLio.Volatility.Resources.CtlSkewness.GetTextI();
            this.callStripLine.Text = IxroLio.Volatility.Resources.CtlSkewness.GetTextM();

            // Each of the four strip lines gets negative infinity as its starting value here.
            CtlRealTimeImpliedVolatility.SetStripLineInterval(this.callStripLine, double.NegativeInfinity, 'M', '[');
            CtlRealTimeImpliedVolatility.SetStripLineInterval(this.simplifiedView.LowerStrip, double.NegativeInfinity, '\u01AE', '\u01B8');
            CtlRealTimeImpliedVolatility.SetStripLineInterval(this.simplifiedView.UpperStrip, double.NegativeInfinity, 'u', 'c');
            CtlRealTimeImpliedVolatility.SetStripLineInterval(this.putStripLine, double.NegativeInfinity, '\u01F7', '\u01E1');

            this.simplifiedView.UpperStrip.BorderWidth = 1;
            this.putStripLine.BorderWidth = 1;

            // Runs after the strip lines are bound, so the theme can reach them.
            ApplyChartTheme();

            IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetChartAxis(chart.ChartAreas[0], 365, 357).Title =
                IxroLio.Volatility.Resources.CtlSkewness.GetTextE();
            this.simplifiedView.ImpliedSeries.LegendText = IxroLio.Volatility.Resources.CtlSkewness.GetTextH();
            this.simplifiedView.HistoricalSeries.LegendText = IxroLio.Volatility.Resources.CtlSkewness.GetTextB();

            // callMarker and the simplified view's ValueMarker are created with the same color and
            // the same "VV1" tag.
            this.callMarker = new HorizontalValueMarker(chart.ChartAreas[0].AxisX, AxisType.Primary, this.simplifiedView.MarkerColor, "VV1");
            this.simplifiedView.ValueMarker = new HorizontalValueMarker(chart.ChartAreas[0].AxisX, AxisType.Primary, this.simplifiedView.MarkerColor, "VV1");
            this.axisMarker = new HorizontalValueMarker(chart.ChartAreas[0].AxisX, AxisType.Primary,
                DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor, "VV2");
            this.levelMarker = new HorizontalValueMarker(chart.ChartAreas[0].AxisX2, AxisType.Secondary, this.accentColor, "VV3");

            // Markers are drawn on every chart Paint, so they are redrawn whenever the chart
            // repaints.
            chart.Paint += DrawSkewMarkers;

            this.simplifiedView.LogoBox.Cursor = Cursors.Hand;
            // Clicking the logo runs the shared OpenHelp handler from HandlerCache.
            this.simplifiedView.LogoBox.Click += HandlerCache.Instance.OpenHelp;
        }


        /// <summary>
        /// Interlocked.Exchange takes the calculator out and sets the field to null in one step.
        /// Only the first Dispose call disposes it; a later call finds null, and the ?. skips the
        /// call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Interlocked.Exchange(ref this.skewCalculator, null)?.Dispose();

                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
            }

            base.Dispose(disposing);
        }



        /// <summary>
        /// Each handled private message returns without calling the base. WM_PASS_THROUGH and any
        /// unknown message go on to base.WndProc, so normal window messages keep working.
        /// </summary>
        protected override void WndProc(ref Message m)
        {

            uint messageHandle = (uint)m.Msg;

            switch (messageHandle)
            {
                case WM_REFRESH_DISPLAY:
                    RefreshDisplay();
                    return;
                case WM_PASS_THROUGH:
                    break;
                case WM_REFRESH_CHART:
                    RefreshChart();
                    return;
                case WM_SAMPLE_SKEWNESS:
                    SampleSkewness();
                    return;
                case WM_SAVE_SKEWNESS:
                    SaveSkewness();
                    return;
                case WM_LOAD_SKEWNESS:
                    LoadSkewness();
                    return;
                case WM_RESET_SKEWNESS:
                    ResetSkewness();
                    return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Empty override, so the base auto-size hook does nothing for this control.
        /// </summary>
        protected override void INT_AutoSize()
        {
        }

        /// <summary>
        /// Empty override, so a full redraw request from the base does nothing here.
        /// </summary>
        protected override void INT_FullRedraw()
        {

        }
    }
}
