/*
 * Shows portfolio cash flows in a WinForms chart with twelve series that are taken from the
 * designer chart by position and linked in pairs. Assigning Portfolio restyles the chart and marks
 * it as needing a full redraw. INT_FullRedraw then runs the cash-flow calculation as a background
 * task through a PlotContext. A custom window message handled in WndProc redraws from a ChartState
 * held in redrawToken, not from the message parameters. A static scale value is shared by every
 * instance and exposed as ScaleFactor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPart : AbstractPartControl
    {
        /// <summary>
        /// User-defined message (WM_USER + 1). WndProc treats it as a request to refresh from
        /// redrawToken and never passes it to the base handler.
        /// </summary>
        private const int WM_FULL_REDRAW = 0x0401;

        /// <summary>
        /// Portfolio data
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get { return chartModel.Portfolio; }
            set
            {
                // Reference comparison: assigning the same portfolio again skips the restyle and
                // leaves the full-redraw flag untouched.
                if (value == chartModel.Portfolio)
                    return;

                chartModel.Portfolio = value;
                ApplyChartStyles();
                // Only marks that a full redraw is required; INT_FullRedraw does the calculation.
                m_fullRedrawRequired = true;
            }
        }

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            // This part ignores strategies. The getter always returns null and assignments are
            // discarded, so the chart is driven by Portfolio.
            get { return null; }
            set { }
        }

        #region Native methods

        [DllImport("user32.dll")]
        private static extern IntPtr GetFocus();

        #endregion

        #region Construction

        /// <summary>
        /// Declare event args which can be sent to the Redraw function
        /// </summary>
        private readonly ThreadSafeObject<ChartState> redrawToken = new ThreadSafeObject<ChartState>(null);

        private Series primarySeries;
        private Series secondarySeries;

        /// <summary>
        /// Data of active series.
        /// </summary>
        private Dictionary<Series, Series> seriesPairs = new Dictionary<Series, Series>();

        /// <summary>
        /// Passed to TestAndSetFlag in INT_FullRedraw; a full redraw starts a calculation only when
        /// that call succeeds.
        /// </summary>
        private readonly ThreadSafeBool redrawPending = new ThreadSafeBool(false);

        private Color barColor;
        private Color firstLegendColor;
        private Color gridColor;

        /// <summary>
        /// Static, so every instance reads and resets the same value, and disposing any one
        /// instance sets it to 0 for all of them.
        /// </summary>
        private static readonly ThreadSafeObject<double> SharedValue = new ThreadSafeObject<double>(0);

        /// <summary>
        /// Analysis data
        /// </summary>
        private ChartCollectionHelper.ChartModel chartModel = new ChartCollectionHelper.ChartModel();

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double ScaleFactor
        {
            get { return SharedValue.Value; }
        }

        #region Constructor
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private NHRangeSlider rangeSlider;

        /// <summary>
        /// Constructor
        /// </summary>
        public CashFlowChartPart()
        {
            //Set default background color
            chartModel.FillColor = ChartPartControl3.ResolveColor('\u0133', '\u010A');
            barColor = VarSettingsControl.ColorFromIndex(475, 428);
            firstLegendColor = ChartPartControl3.ResolveColor('\u03ED', '\u03D4');
            gridColor = VarSettingsControl.ColorFromIndex(308, 322);

            InitializeComponent();
            CurrencyRateControl.InitChart(chart, '6', 'R');
            SecurityPricer.ApplyMetroStyle(rangeSlider, '\u0191', 445);

            // Series are taken by position, so the designer chart must hold at least twelve series
            // in this order; a shorter collection throws here.
            primarySeries = chart.Series[0];
            chartModel.SeriesDcPut = chart.Series[1] as Series;
            chartModel.SeriesDcCall = chart.Series[2] as Series;
            chartModel.SeriesDcStock = chart.Series[3] as Series;
            chartModel.SeriesDcStocks = chart.Series[4] as Series;
            secondarySeries = chart.Series[5];
            chartModel.SeriesDtePut = chart.Series[6] as Series;
            chartModel.SeriesDtePuts = chart.Series[7] as Series;
            chartModel.SeriesDteCall = chart.Series[8] as Series;
            chartModel.SeriesDteCalls = chart.Series[9] as Series;
            chartModel.SeriesDcAxisX = (chart.Series[10] as Series);
            chartModel.SeriesPseudoFunction = chart.Series[11] as Series;
            // Four series (indexes 1, 2, 7 and 8) start hidden.
            chartModel.SeriesDcPut.Enabled = false;
            chartModel.SeriesDcCall.Enabled = false;
            chartModel.SeriesDtePuts.Enabled = false;
            chartModel.SeriesDteCall.Enabled = false;

            // Six pairs: the keys are series 0 to 5 and the partners are series 6 to 11. Add
            // throws on a repeated key, so each key series must be a distinct object.
            seriesPairs.Add(primarySeries, chartModel.SeriesDtePut);
            seriesPairs.Add(chartModel.SeriesDcPut, chartModel.SeriesDtePuts);
            seriesPairs.Add(chartModel.SeriesDcCall, chartModel.SeriesDteCall);
            seriesPairs.Add(chartModel.SeriesDcStock, chartModel.SeriesDteCalls);
            seriesPairs.Add(chartModel.SeriesDcStocks, chartModel.SeriesDcAxisX);
            seriesPairs.Add(secondarySeries, chartModel.SeriesPseudoFunction);

            // Init
            Resize += HandleAutoSize;
            chart.MouseWheel += new MouseEventHandler(OnRangeSliderMouseMove);
            chart.MouseEnter += OnFormActivated;
            chart.MouseLeave += RestoreFocusedControl;
            chart.MouseUp += OnChartMouseDown;
            chart.CustomizeLegend += CustomizeLegend;
            rangeSlider.RangeChanged += new RangeSliderEventHandler(UpdateAxisRange);

            // Requires at least two titles; the second one gets the resource title text but stays
            // hidden.
            chart.Titles[1].Text = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetChartTitle();
            chart.Titles[1].Visible = false;
        }
        #endregion
        
        #region IDispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                    components = null;
                }
                // Drops model references so that the disposed part no longer holds the portfolio,
                // these series or the host control.
                chartModel.Portfolio = null;
                primarySeries = null;

                chartModel.SeriesDcStock = null;
                chartModel.SeriesDcStocks = null;

                chartModel.SeriesDtePut = null;
                chartModel.SeriesDteCalls = null;
                chartModel.SeriesDcAxisX = null;

                chartModel.HostControl = null;
                // The predicate always returns true, so the shared scale value is reset to 0
                // unconditionally.
                SharedValue.TestAndSet(value => true, value => 0d);
            }
            base.Dispose(disposing);
        }
        #endregion

        #region WndProc
        protected override void WndProc(ref Message m)
        {
            ChartState fullRedrawData = null;

            switch (m.Msg)
            {
                case WM_FULL_REDRAW:
                    // Clears the token and uses the state the call returns. The message parameters
                    // are not read, so a message that finds no state does nothing.
                    fullRedrawData = redrawToken.Set(null);
                    break;
                default:
                    // Every other message goes to the base handler unchanged.
                    base.WndProc(ref m);
                    return;
            }

            if (fullRedrawData != null)
            {
                RefreshChart(fullRedrawData);
            }
        }
        #endregion
        #endregion
        
        #region Operations
        #region Redraw
        /// <summary>
        /// See base class
        /// </summary>
        protected override void INT_AutoSize()
        {
            // Auto-sizing is switched off rather than performed.
            m_autoSize = false;
        }

        /// <summary>
        /// See base class
        /// </summary>
        protected override void INT_Redraw()
        {
            SharedValue.TestAndSet(value => value > double.Epsilon, value => value);
        }
        #endregion

        #region FullRedraw

        /// <summary>
        /// Calculates the full redraw
        /// </summary>
        protected override void INT_FullRedraw()
        {
            var context = new PlotContext();
            context.Control = this;

            // Without a portfolio or its strategy list there is nothing to plot, so no task is
            // started.
            if (chartModel.Portfolio == null || chartModel.Portfolio.Strategies == null)
                return;

            // A new ChartState is created only when this flag update on redrawPending succeeds;
            // otherwise the method returns without starting a calculation.
            if (PayoffColorPanel.TestAndSetFlag(redrawPending, false, true, 60, 56))
                context.Data = new ChartState();
            else
                return;

            // CalculateCashFlows runs as a task. OnTaskCompleted is chained with ContinueWith
            // without options, so it runs after the calculation ends, whether the task completed
            // or faulted.
            Task.Factory.StartNew(new Action(context.CalculateCashFlows))
            .ContinueWith(new Action<Task>(context.OnTaskCompleted));
        }
        #endregion
        #endregion
    }
}
