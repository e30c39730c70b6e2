/*
 * Hosts a chart with eight series whose portfolio, colours, range slider and three of the series
 * sit in a shared ChartState object. Assigning a different portfolio recomputes the chart settings
 * and flags a full redraw. Changing the display mode applies the view and then recomputes the
 * settings. The redraw overrides choose between update, rebuild and refresh by the current mode.
 * Mouse enter and leave hand keyboard focus to the chart and back again, so the chart can take
 * wheel input while the pointer is over it.
 */
using System;
using System.ComponentModel;
using IxroLio.UI;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using galdaLio;
using beeUI;
using Nevron.UI.WinForm.Controls;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class ChartPanel : AbstractPartControl
    {
        /// <summary>
        /// Static, so one value is shared by every ChartPanel. It is read through CachedValue and
        /// reset to zero when any instance is disposed.
        /// </summary>
        private static double averageElapsed;
        private Series ThetaSeries;
        private Series VegaSeries;
        private Series netSeries;
        private Series ReferenceVegaSeries;
        private Series rhoSeries;
        private ChartMode CurrentMode;
        private Color seriesColor;
        private Color labelColor;
        private Control focusedControl;
        private IContainer components;
        private Chart chart;
        private ToolTip toolTip;
        /// <summary>
        /// Holds the portfolio, colours, range slider and the primary, secondary and tertiary
        /// series, so those are not fields of the panel itself.
        /// </summary>
        private PortfolioView2.ChartState Context;

        /// <summary>
        /// Sets the portfolio data.
        /// </summary>
        /// <value>The portfolio data.</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            set
            {
                // This is a reference comparison, so assigning the same portfolio again skips both
                // the settings update and the redraw flag.
                if (value != Context.Portfolio)
                {
                    Context.Portfolio = value;
                    UpdateChartSettings();
                    // Flags a full redraw rather than drawing here.
                    m_fullRedrawRequired = true;
                }
            }

            get { return Context.Portfolio; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            // Strategy is ignored: writes are discarded and reads always return null.
            set { }
            get { return null; }
        }

        /// <summary>
        /// The different types of views available.
        /// </summary>
        public enum ChartMode { Unset, Primary, Secondary };

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>The view.</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChartMode DisplayMode
        {
            get { return CurrentMode; }
            set
            {
                // ApplyView runs before UpdateChartSettings, so the settings are computed after
                // the view has changed.
                ApplyView(value);
                UpdateChartSettings();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double CachedValue { get { return averageElapsed; } }

        public ChartPanel()
        {
            Context = new PortfolioView2.ChartState();
            Context.IsEnabled = true;
            Context.StartColor = SecurityBuilder.PickColor(519, 628);
            seriesColor = AlignmentHelper.CreateColor('\0', 60);
            labelColor = SecurityBuilder.PickColor(912, 995);
            Context.EndColor = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetColor('ȶ', 612);

            // Must come before the setup below, because it creates chart, whose series are then
            // read by index.
            InitializeComponent();

            MontecarloSettingsPanel.InitializeChart(chart, 715, 723);

            ControlExtensions.ConfigureRangeSlider(Context.RangeSlider, 'č', 323);

            // Series are taken by position 0 to 7, so the designer's series order must match these
            // assignments. A chart with fewer than eight series throws here.
            Context.PrimarySeries = chart.Series[0] as Series;
            ThetaSeries = chart.Series[1] as Series;
            VegaSeries = chart.Series[2] as Series;
            netSeries = chart.Series[3] as Series;
            Context.SecondarySeries = chart.Series[4] as Series;
            Context.TertiarySeries = chart.Series[5] as Series;
            ReferenceVegaSeries = chart.Series[6] as Series;
            rhoSeries = chart.Series[7] as Series;

            // The net and rho series start hidden.
            netSeries.Enabled = false;
            rhoSeries.Enabled = false;

            chart.CustomizeLegend += BuildLegendItems;
            chart.MouseUp += OnChartMouseDown;
            chart.MouseEnter += OnChartMouseEnter;
            chart.MouseLeave += OnChartMouseLeave;
            chart.MouseWheel += OnSliderMouseWheel;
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

                Context.Portfolio = null;
                Context.PrimarySeries = null;
                ThetaSeries = null;
                VegaSeries = null;
                netSeries = null;
                Context.SecondarySeries = null;
                Context.TertiarySeries = null;
                ReferenceVegaSeries = null;
                rhoSeries = null;
                focusedControl = null;

                // Clearing this static also affects every other live panel, not only the one being
                // disposed.
                averageElapsed = 0;
            }

            base.Dispose(disposing);
        }

        private void OnChartMouseEnter(object sender, EventArgs e)
        {
            // Cleared first so that a leave following an ignored enter does not restore a stale
            // control.
            focusedControl = null;
            // Focus is only taken when this panel's form is the active form, so hovering over an
            // inactive window leaves focus alone.
            if (this.FindForm() != Form.ActiveForm)
                return;

            // Records the control that held keyboard focus so OnChartMouseLeave can give it back.
            // Control.FromHandle yields null when the handle is not a managed control.
            IntPtr handle = GetFocus();
            if (handle != IntPtr.Zero)
                focusedControl = Control.FromHandle(handle);
            chart.Focus();
        }

        private void OnChartMouseLeave(object sender, EventArgs e)
        {
            Control control;

            // If no control was recorded, focus stays on the chart.
            if (null != (control = focusedControl))
            {
                control.Focus();
            }
        }

        protected override void INT_AutoSize()
        {
            // Auto-sizing is switched off instead of being performed.
            m_autoSize = false;
        }

        protected override void INT_FullRedraw()
        {
            // Primary mode rebuilds the same way for full and ordinary redraws; every other mode
            // goes through INT_Redraw.
            if (CurrentMode == ChartMode.Primary)
            {
                RebuildCharts();
                return;
            }

            INT_Redraw();
        }

        protected override void INT_Redraw()
        {
            ChartMode view = CurrentMode;

            // Unset updates, Primary rebuilds and Secondary refreshes; any other value draws
            // nothing.
            if (view == ChartMode.Unset)
            {
                UpdateCharts();
                return;
            }
            else if (view == ChartMode.Primary)
            {
                RebuildCharts();
                return;
            }
            else if (view == ChartMode.Secondary)
            {
                RefreshCharts();
                return;
            }
        }

        /// <summary>
        /// Windows-API to determine which window has the keyboard focus.
        /// </summary>
        /// <returns>Handle to the window that has the keyboard focus.</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern IntPtr GetFocus();
    }
}
