/*
 * Shows a portfolio's results in a chart part control. The constructor binds eight chart series by
 * position, pairs them, and wires mouse, legend and range-slider events. Setting Portfolio
 * restyles the chart and flags a full redraw. INT_FullRedraw then builds a ChartSnapshot on a
 * background task through a ChartCacheContext that points back to this control. A snapshot held in
 * syncState is handed to PopulateCharts when WndProc receives message WM_USER + 1, while the
 * static sharedValue starts at 0.13 and is given 0.13 again on disposal.
 */
using DevComponents.DotNetBar;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Properties;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using DataPoint = System.Windows.Forms.DataVisualization.Charting.DataPoint;
using System.Collections.Generic;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl
    {
        /// <exclude />
        private SuspendedContextPair.ChartViewState chartHost = new SuspendedContextPair.ChartViewState();

        /// <exclude />
        private readonly ThreadSafeObject<ChartSnapshot> syncState = new ThreadSafeObject<ChartSnapshot>(null);
     
        /// <exclude />
        private Series chartSeries;
        /// <exclude />
        private Series upperSeries;
        /// <exclude />
        private Series middleSeries;
        /// <exclude />
        private Series histogramSeries;
        /// <exclude />
        private readonly System.Collections.Generic.Dictionary<Series, Series> seriesMap = new System.Collections.Generic.Dictionary<Series, Series>();
      
        /// <exclude />
        private Control focusedControl;

        /// <exclude />
        private IContainer components;

        /// <exclude />
        private NHRangeSlider rangeSlider;

        /// <summary>
        /// Imports the Win32 GetFocus function, which returns the handle of the window that has
        /// keyboard focus on the calling thread's message queue, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        static extern IntPtr GetFocus();

        /// <exclude />
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return this.chartHost.portfolio;
            }
            set
            {
                // Only a different portfolio restyles the chart and sets m_fullRedrawRequired, so
                // reassigning the current one does no work.
                if (value != this.chartHost.portfolio)
                {
                    this.chartHost.portfolio = value;
                    this.ApplyChartStyles();
                    this.m_fullRedrawRequired = true;
                }
            }
        }

        /// <exclude />
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext StrategyContext
        {
            get
            {
                // The control exposes no strategy context: reading always yields null and the
                // setter discards the value.
                return null;
            }
            set
            {
            }
        }

        /// <exclude />
        private readonly static ThreadSafeObject<double> sharedValue = new ThreadSafeObject<double>(0.13);

        /// <exclude />
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double CurrentValue
        {
            get
            {
                return sharedValue.Value;
            }
        }

        /// <exclude />
        public ChartPartControl()
        {
            // A fresh busy flag starts cleared, so the first INT_FullRedraw can start a load.
            this.chartHost.IsBusy = new ThreadSafeBool(false);
            this.chartHost.HighlightColor = ChartPartControl3.ResolveColor('\u02AB', '\u0292');
            this.chartHost.LowlightColor = Color.FromArgb(255, 69, 0);

            // The calls below work on ResultChart and rangeSlider, so they follow
            // InitializeComponent.
            InitializeComponent();

            CurrencyRateControl.InitChart(this.chartHost.ResultChart, '\u0345', '\u0321');
            SecurityPricer.ApplyMetroStyle(this.rangeSlider, '\u008C', 160);

            // Series are taken by index, so the chart must hold at least eight series at this
            // point or the indexer throws.
            this.chartHost.ReturnSeries = this.chartHost.ResultChart.Series[0];
            this.chartHost.DrawdownSeries = this.chartHost.ResultChart.Series[1];
            this.chartSeries = this.chartHost.ResultChart.Series[2];
            this.chartHost.BenchmarkSeries = this.chartHost.ResultChart.Series[3];
            this.upperSeries = this.chartHost.ResultChart.Series[4];
            this.middleSeries = this.chartHost.ResultChart.Series[5];
            this.chartHost.CashSeries = this.chartHost.ResultChart.Series[6];
            this.histogramSeries = this.chartHost.ResultChart.Series[7];

            // Pairs each of the first four series with the one four places later: index 0 maps to
            // 4, 1 to 5, 2 to 6 and 3 to 7. Dictionary.Add throws if two keys are the same Series
            // object.
            this.seriesMap.Add(this.chartHost.ReturnSeries, this.upperSeries);
            this.seriesMap.Add(this.chartHost.DrawdownSeries, this.middleSeries);
            this.seriesMap.Add(this.chartSeries, this.chartHost.CashSeries);
            this.seriesMap.Add(this.chartHost.BenchmarkSeries, this.histogramSeries);

            this.Resize += HandleAutoSize;

            this.chartHost.ResultChart.MouseUp += HandleChartClick;
            this.chartHost.ResultChart.MouseClick += HandleRangeSliderWheel;
            this.chartHost.ResultChart.DoubleClick += TrackFocus;
            this.chartHost.ResultChart.MouseLeave += FocusChart;

            this.chartHost.ResultChart.CustomizeLegend += this.OnCustomizeLegend;
            this.rangeSlider.RangeChanged += this.OnRangeSliderChanged;
            // The second title gets its text now but starts out hidden.
            this.chartHost.ResultChart.Titles[1].Text = ctlExpositionByExpiryHistogram.ႳႷ();
            this.chartHost.ResultChart.Titles[1].Visible = false;
        }

        /// <exclude />
        protected override void Dispose(bool m)
        {
            if (m)
            {
                // components may already be null, and it is cleared after disposal so a repeated
                // Dispose(true) does not dispose it twice.
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
                this.chartHost.portfolio = null;
                this.chartHost.ReturnSeries = null;
                this.chartSeries = null;
                this.chartHost.DrawdownSeries = null;
                this.upperSeries = null;
                this.chartHost.BenchmarkSeries = null;
                this.middleSeries = null;
                this.chartHost.CashSeries = null;
                this.histogramSeries = null;
                this.focusedControl = null;
                // The condition lambda returns true and the value lambda yields 0.13, the value
                // the static field starts with; because the field is static, this touches state
                // shared by every instance.
                sharedValue.TestAndSet(param0 => true, param0 => 0.13);
            }
            base.Dispose(m);
        }

        /// <exclude />
        protected override void WndProc(ref Message m)
        {
            // 0x400 is WM_USER, so this branch handles the private message WM_USER + 1.
            if (m.Msg == 0x400 + 1)
            {
                ThreadSafeObject<ChartSnapshot> execcontext = syncState;

                // The value returned by Set(null) is taken as the pending snapshot while syncState
                // is left holding null; a null result means nothing is pending and PopulateCharts
                // is skipped.
                ChartSnapshot am_parent = execcontext.Set(null) as ChartSnapshot;
                if (am_parent != null)
                {
                    PopulateCharts(am_parent);
                }
                // The private message is consumed here and never passed on to base.WndProc.
                return;
            }
            base.WndProc(ref m);
        }

        /// <exclude />
        protected override void INT_AutoSize()
        {
            // Auto-sizing is switched off instead of performed.
            this.m_autoSize = false;
        }

        /// <exclude />
        protected override void INT_Redraw()
        {
            // Unlike Dispose, the condition lambda here returns false, while the value lambda
            // yields the same 0.13.
            sharedValue.TestAndSet(param0 => false, param0 => 0.13);
        }

        /// <exclude />
        protected override void INT_FullRedraw()
        {
            // Owner links the context back to this control.
            ChartCacheContext c = new ChartPartControl.ChartCacheContext();
            c.Owner = this;
            if (this.chartHost.portfolio != null)
            {
                // A portfolio whose Strategies is null ends the redraw without starting a load,
                // and a null portfolio likewise does nothing.
                if (chartHost.portfolio.Strategies == null)
                {
                    return;
                }

                // While IsBusy is set, further full redraws are ignored instead of starting a
                // second background load.
                if (!this.chartHost.IsBusy.Value)
                {
                    this.chartHost.IsBusy.Value = true;
                    c.Cache = new ChartSnapshot();

                    // LoadGreeks runs on a new task with the fresh snapshot in c.Cache, and
                    // OnTaskCompleted runs as its continuation after it finishes, whether it
                    // succeeded or faulted.
                    Task.Factory.StartNew(c.LoadGreeks).ContinueWith(c.OnTaskCompleted);
                }
            }
        }

    }
}
