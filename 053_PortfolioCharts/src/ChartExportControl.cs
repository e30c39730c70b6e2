/*
 * Hosts a chart and a range slider, takes eight chart series by position and pairs them in
 * mirroredSeries, then hooks the mouse, legend, slider and auto-size events in the constructor.
 * Assigning a new Portfolio applies view settings and sets m_fullRedrawRequired. INT_FullRedraw
 * starts a ComputeContext refresh as a task, but only when the busy flag's test-and-set succeeds.
 * On one window message, WndProc takes the pending ChartState out of pendingRequest and hands it
 * to PopulateHistogram. A static thread-safe double is shared by every instance; it is changed on
 * redraw and on dispose.
 */
using calneVo;
using galdaLio;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using Nevron.Chart.WinForm;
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

namespace PortfolioCharts
{
    internal sealed partial class ChartExportControl : AbstractPartControl
    {
        /// <summary>
        /// Holds at most one ChartState waiting for WndProc. It starts null, and WndProc empties it
        /// again each time it reads it.
        /// </summary>
        private readonly ThreadSafeObject<ChartExportControl.ChartState> pendingRequest = new ThreadSafeObject<ChartExportControl.ChartState>(null);

        /// <summary>
        /// Static, so every instance of the control reads and writes this one value.
        /// CachedRangeValue exposes it read-only.
        /// </summary>
        private static readonly ThreadSafeObject<double> sharedTotal;

        private IContainer components;

        private Chart chart;

        private PortfolioAnalysisControl.ChartControls controlHost;

        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return this.portfolioData;
            }
            set
            {
                // Assigning the same instance again returns at once. This avoids re-applying view
                // settings and forcing another full redraw.
                if (value == this.portfolioData)
                    return;
                this.portfolioData = value;
                this.ApplyViewSettings();
                // Set after ApplyViewSettings, so the next redraw cycle rebuilds the chart for the
                // new data.
                this.m_fullRedrawRequired = true;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            // The getter always returns null and the setter ignores its value. This control is
            // driven only through Portfolio.
            get
            {
                return null;
            }
            set
            {
            }
        }

        private PortfolioData portfolioData { get; set; }

        private Series equitySeries { get; set; }

        private Series dataSeries { get; set; }

        private Series benchmarkSeries { get; set; }

        private Series signalSeries { get; set; }

        /// <summary>
        /// Maps each primary series to a partner series. The constructor fills four pairs: equity
        /// to benchmark, payoff to signal, data to marker, and reference to band.
        /// </summary>
        private Dictionary<Series, Series> mirroredSeries { get; set; }

        private Color accentColor { get; set; }

        private Control activeControl { get; set; }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public static double CachedRangeValue
        {
            get
            {
                return ChartExportControl.sharedTotal.Value;
            }
        }

        public ChartExportControl()
        {
            this.controlHost = new PortfolioAnalysisControl.ChartControls();
            this.mirroredSeries = new Dictionary<Series, Series>();
            this.controlHost.SharedLabels = new ThreadSafeObject<List<string>>(null);
            this.controlHost.IsBusy = new ThreadSafeBool(false);
            this.accentColor = PortfolioColorPanel.PickColor('Ő', 'Ĵ');
            Color ⴕ = ctlStrategiesGrid.GetWhite(131, 212);
            this.controlHost.HighlightColor = ⴕ;
            // The chart and the strike range slider are used only after this call.
            this.InitializeComponent();
            PortfolioAnalysisControl2.InitializeChart<Chart>(this.chart, 'Ȣ', 622);
            ctlViewHistoryMesh.SetMetroStyle<NHRangeSlider>(this.controlHost.StrikeRangeSlider, 'Ί', 'Β');
            // Series are taken by fixed index 0 to 7 from the chart's series collection. The chart
            // must define at least eight series in this order, or the indexer throws
            // ArgumentOutOfRangeException.
            this.equitySeries = ((Collection<Series>)BackgroundHelpers.ႨႠ<Chart>(this.chart, 'ι', 1007))[0];
            this.controlHost.PayoffSeries = ((Collection<Series>)BackgroundHelpers.ႨႠ<Chart>(this.chart, 'ê', 188))[1];
            this.dataSeries = ((Collection<Series>)BackgroundHelpers.ႨႠ<Chart>(this.chart, 'Ȩ', 638))[2];
            this.controlHost.ReferenceSeries = ((Collection<Series>)BackgroundHelpers.ႨႠ<Chart>(this.chart, 'ȷ', 609))[3];
            this.benchmarkSeries = ((Collection<Series>)BackgroundHelpers.ႨႠ<Chart>(this.chart, 'Ε', 963))[4];
            this.signalSeries = ((Collection<Series>)BackgroundHelpers.ႨႠ<Chart>(this.chart, '\t', 95))[5];
            this.controlHost.MarkerSeries = ((Collection<Series>)BackgroundHelpers.ႨႠ<Chart>(this.chart, '£', 245))[6];
            this.controlHost.BandSeries = ((Collection<Series>)BackgroundHelpers.ႨႠ<Chart>(this.chart, 'Ρ', 1015))[7];
            // Dictionary.Add throws on a duplicate key, so the four primary series must be
            // distinct objects.
            this.mirroredSeries.Add(this.equitySeries, this.benchmarkSeries);
            this.mirroredSeries.Add(this.controlHost.PayoffSeries, this.signalSeries);
            this.mirroredSeries.Add(this.dataSeries, this.controlHost.MarkerSeries);
            this.mirroredSeries.Add(this.controlHost.ReferenceSeries, this.controlHost.BandSeries);
            PortfolioMarginsSettingsControl.ႥႣ<Control, EventHandler>(this, new EventHandler(this.HandleAutoSizeChanged), 456, 440);
            // The wheel, enter, leave and mouse-up handlers are bound to the methods named here as
            // they stand. Enter and leave are paired so focus taken on entry is released on exit.
            this.chart.MouseWheel += new MouseEventHandler(this.OnRangeSliderMouseMove);
            this.chart.MouseEnter += new EventHandler(this.RestoreChartFocus);
            this.chart.MouseLeave += new EventHandler(this.ReleaseFocusedControl);
            this.chart.MouseUp += new MouseEventHandler(this.OnChartMouseDown);
            this.chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(this.OnCustomizeLegend);
            ((NRangeSlider)this.controlHost.StrikeRangeSlider).RangeChanged += new RangeSliderEventHandler(this.OnRangeSliderChanged);
        }

        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
                // Drops the references to the portfolio and every series held here or in
                // controlHost, so the disposed control no longer keeps them reachable.
                this.portfolioData = (PortfolioData)null;
                this.equitySeries = (Series)null;
                this.controlHost.PayoffSeries = (Series)null;
                this.dataSeries = (Series)null;
                this.controlHost.ReferenceSeries = (Series)null;
                this.benchmarkSeries = (Series)null;
                this.signalSeries = (Series)null;
                this.controlHost.MarkerSeries = (Series)null;
                this.controlHost.BandSeries = (Series)null;
                // SharedLabels starts with a null value, so the list is cleared only if one was
                // assigned.
                if (this.controlHost.SharedLabels.Value != null)
                    this.controlHost.SharedLabels.Value.Clear();
                this.activeControl = null;
                // Applies TestAndSet to the static shared value with the AcceptAll and ZeroValue
                // delegates. Because the value is static, disposing one instance changes what
                // every other instance reads.
                ChartExportControl.sharedTotal.TestAndSet(new Func<double, bool>(ChartExportControl.DelegateCache.Instance.AcceptAll), new Func<double, double>(ChartExportControl.DelegateCache.Instance.ZeroValue));
            }
            base.Dispose(A_0);
        }

        protected override void WndProc(ref Message m)
        {
            // Messages for which GetWindowMessage returns 1025 are handled here and never reach
            // base.WndProc.
            if (PortfolioGridControl.GetWindowMessage(ref m, 42, 57) == 1025)
            {
                // Set swaps in null and returns the previous value. Each pending state is handled
                // once, even if several such messages arrive.
                object obj = (object)this.pendingRequest.Set((ChartExportControl.ChartState)null);
                // A null or non-ChartState value means nothing is pending, so the message is
                // simply consumed.
                if (!(obj is ChartExportControl.ChartState A_0))
                    return;
                this.PopulateHistogram(A_0);
            }
            else
                base.WndProc(ref m);
        }

        protected override void INT_AutoSize()
        {
            // Auto-sizing is switched off whenever the base class asks this control to auto-size.
            this.m_autoSize = false;
        }

        protected override void INT_Redraw()
        {
            // A plain redraw only updates the shared static value. TestAndSet is given
            // IsEpsilonPositive as the test and TransformValue as the update.
            ChartExportControl.sharedTotal.TestAndSet(new Func<double, bool>(ChartExportControl.DelegateCache.Instance.IsEpsilonPositive), new Func<double, double>(ChartExportControl.DelegateCache.Instance.TransformValue));
        }

        protected override void INT_FullRedraw()
        {
            // Without a portfolio or its strategies there is nothing to compute, so the busy flag
            // is left untouched.
            if (this.portfolioData == null || this.portfolioData.Strategies == null)
                return;
            // If the test-and-set on IsBusy with false and true fails, no new refresh is started.
            if (!PortfolioChartControl2.TestAndSetFlag<ThreadSafeBool>(this.controlHost.IsBusy, false, true, 555, 618))
                return;
            // Each refresh gets a new ChartState, and Owner gives the context a path back to this
            // control.
            ChartExportControl.ComputeContext context = new ChartExportControl.ComputeContext()
            {
                Owner = this,
                State = new ChartExportControl.ChartState()
            };
            // Refresh runs through PortfolioLine.Run, which returns a Task. With default options,
            // ContinueWith runs CompleteRefresh once that task finishes, whether it succeeded,
            // faulted or was cancelled.
            PortfolioLine.Run<Action>(new Action(context.Refresh), 411, 'Ǵ').ContinueWith(new Action<Task>(context.CompleteRefresh));
        }
    }
}
