/*
 * Displays portfolio data on a chart with five series and a range slider, keeping most of its
 * state in a PayoffSettingsPanel.ChartState. The constructor creates that state, builds the
 * designer parts, styles the chart and slider, takes the series by position and wires the mouse
 * and range events. Assigning a different portfolio reapplies the histogram settings and flags a
 * full redraw. The base class's redraw hooks both call RefreshHistogram, passing true only for a
 * full redraw.
 */
using galdaLio;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl4 : AbstractPartControl
    {
        private Series PrimarySeries;

        private Series SecondarySeries;

        private Color backColor;

        private Control focusedControl;

        private static double totalWeight;

        private Chart chart;

        private PayoffSettingsPanel.ChartState chartState;

        private readonly static object KeyBuffer;

        private readonly static object AutoSizeKey;

        private readonly static object RangeChangedKey;

        [DllImport("user32.dll", SetLastError = false)]
        private static extern IntPtr GetFocus();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio
        {
            get
            {
                return chartState.Portfolio;
            }
            set
            {
                // The check compares references, so assigning the same object again does nothing,
                // even if its contents have changed.
                if (!ReferenceEquals(value, chartState.Portfolio))
                {
                    chartState.Portfolio = value;
                    ApplyHistogramSettings();
                    // The setter only raises this base-class flag and does not redraw the chart
                    // itself.
                    m_fullRedrawRequired = true;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double TotalWeight
        {
            get
            {
                return ChartPartControl4.totalWeight;
            }
        }

        public ChartPartControl4()
        {
            chartState = new PayoffSettingsPanel.ChartState();
            // Both value maps start empty and use string keys.
            chartState.ExpiryValues = new ConcurrentDictionary<string, double>();
            chartState.NowValues = new ConcurrentDictionary<string, double>();
            backColor = ChartPartControl3.ResolveColor('Ό', 'ε');
            // The calls below use chart and chartState.RangeSlider, which this constructor never
            // assigns, so they have to come after InitializeComponent.
            InitializeComponent();
            CashFlowSettingsPanel.InitializeChart<Chart>(chart, 'ġ', 'Ņ');
            HedgeHistoryPanel.ApplyMetroStyle<NHRangeSlider>(chartState.RangeSlider, 'Ɨ', 443);
            // Each series is taken by its fixed position: 0 is the expiry series, 1 the primary, 2
            // the now series, 3 the center line and 4 the secondary. The chart therefore needs at
            // least five series, or the indexing fails.
            this.chartState.SeriesAtExpiry = BackgroundHelpers.GetSeries(this.chart, 394, 490)[0];
            this.PrimarySeries = BackgroundHelpers.GetSeries(this.chart, 454, 422)[1];
            this.chartState.SeriesAtNow = BackgroundHelpers.GetSeries(this.chart, 591, 559)[2];
            this.chartState.SeriesCenterLine = BackgroundHelpers.GetSeries(this.chart, 371, 275)[3];
            this.SecondarySeries = BackgroundHelpers.GetSeries(this.chart, 94, 62)[4];
            // Wheel, enter and leave events on the chart, plus range changes on the slider, are
            // routed to this control's handlers.
            this.chart.MouseWheel += new MouseEventHandler(this.OnRangeSliderMouseMove);
            this.chart.MouseEnter += new EventHandler(this.FocusChartOnActivate);
            this.chart.MouseLeave += new EventHandler(this.RefreshFocusedControl);
            this.chartState.RangeSlider.RangeChanged += new RangeSliderEventHandler(this.OnRangeChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container is set to null after it is disposed, so a second Dispose call
                // skips it.
                if (this.chartState.Components != null)
                {
                    this.chartState.Components.Dispose();
                    this.chartState.Components = null;
                }
                this.chartState.Portfolio = null;
                this.chartState.SeriesAtExpiry = null;
                this.PrimarySeries = null;
                this.chartState.SeriesAtNow = null;
                this.chartState.SeriesCenterLine = null;
                this.SecondarySeries = null;
                if (this.chartState.ExpiryValues != null)
                {
                    // The dictionary is emptied before its reference is dropped.
                    this.chartState.ExpiryValues.Clear();
                }
                this.chartState.ExpiryValues = null;
                if (this.chartState.NowValues != null)
                {
                    this.chartState.NowValues.Clear();
                }
                this.chartState.NowValues = null;
                this.focusedControl = null;
                // totalWeight is static, so disposing any one instance resets the value
                // TotalWeight reports for every instance.
                ChartPartControl4.totalWeight = 0;
            }
            base.Dispose(disposing);
        }

        protected override void INT_AutoSize()
        {
            // This only turns off the auto-size flag and never changes the control's size.
            this.m_autoSize = false;
        }

        protected override void INT_Redraw()
        {
            // A plain redraw passes false, while INT_FullRedraw passes true to the same method.
            RefreshHistogram(false);
        }

        protected override void INT_FullRedraw()
        {
            RefreshHistogram(true);
        }
    }
}
