/*
 * Displays portfolio data in a chart owned by a separate model object, with a range slider beside
 * it. The constructor builds that model and its cache, initializes components, styles the chart
 * and slider, binds five chart series by position, and only then subscribes to chart mouse events
 * and slider range changes. Assigning a different Portfolio restyles the chart and sets the
 * inherited full-redraw flag. The base class's redraw hooks call BuildHistogram, passing true for
 * a full rebuild and false otherwise. Dispose releases the model's components, clears both caches,
 * drops series references and resets the static value shared by every instance.
 */
#pragma warning disable CA1416

using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using galdaLio.Portfolio;
using Nevron.UI.WinForm.Controls;
using static IxroLio.Portfolio.Resources.Controls.Simulation;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
    {
        private PortfolioData portfolioData;

        private System.Windows.Forms.DataVisualization.Charting.Series primarySeries;

        private System.Windows.Forms.DataVisualization.Charting.Series secondarySeries2;

        private System.Windows.Forms.DataVisualization.Charting.Series secondarySeries;

        private System.Windows.Forms.DataVisualization.Charting.Series chartSeries;

        /// <summary>
        /// Per-instance cache, separate from chartHost.cacheDictionary; Dispose clears and drops
        /// both.
        /// </summary>
        private ConcurrentDictionary<string, double> valueCache;

        private System.Drawing.Color accentColor;

        /// <summary>
        /// Static, so every instance shares one value; RunningTotal returns it, and any instance's
        /// Dispose resets it to 0.0.
        /// </summary>
        private static double defaultPadding;

        private NHRangeSlider rangeSlider;

        private HedgeSimulationModel chartHost;

        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio
        {
            get
            {
                return this.portfolioData;
            }
            set
            {
                // Assigning the current value returns early, so restyling and the full-redraw flag
                // happen only when the portfolio actually changes.
                if (value == this.portfolioData)
                {
                    return;
                }
                this.portfolioData = value;
                this.ApplyChartStyling();
                this.m_fullRedrawRequired = true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override galdaLio.Strategies.StrategyContext Strategy
        {
            // The getter always returns null and the setter discards its value.
            get
            {
                return null;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static double RunningTotal
        {
            get
            {
                return ChartPartControl.defaultPadding;
            }
        }

        public ChartPartControl()
        {
            this.chartHost = new HedgeSimulationModel();
            this.chartHost.cacheDictionary = new ConcurrentDictionary<string, double>();
            this.valueCache = new ConcurrentDictionary<string, double>();
            this.accentColor = CashFlowSettingsPanel.MakeColor('w', '\u0008');
            this.InitializeComponent();
            // From here on the chart must already hold at least five series; with fewer, the
            // Series[4] lookup throws ArgumentOutOfRangeException.
            CashFlowSettingsPanel.InitializeChart<System.Windows.Forms.DataVisualization.Charting.Chart>(this.chartHost.chart, 115, 'M');
            HedgeHistoryPanel.ApplyMetroStyle<NHRangeSlider>(this.rangeSlider, 249, 251);
            // Series are bound by position (0 primary, 1 secondarySeries2, 2 secondarySeries, 3
            // chartSeries, 4 the model's option series), so reordering the chart's series silently
            // changes which field points at which.
            this.primarySeries = this.chartHost.chart.Series[0];
            this.secondarySeries2 = this.chartHost.chart.Series[1];
            this.secondarySeries = this.chartHost.chart.Series[2];
            this.chartSeries = this.chartHost.chart.Series[3];
            this.chartHost.m_optionSeries = this.chartHost.chart.Series[4];
            // Handlers are attached only after every series field is assigned, so no mouse or
            // slider event can arrive while those fields are still unset.
            this.chartHost.chart.MouseWheel += new MouseEventHandler(this.OnRangeSliderMouseMove);
            this.chartHost.chart.MouseEnter += new EventHandler(this.FocusParentControl);
            this.chartHost.chart.MouseLeave += new EventHandler(this.ClearChartHost);
            this.rangeSlider.RangeChanged += new RangeSliderEventHandler(this.OnRangeChanged);
        }

        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only for an explicit dispose; base.Dispose runs either way.
            if (disposing)
            {
                // Checking for null and then nulling the field lets a second Dispose call skip the
                // components.
                if (this.chartHost.components != null)
                {
                    this.chartHost.components.Dispose();
                    this.chartHost.components = null;
                }
                this.portfolioData = null;
                this.primarySeries = null;
                this.secondarySeries2 = null;
                this.secondarySeries = null;
                this.chartSeries = null;
                this.chartHost.m_optionSeries = null;
                if (this.chartHost.cacheDictionary != null)
                    this.chartHost.cacheDictionary.Clear();
                this.chartHost.cacheDictionary = null;
                if (this.valueCache != null)
                    this.valueCache.Clear();
                this.valueCache = null;
                this.chartHost.parentControl = null;
                // Resetting the static value affects RunningTotal for all other live instances
                // too.
                ChartPartControl.defaultPadding = 0.0;
            }
            base.Dispose(disposing);
        }

        protected override void INT_AutoSize()
        {
            // Auto-sizing is switched off every time the base class asks this control to
            // auto-size.
            this.m_autoSize = false;
        }

        protected override void INT_Redraw()
        {
            // Partial redraw: BuildHistogram with false.
            this.BuildHistogram(false);
        }

        protected override void INT_FullRedraw()
        {
            // Full redraw: BuildHistogram with true.
            this.BuildHistogram(true);
        }
    }
}
