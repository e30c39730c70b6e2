/*
 * Draws a cash-flow chart for a portfolio inside a part control. The constructor takes twelve
 * series from the chart, pairs series i with series i+6 in chartState.SeriesPairs, and wires the
 * mouse, legend, resize and range-slider events. Setting Portfolio reapplies styling and flags a
 * full redraw. INT_FullRedraw, guarded by the IsBusy flag, builds a ChartModel in a
 * HistogramContext on a background task. WndProc takes a ChartModel from SharedState and passes it
 * to RefreshCharts on the UI thread, and every instance shares the static SharedValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPanel : AbstractPartControl
    {
        /// <summary>
        /// Hand-off slot for a chart model. WndProc stores null here and renders the ChartModel
        /// that Set returns.
        /// </summary>
        private readonly ThreadSafeObject<ChartModel> SharedState = new ThreadSafeObject<ChartModel>(null);
        private PortfolioData portfolio;
        private Series firstSeries;
        private Series thirdSeries;
        private Series eighthSeries;
        private Series eleventhSeries;
        private Series secondarySeries;
        private Color borderColor = PortfolioColorPanel.PickColor('\u0356', '\u0332');
        private Color accentColor = ctlStrategiesGrid.GetDefaultColor(982, 897);
        private IContainer components;
        private Chart chart;
        private BloombergStrategyImporter.PartViewState chartState;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus on the calling
        /// thread.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio
        {
            get
            {
                return portfolio;
            }
            set
            {
                // Assigning the current portfolio again does nothing, so styling is not reapplied
                // for it.
                if (portfolio == value) return;

                portfolio = value;
                ApplyChartStyling();
                // No rebuild happens here. The flag only marks that a full redraw is due, and
                // INT_FullRedraw holds the rebuild logic.
                m_fullRedrawRequired = true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            // This panel exposes no strategy, and the setter discards whatever it is given.
            get
            {
                return null;
            }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double Ratio
        {
            // The backing value is static, so every panel reads the same number. It is 100.0 until
            // something changes it.
            get { return SharedValue.Value; }
        }
        private static readonly ThreadSafeObject<double> SharedValue = new ThreadSafeObject<double>(100.0);

        public CashFlowChartPanel()
        {
            // The pair dictionary and busy flag are created before InitializeComponent and before
            // any event is wired.
            chartState.SeriesPairs = new Dictionary<Series, Series>();
            chartState.IsBusy = new ThreadSafeBool(false);
            chartState.PrimaryColor = PortfolioSettingsControl4.ResolveColor('\u02A7', '\u02BD');
            chartState.SecondaryColor = PortfolioColorPanel.PickColor('\u0142', '\u0126');

            InitializeComponent();

            PortfolioAnalysisControl2.InitializeChart(chart, '\u035E', 786);
            IxroLio.Portfolio.Views.ctlViewHistoryMesh.InitializeRangeSlider(chartState.RangeSlider, '\u01EF', '\u01F7');

            // The indexes 0 to 11 require the chart to hold at least twelve series after
            // InitializeChart.
            firstSeries = BackgroundHelpers.GetChartSeries(chart, '\u00F6', 160)[0];
            chartState.SecondSeries = BackgroundHelpers.GetChartSeries(chart, '\u02F2', 676)[1];
            thirdSeries = BackgroundHelpers.GetChartSeries(chart, '#', 117)[2];
            chartState.FourthSeries = BackgroundHelpers.GetChartSeries(chart, '\u0191', 455)[3];
            chartState.FifthSeries = BackgroundHelpers.GetChartSeries(chart, 'g', 49)[4];
            chartState.SixthSeries = BackgroundHelpers.GetChartSeries(chart, '\u0128', 382)[5];
            chartState.SeventhSeries = BackgroundHelpers.GetChartSeries(chart, '\u01E7', 433)[6];
            eighthSeries = BackgroundHelpers.GetChartSeries(chart, '\u0012', 68)[7];
            chartState.NinthSeries = BackgroundHelpers.GetChartSeries(chart, '\u0205', 595)[8];
            chartState.TenthSeries = BackgroundHelpers.GetChartSeries(chart, '\u03A5', 1011)[9];
            eleventhSeries = BackgroundHelpers.GetChartSeries(chart, '\u0107', 337)[10];
            secondarySeries = BackgroundHelpers.GetChartSeries(chart, '\u02A9', 767)[11];
            // Both members of two pairs are disabled: series 1 with 7, and series 2 with 8.
            CashFlowSettingsControl.SetSeriesEnabled(chartState.SecondSeries, false, 755, 741);
            CashFlowSettingsControl.SetSeriesEnabled(thirdSeries, false, 613, 627);
            CashFlowSettingsControl.SetSeriesEnabled(eighthSeries, false, 7, 17);
            CashFlowSettingsControl.SetSeriesEnabled(chartState.NinthSeries, false, 360, 382);

            // Each key at index i maps to the series at index i+6. For example, index 0
            // (firstSeries) pairs with index 6 (SeventhSeries). Dictionary.Add throws if a key
            // repeats.
            chartState.SeriesPairs.Add(firstSeries, chartState.SeventhSeries);
            chartState.SeriesPairs.Add(chartState.SecondSeries, eighthSeries);
            chartState.SeriesPairs.Add(thirdSeries, chartState.NinthSeries);
            chartState.SeriesPairs.Add(chartState.FourthSeries, chartState.TenthSeries);
            chartState.SeriesPairs.Add(chartState.FifthSeries, eleventhSeries);
            chartState.SeriesPairs.Add(chartState.SixthSeries, secondarySeries);

            Resize += ResetAutoSize;
            chart.MouseWheel += OnRangeSliderMouseWheel;
            chart.MouseEnter += OnParentActivated;
            chart.MouseLeave += ClearHostControl;
            chart.MouseUp += OnChartMouseClick;
            chart.CustomizeLegend += CustomizeLegend;
            chartState.RangeSlider.RangeChanged += ApplyRangeSlider;
            // The second title gets its text but starts hidden, so the chart needs at least two
            // titles.
            chart.Titles[1].Text = ctlCashFlowByExpiryHistogram.GetSubtitleText();
            chart.Titles[1].Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                // Only some series references are cleared here. The others stay referenced until
                // the control itself is released.
                portfolio = null;
                firstSeries = null;
                chartState.FourthSeries = null;
                chartState.FifthSeries = null;
                chartState.SeventhSeries = null;
                chartState.TenthSeries = null;
                eleventhSeries = null;

                chartState.HostControl = null;
                // SharedValue is static, so disposing any one panel changes the Ratio that all
                // panels read.
                SharedValue.TestAndSet(DelegateCache.Instance.MarkPortfolioFlag, DelegateCache.Instance.ZeroOutput);
            }

            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            ChartModel data = null;

            // Only messages that GetWindowMessage maps to 1025 are handled here. Every other
            // message goes to the base WndProc.
            if (PortfolioGridControl.GetWindowMessage(ref m, 398, 413) == 1025)
            {
                data = SharedState.Set(null);

                // The type test is false for null, so an empty slot draws nothing.
                if (data is ChartModel)
                {
                    RefreshCharts(data);
                }

                // Handled messages are consumed and never reach the base WndProc.
                return;
            }

            base.WndProc(ref m);
        }

        protected override void INT_AutoSize()
        {
            // Auto-sizing is switched off rather than performed.
            m_autoSize = false;
        }

        protected override void INT_Redraw()
        {
            // Passes two cached delegates to the shared static value. No chart series are touched
            // here.
            SharedValue.TestAndSet(DelegateCache.Instance.IsPositiveValue, DelegateCache.Instance.ClampToRange);
        }

        protected override void INT_FullRedraw()
        {
            // The context is created before the guards, so an early return simply drops it.
            HistogramContext context = new HistogramContext() { Owner = this };

            if (portfolio == null)
            {
                return;
            }

            if (portfolio.Strategies == null)
            {
                return;
            }

            // IsBusy starts false in the constructor. When the test-and-set on it reports failure,
            // the method returns without starting another build.
            if (!PortfolioChartControl2.TestAndSetFlag(chartState.IsBusy, false, true, 925, 988))
            {
                return;
            }

            context.Data = new ChartModel();

            // Run executes on a task, and PostWhenReady is chained to run after that task
            // finishes.
            PortfolioLine.RunTask(new Action(context.Run), 232, '\u0087').ContinueWith(context.PostWhenReady);
        }
    }
}
