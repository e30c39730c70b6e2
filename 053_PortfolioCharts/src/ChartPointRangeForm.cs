/*
 * A Windows Forms chart control that keeps its portfolio, chart and chart series in one shared
 * bundle object, `model`. The constructor builds that bundle, sets up the designer components,
 * binds the chart's series by position and hooks the chart's legend and mouse events. Assigning
 * `Portfolio` or `Mode` re-applies the greeks settings. Redraws then branch on the current display
 * mode. While the pointer is over the chart, the chart takes keyboard focus, and the control that
 * held focus before gets it back when the pointer leaves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class ChartPointRangeForm : AbstractPartControl
    {
        /// <summary>
        /// Win32 call that returns the handle of the window holding keyboard focus for the calling
        /// thread, or zero when none does.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern IntPtr GetFocus();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public PortfolioData Portfolio
        {
            get
            {
                return this.model.Portfolio;
            }
            set
            {
                // Compares by reference, so assigning the same portfolio again skips re-applying
                // settings and does not force a full redraw.
                if (value == this.model.Portfolio)
                {
                    return;
                }
                this.model.Portfolio = value;
                this.ApplyGreeksSettings();
                this.m_fullRedrawRequired = true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override StrategyContext Strategy
        {
            get
            {
                // The control works from `Portfolio` alone, so it reports no strategy and discards
                // any strategy assigned to it.
                return null;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public ChartPointRangeForm.DisplayMode Mode
        {
            get
            {
                return this.currentRedrawMode;
            }
            set
            {
                // The new mode is applied first and the greeks settings are applied after it, the
                // same order the `Portfolio` setter uses.
                this.ApplyRedrawMode(value);
                this.ApplyGreeksSettings();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public static double SharedValue
        {
            get
            {
                // Reads a static value that every instance shares; disposing any instance resets
                // it to 0.
                return ChartPointRangeForm.Tolerance;
            }
        }

        public ChartPointRangeForm()
        {
            // The bundle must exist first because the colour assignments and chart wiring below
            // all write into it.
            this.model = new StrategyGridForm.ChartSeriesBundle();
            this.isBusy = true;
            this.model.ForeColor = CashFlowSettingsPanel.ColorFor('ŗ', 'Ĩ');
            this.accentColor = SuspendedStrategyPair.PickHighlightColor(152, 244);
            this.model.BackColor = CashFlowSettingsPanel.ColorFor('Ƴ', 'ǌ');
            this.foreColor = SuspendedStrategyPair.PickHighlightColor(369, 284);
            // Must run before the series lookups below, which read the chart's series by index and
            // need at least eight series to exist.
            this.InitializeComponent();
            CashFlowSettingsPanel.InitializeChart(this.model.Chart, 279, 'ĩ');
            HedgeHistoryPanel.ApplyMetroStyle(this.model.RangeSlider, 788, 790);
            // Series positions are fixed: indices 0–2 and 6–7 go into the bundle, while 3–5 are
            // kept in this control's own fields.
            this.model.ExposureSeries = this.model.Chart.Series[0];
            this.model.GammaSeries = this.model.Chart.Series[1];
            this.model.VegaSeries = this.model.Chart.Series[2];
            this.HedgeSeries = this.model.Chart.Series[3];
            this.deltaSeries = this.model.Chart.Series[4];
            this.thetaSeries = this.model.Chart.Series[5];
            this.model.ThetaSeries = this.model.Chart.Series[6];
            this.model.PriceSeries = this.model.Chart.Series[7];
            PortfolioHistoryForm.SetSeriesFlag(this.HedgeSeries, false, 'ɲ', 557);
            // The price series starts hidden.
            this.model.PriceSeries.Enabled = false;
            this.model.Chart.CustomizeLegend += new EventHandler<CustomizeLegendEventArgs>(this.CustomizeLegendItems);
            this.model.Chart.MouseUp += new MouseEventHandler(this.HandleChartMouseClick);
            this.model.Chart.MouseEnter += new EventHandler(this.OnChartMouseEnter);
            this.model.Chart.MouseLeave += new EventHandler(this.OnChartMouseLeave);
            this.model.Chart.MouseWheel += new MouseEventHandler(this.OnRangeSliderMouseMove);
        }

        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit dispose; clearing the series
            // references keeps the dropped chart objects from being reached through this control.
            if (disposing)
            {
                if (this.model.Components != null)
                {
                    this.model.Components.Dispose();
                }
                this.model.Components = null;
                this.model.Portfolio = null;
                this.model.ExposureSeries = null;
                this.model.GammaSeries = null;
                this.model.VegaSeries = null;
                this.HedgeSeries = null;
                this.deltaSeries = null;
                this.thetaSeries = null;
                this.model.ThetaSeries = null;
                this.model.PriceSeries = null;
                this.chartHost = null;
                // This reset is static, so it changes `SharedValue` for every other instance as
                // well.
                ChartPointRangeForm.Tolerance = 0.0;
            }
            base.Dispose(disposing);
        }

        private void OnChartMouseEnter(object sender, EventArgs e)
        {
            // Cleared on every entry so that leaving the chart never refocuses a control
            // remembered from an earlier visit.
            this.chartHost = null;
            // Focus is taken only when this control's parent form is the active form, so the chart
            // does not steal focus from another window.
            if (ctlCashFlowByExpiryHistogram.GetActiveForm(779, 'ͼ') != PortfolioSettingsControl4.FindParentForm(this, 'H', 'j'))
            {
                return;
            }
            IntPtr handle = ChartPointRangeForm.GetFocus();
            // `Control.FromHandle` yields null for a handle that belongs to no control, and the
            // leave handler treats null as nothing to restore.
            if (FormRenameStrategy.HandlesDiffer(handle, IntPtr.Zero, 934, 1002))
            {
                this.chartHost = Control.FromHandle(handle);
            }
            // Gives the chart focus so that wheel input goes to it while the pointer is inside.
            this.model.Chart.Focus();
        }

        private void OnChartMouseLeave(object sender, EventArgs e)
        {
            Control control = this.chartHost;
            if (control == null)
            {
                return;
            }
            control.Focus();
        }

        protected override void INT_AutoSize()
        {
            this.m_autoSize = false;
        }
        protected override void INT_FullRedraw()
        {
            // Only the `WithLivePricesNotInternet` mode rebuilds the histogram here; every other
            // mode uses the normal redraw.
            if (this.currentRedrawMode != ChartPointRangeForm.DisplayMode.WithLivePricesNotInternet)
            {
                this.INT_Redraw();
                return;
            }
            this.UpdateHistogram();
        }

        protected override void INT_Redraw()
        {
            ChartPointRangeForm.DisplayMode displayMode = this.currentRedrawMode;
            // `NotLocked` refreshes the histogram, `WithLivePrices` refreshes the charts, and any
            // other mode draws nothing.
            if (displayMode == ChartPointRangeForm.DisplayMode.NotLocked)
            {
                this.RefreshHistogram();
                return;
            }
            if (displayMode != ChartPointRangeForm.DisplayMode.WithLivePrices)
            {
                return;
            }
            this.RefreshCharts();
        }

        private static double Tolerance = 0.0;

        private Series HedgeSeries;

        private Series deltaSeries;

        private Series thetaSeries;

        private ChartPointRangeForm.DisplayMode currentRedrawMode;

        private bool isBusy;

        private Color accentColor;

        private Color foreColor;

        /// <summary>
        /// The control that had focus just before the pointer entered the chart; it is refocused on
        /// leave.
        /// </summary>
        private Control chartHost;

        private ToolTip tooltip;

        private StrategyGridForm.ChartSeriesBundle model;
    }
}
