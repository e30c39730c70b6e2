/*
 * Hosts a portfolio chart built from eight series, with a range slider, a tooltip and a hidden
 * second title. The constructor gathers the series and pairs them, then wires chart and slider
 * events. A full redraw builds a ChartState on a background task, guarded by the shared
 * IsRendering flag. A state handed over through threadSafeState is picked up in WndProc when a
 * matching window message arrives, and only there is it drawn on the UI thread. A static
 * SharedValue2 is updated on redraw and on dispose and is exposed through SharedValue.
 */
using calneVo;
using galdaLio;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl
    {
        /// <summary>
        /// Slot for a ChartState waiting to be drawn; WndProc empties it with Set(null), so each
        /// stored state is drawn at most once.
        /// </summary>
        private readonly ThreadSafeObject<ChartState> threadSafeState;
        private Series thirdSeries;
        private Series dataSeries;
        private Series dataSeries2;
        /// <summary>
        /// Maps each of four series to a partner series; filled only in the constructor.
        /// </summary>
        private Dictionary<Series, Series> seriesPairs;
        private Color accentColor;
        /// <summary>
        /// Static, so one value is shared by every instance of this control.
        /// </summary>
        private static readonly ThreadSafeObject<double> SharedValue2;
        private IContainer components;
        private ToolTip toolTip;
        private NHRangeSlider rangeSlider;
        private BloombergCurrencyForm2.ChartState chartHost;

        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio
        {
            get
            {
                return this.chartHost.Portfolio;
            }
            set
            {
                // Assigning the current portfolio again does nothing, so styles are not reapplied
                // and no full redraw is queued.
                if (value != this.chartHost.Portfolio)
                {
                    this.chartHost.Portfolio = value;
                    this.ApplyChartStyles();
                    // Marks the control so the base class runs INT_FullRedraw instead of
                    // INT_Redraw.
                    base.m_fullRedrawRequired = true;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get
            {
                // Always null, and the setter ignores its value: this control works from
                // Portfolio, not from a strategy.
                return null;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static double SharedValue
        {
            get
            {
                return SharedValue2.Value;
            }
        }

        public ChartPartControl()
        {
            this.chartHost = new BloombergCurrencyForm2.ChartState();
            // Starts with no pending state, so WndProc has nothing to draw until one is stored.
            this.threadSafeState = new ThreadSafeObject<ChartState>(null);
            this.seriesPairs = new Dictionary<Series, Series>();
            ThreadSafeBool threadSafeBool = new ThreadSafeBool(false);
            // The flag starts false; INT_FullRedraw must switch it from false to true before it
            // starts a build.
            this.chartHost.IsRendering = threadSafeBool;
            this.accentColor = SecurityBuilder.PickColor(931, 976);
            this.chartHost.LineColor = ColorFactory.CreateColor('\u0344', 888);
            // Must run before any use of chartControl or rangeSlider below, since it creates them.
            this.InitializeComponent();
            MontecarloSettingsPanel.InitializeChart<Chart>(this.chartHost.chartControl, 1021, 997);
            BaseItemHelper.Prepare<NHRangeSlider>(this.rangeSlider, '\u011D', 339);
            Collection<Series> series = ChartAccess.GetSeries<Chart>(this.chartHost.chartControl, 997, 1019);
            // Each lookup takes one index from 0 to 7, so the chart needs at least eight series or
            // the indexer throws.
            this.chartHost.ReferenceSeries = series[0];
            series = ChartAccess.GetSeries<Chart>(this.chartHost.chartControl, 426, 436);
            this.chartHost.UnderlyingSeries = series[1];
            series = ChartAccess.GetSeries<Chart>(this.chartHost.chartControl, 520, 534);
            this.thirdSeries = series[2];
            series = ChartAccess.GetSeries<Chart>(this.chartHost.chartControl, 108, 114);
            this.chartHost.PayoffSeries = series[3];
            series = ChartAccess.GetSeries<Chart>(this.chartHost.chartControl, 132, 154);
            this.dataSeries = series[4];
            series = ChartAccess.GetSeries<Chart>(this.chartHost.chartControl, 755, 749);
            this.dataSeries2 = series[5];
            series = ChartAccess.GetSeries<Chart>(this.chartHost.chartControl, 61, 35);
            this.chartHost.ExpirySeries = series[6];
            series = ChartAccess.GetSeries<Chart>(this.chartHost.chartControl, 840, 854);
            this.chartHost.CurrentSeries = series[7];
            // Dictionary.Add throws on a duplicate key, so the four key series must be distinct
            // objects.
            this.seriesPairs.Add(this.chartHost.ReferenceSeries, this.dataSeries);
            this.seriesPairs.Add(this.chartHost.UnderlyingSeries, this.dataSeries2);
            this.seriesPairs.Add(this.thirdSeries, this.chartHost.ExpirySeries);
            this.seriesPairs.Add(this.chartHost.PayoffSeries, this.chartHost.CurrentSeries);
            ctlStrategiesQuickAlerts.AddEventHandler<EventHandler, Control>(this, new EventHandler(this.OnLayoutChanged), 417, 488);
            PortfolioSettingsForm.AddMouseWheelHandler<Control, MouseEventHandler>(this.chartHost.chartControl, new MouseEventHandler(this.DragRangeSlider), 736, '\u02C2');
            ctlStrategiesQuickAlerts.AddEventHandler<EventHandler, Control>(this.chartHost.chartControl, new EventHandler(this.TrackFocusedControl), 942, 998);
            this.chartHost.chartControl.MouseLeave += this.ReleaseHeldControl;
            this.chartHost.chartControl.MouseUp += this.HandleChartClick;
            this.chartHost.chartControl.CustomizeLegend += this.BuildLegend;
            this.rangeSlider.RangeChanged += this.SyncRangeSlider;
            // The second title gets its text now but stays hidden.
            this.chartHost.chartControl.Titles[1].Text = ctlExpositionByExpiryHistogram.GetTitleText();
            this.chartHost.chartControl.Titles[1].Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
                // Clears the series references and the portfolio so the chart objects are no
                // longer held by this control.
                this.chartHost.Portfolio = null;
                this.chartHost.ReferenceSeries = null;
                this.chartHost.UnderlyingSeries = null;
                this.thirdSeries = null;
                this.chartHost.PayoffSeries = null;
                this.dataSeries = null;
                this.dataSeries2 = null;
                this.chartHost.ExpirySeries = null;
                this.chartHost.CurrentSeries = null;
                this.chartHost.chartHost = null;
                // Each delegate is created once and cached in a static field by the ?? assignment,
                // then reused on later calls.
                SharedValue2.TestAndSet(DelegateCache.ValueFilter ?? (DelegateCache.ValueFilter = new Func<double, bool>(DelegateCache.Instance.IsValid)), DelegateCache.ValueTransform ?? (DelegateCache.ValueTransform = new Func<double, double>(DelegateCache.Instance.Adjust)));
            }
            // Runs last, after this control's own references are cleared.
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // Only this message is handled here; any other message goes to the base WndProc.
            if (ctlExpositionByExpiryHistogram.GetMessageId(ref m, 519, 530) == 1025)
            {
                ChartState state = this.threadSafeState.Set(null);
                if (state != null)
                {
                    // Drawing happens on the UI thread, which is the thread that runs WndProc.
                    this.PopulateCharts(state);
                }
                // The message is consumed, so the base WndProc never sees it.
                return;
            }
            base.WndProc(ref m);
        }

        protected override void INT_AutoSize()
        {
            // Turns auto-sizing off each time the base class asks for it.
            base.m_autoSize = false;
        }

        protected override void INT_Redraw()
        {
            // A plain redraw only updates the shared value; the chart series are not rebuilt here.
            SharedValue2.TestAndSet(DelegateCache.ValueCheck ?? (DelegateCache.ValueCheck = new Func<double, bool>(DelegateCache.Instance.IsAboveEpsilon)), DelegateCache.ValueScaler ?? (DelegateCache.ValueScaler = new Func<double, double>(DelegateCache.Instance.Normalize)));
        }

        protected override void INT_FullRedraw()
        {
            CacheClosure closure = new CacheClosure();
            closure.Owner = this;
            // With no portfolio or no strategies, nothing is built and IsRendering stays as it
            // was.
            if (this.chartHost.Portfolio == null || this.chartHost.Portfolio.Strategies == null)
            {
                return;
            }
            // Returns when TrySetFlag reports failure, so no second build task is started.
            if (!frmHedgeSettings.TrySetFlag<ThreadSafeBool>(this.chartHost.IsRendering, false, true, 193, 184))
            {
                return;
            }
            closure.Cache = new ChartState();
            // closure.Build runs on a task from the returned factory, and OnTaskCompleted is
            // chained to run after it, whether the build succeeded or failed.
            ctlExpositionByExpiryHistogram.StartTask<TaskFactory, Action>(StringHelpers.GetTaskFactory(89, '('), new Action(closure.Build), 114, 127).ContinueWith(new Action<Task>(closure.OnTaskCompleted));
        }
    }
}
