/*
 * Hosts a portfolio chart whose eight series are looked up by index and paired in chartHost.Ⴈ,
 * each of the first four keyed to a partner. Setting Portfolio to a new instance reapplies
 * exposure settings and requests a full redraw. INT_FullRedraw starts
 * DisplayContext.BuildExposures on a task, with NotifyCompleted chained after it. WndProc, on one
 * custom message, takes the state waiting in pendingChart and passes it to PopulateHistogram.
 */
using calneVo;
using galdaLio;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : AbstractPartControl
    {
        #region Fields

        /// <summary>
        /// WndProc calls Set(null) on this and uses the returned object only when it is a
        /// ChartDataState.
        /// </summary>
        private readonly ThreadSafeObject<ChartDataState> pendingChart;
        private Series primarySeries;
        private Series ReferenceSeries;
        private Series CurveSeries;
        private Series BandSeries;
        private Series marketSeries;
        private readonly ThreadSafeBool redrawGate;
        private Color gridColor;
        private Color altLabelColor;
        private Control FocusedControl;

        /// <summary>
        /// Static, so every instance shares it: INT_Redraw and Dispose of any instance change what
        /// CachedValue reports for all of them.
        /// </summary>
        private static readonly ThreadSafeObject<double> cachedValue;
        #endregion

        #region Inits

        private DevComponents.DotNetBar.PanelEx ChartPanel;

        private CorrelationSettingsControl.ChartControls chartHost;
        #endregion

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetFocus();


        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return chartHost.Ⴅ;
            }

            set
            {
                // Reference equality, so assigning the same instance, or null over null, does
                // nothing: exposure settings are not reapplied and no full redraw is requested.
                if (ReferenceEquals(value, chartHost.Ⴅ))
                {
                    return;
                }

                chartHost.Ⴅ = value;
                ApplyExposureSettings();
                m_fullRedrawRequired = true;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get
            {
                // The getter always returns null and the setter discards its value.
                return null;
            }

            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double CachedValue => cachedValue.Value;

        #endregion

        #region Constructor
        public PortfolioChartControl()
        {
            chartHost = new CorrelationSettingsControl.ChartControls();
            pendingChart = new ThreadSafeObject<ChartDataState>(null);
            chartHost.Ⴈ = new Dictionary<Series, Series>();
            chartHost.Ⴍ = new ThreadSafeObject<List<string>>(null);
            redrawGate = new ThreadSafeBool(false);
            gridColor = ChartPartControl3.ResolveColor('\u0339', '\u0300');
            altLabelColor = VarSettingsControl.ColorFromIndex(350, 296);
            InitializeChartPanel();
            // The lookups below run after this call and need at least eight series in the
            // collection; with fewer, the indexer throws ArgumentOutOfRangeException.
            CurrencyRateControl.InitChart<Chart>(chartHost.Ⴗ, '\u02F8', '\u029C');
            SecurityPricer.ApplyMetroStyle<NHRangeSlider>(chartHost.Ⴜ, '\u02CE', 738);
            chartHost.Ⴄ = chartHost.Ⴗ.Series[0];
            primarySeries = chartHost.Ⴗ.Series[1];
            ReferenceSeries = chartHost.Ⴗ.Series[2];
            chartHost.Ⴐ = chartHost.Ⴗ.Series[3];
            CurveSeries = chartHost.Ⴗ.Series[4];
            BandSeries = chartHost.Ⴗ.Series[5];
            marketSeries = chartHost.Ⴗ.Series[6];
            chartHost.Ⴀ = chartHost.Ⴗ.Series[7];
            // Pairs series 0 with 4, 1 with 5, 2 with 6 and 3 with 7; Dictionary.Add throws if the
            // same Series object is added as a key twice.
            chartHost.Ⴈ.Add(chartHost.Ⴄ, CurveSeries);
            chartHost.Ⴈ.Add(primarySeries, BandSeries);
            chartHost.Ⴈ.Add(ReferenceSeries, marketSeries);
            chartHost.Ⴈ.Add(chartHost.Ⴐ, chartHost.Ⴀ);
            ((Control)this).SizeChanged += new EventHandler(HandleAutoSize);
            chartHost.Ⴗ.MouseMove += new MouseEventHandler(OnRangeSliderDrag);
            chartHost.Ⴗ.MouseEnter += new EventHandler(OnFocusWatchTick);
            chartHost.Ⴗ.MouseLeave += new EventHandler(OnFocusTimerTick);
            chartHost.Ⴗ.MouseUp += new MouseEventHandler(OnChartMouseClick);
            chartHost.Ⴗ.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(BuildLegend);
            ((NRangeSlider)chartHost.Ⴜ).RangeChanged += new RangeSliderEventHandler(ApplyRangeSliderToAxis);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (chartHost.Ⴃ != null)
                {
                    // Nulled after disposal, so a second Dispose call skips it.
                    chartHost.Ⴃ.Dispose();
                    chartHost.Ⴃ = null;
                }

                chartHost.Ⴅ = null;
                chartHost.Ⴄ = null;
                primarySeries = null;
                ReferenceSeries = null;
                chartHost.Ⴐ = null;
                CurveSeries = null;
                BandSeries = null;
                marketSeries = null;
                chartHost.Ⴀ = null;

                // The constructor stores a null list, so this check covers the case where no list
                // was ever set; only the list is emptied and the wrapper stays.
                if (chartHost.Ⴍ.Value != null)
                {
                    chartHost.Ⴍ.Value.Clear();
                }

                FocusedControl = null;
                cachedValue.TestAndSet(DelegateCache.Instance.AlwaysTrue, DelegateCache.Instance.ZeroValue);
            }

            base.Dispose(disposing);
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Every Msg other than 1025 goes to the base WndProc; 1025 itself is handled here and
            // not passed on.
            if (m.Msg != 1025)
            {
                base.WndProc(ref m);
                return;
            }

            ChartDataState state = pendingChart.Set(null) as ChartDataState;
            // Null when nothing was pending, so the message is then ignored.
            if (state != null)
            {
                PopulateHistogram(state);
            }
        }

        protected override void INT_AutoSize()
        {
            base.m_autoSize = false;
        }

        protected override void INT_Redraw()
        {
            cachedValue.TestAndSet(DelegateCache.Instance.IsAboveEpsilon, DelegateCache.Instance.NormalizeValue);
        }

        protected override void INT_FullRedraw()
        {
            DisplayContext context = new DisplayContext();
            context.Owner = this;

            // Without a portfolio or its Strategies list nothing is built, and redrawGate is left
            // untouched.
            if (chartHost.Ⴅ == null || chartHost.Ⴅ.Strategies == null)
            {
                return;
            }

            // When TestAndSetFlag on redrawGate returns false, no task starts and the context
            // built above is dropped.
            if (!PayoffColorPanel.TestAndSetFlag<ThreadSafeBool>(redrawGate, false, true, 566, 562))
            {
                return;
            }

            context.State = new ChartDataState();
            // ContinueWith without options runs NotifyCompleted whether BuildExposures finished,
            // faulted or was cancelled.
            Task.Factory.StartNew(new Action(context.BuildExposures)).ContinueWith(new Action<Task>(context.NotifyCompleted));
        }
    }
}
