/*
 * Plots portfolio data on a hosted chart with a range slider, in one of three label styles. The
 * constructor builds the host, sets up its chart and slider, takes eight series from the chart by
 * position, and wires mouse events. Setting Portfolio or CurrentViewMode reapplies settings, and a
 * new portfolio also flags a full redraw. INT_FullRedraw and INT_Redraw then choose their work by
 * style. When the mouse enters the chart, the control that held keyboard focus is remembered and
 * focus moves to the chart; when the mouse leaves, focus goes back.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl {
        #region "windows getfocus api"
        /// <summary>
        /// Native call that returns the handle of the window holding keyboard focus on the calling
        /// thread, or zero if there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern IntPtr GetFocus();
        #endregion

        /// <summary>
        /// Standard redraws the chart, HedgeSimulation runs its simulation only on a full redraw,
        /// and SeriesOnly refills the series.
        /// </summary>
        public enum LabelStyleSet{
            Standard,
            HedgeSimulation,
            SeriesOnly}

        private galdaLio.Portfolio.PortfolioData portfolio;

        //series
        private Series primarySeries;
        private Series secondarySeries;
        private Series tertiarySeries;
        private Series TotalSeries;

        private LabelStyleSet labelStyles;

        #region "state"
        private bool isDirty = true;
        #endregion

        #region "colors"
        private Color borderColor = PortfolioColorPanel.PickColor('\u031C', '\u0378');
        private Color baseColor = ctlStrategiesGrid.GetColor(975, 920);
        private Color gridLineColor = PortfolioColorPanel.PickColor('\u0148', '\u012C');
        #endregion

        #region "designer"
        private IContainer components;
        private DevComponents.DotNetBar.PanelEx chartPanel;
        #endregion

        private RenameDialog.ChartControlSet chartHost;
        private static bool isLoaded;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public galdaLio.Portfolio.PortfolioData Portfolio{
            get { return portfolio;}
            set {
                // Only a different instance triggers work, so assigning the same object again
                // leaves the settings and the redraw flag untouched.
                if (portfolio != value) {
                    portfolio = value;

                    ApplySettings();
                    m_fullRedrawRequired = true;
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override galdaLio.Strategies.StrategyContext ActiveContext
        {
            // This control has no strategy context: the getter always yields null and any
            // assignment is discarded.
            get { return null; }
            set { }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LabelStyleSet CurrentViewMode{
            get { return labelStyles; }
            // There is no equality check here, unlike Portfolio, so assigning the current style
            // still runs ApplyRedrawMode and ApplySettings again.
            set { ApplyRedrawMode(value); ApplySettings(); }
        }
        
        /// <summary>
        /// Static, so every instance shares it; it is read through TotalReturnValue and reset to
        /// zero when any instance is disposed.
        /// </summary>
        private static double averageElapsedMs = 0.0;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static double TotalReturnValue { get { return averageElapsedMs; } }

        public ChartPartControl()
        {
            // The host is created first because the steps below set its accent color and
            // initialize its chart and slider.
            chartHost=new();

            Color cm4=PortfolioSettingsControl4.ResolveColor('\u00AC', '\u00B6');
            chartHost.AccentColor = cm4;

            InitializeComponent();
            PortfolioAnalysisControl2.InitializeChart(chartHost.Chart, '\u02C7', 651);
            ctlViewHistoryMesh.InitializeSlider(chartHost.RangeSlider, 'k', 's');

            // Series are picked by positions 0 through 7, so the order set up by the chart
            // initialization decides which series each field holds.
            primarySeries = BackgroundHelpers.GetSeries(chartHost.Chart, '\u0160', 310)[0];
            secondarySeries = BackgroundHelpers.GetSeries(chartHost.Chart, '!', 119)[1];
            chartHost.UpperSeries = BackgroundHelpers.GetSeries(chartHost.Chart, '\u03F1', 935)[2];
            tertiarySeries = BackgroundHelpers.GetSeries(chartHost.Chart, '\u01B8', 494)[3];
            chartHost.LowerSeries = BackgroundHelpers.GetSeries(chartHost.Chart, '\u027E', 552)[4];
            chartHost.MiddleSeries = BackgroundHelpers.GetSeries(chartHost.Chart, '\u02E3', 693)[5];
            TotalSeries = BackgroundHelpers.GetSeries(chartHost.Chart, 'p', 38)[6];
            chartHost.MarkerSeries = BackgroundHelpers.GetSeries(chartHost.Chart, '\u0331', 871)[7];

            // The tertiary and marker series start out hidden.
            CashFlowSettingsControl.SetSeriesEnabled(tertiarySeries, false, 550, 560);
            chartHost.MarkerSeries.Enabled = false;
            
            Chart cmb = chartHost.Chart;
            cmb.CustomizeLegend+=new EventHandler<CustomizeLegendEventArgs>(HandleCustomizeLegend);
            cmb.MouseUp+=new MouseEventHandler(HandleChartMouseDown);
            cmb.MouseEnter+=new EventHandler(HandleMouseEnter);
            cmb.MouseLeave+=new EventHandler(this.HandleMouseLeave);
            cmb.MouseWheel+=new MouseEventHandler(HandleChartMouseWheel);
        }

        /// <summary>
        /// On managed disposal, releases the designer components, drops the references to the
        /// portfolio, the series and the remembered focus control, and resets the shared static
        /// value; base disposal runs in either case.
        /// </summary>
        protected override void Dispose(bool m)
        {
            if (m)
            {
                if (components != null)
                { components.Dispose(); components = null; }
                portfolio=null;

                primarySeries=null; secondarySeries=null; chartHost.UpperSeries = null; tertiarySeries =null; chartHost.LowerSeries = null; chartHost.MiddleSeries = null; TotalSeries=null; chartHost.MarkerSeries = null; chartHost.FocusedControl = null;
                averageElapsedMs = 0.0;
            }
            base.Dispose(m);
        }
        private void HandleMouseEnter(object m, EventArgs n)
        {
            // The remembered control is cleared first, so a stale one is not refocused on leave if
            // the checks below return early.
            chartHost.FocusedControl = null;
            Form activeForm = PortfolioMarginsSettingsControl.GetActiveForm(497, 494);
            ContainerControl parentForm = PortfolioSettingsControl4.FindParentForm(this, '\u034E', 876);
            // Focus is taken only when this control's parent form is the active form, so hovering
            // over an inactive window does not pull focus away.
            if ((object)activeForm != (object)parentForm) return;

            // A nonzero handle is mapped back to a control and stored for HandleMouseLeave; the
            // chart then takes focus so it receives the mouse wheel events wired above.
            IntPtr focused = GetFocus();
            if (BloombergRatesRow.IsNotEqual(focused, IntPtr.Zero, 262, 303))
                chartHost.FocusedControl = JsonRestSerializer.GetControlFromHandle(focused, '\u0131', '\u0124');
            ((Control)chartHost.Chart).Focus();
        }
        /// <summary>
        /// Focus is restored only if a control was stored on entry; otherwise nothing happens.
        /// </summary>
        private void HandleMouseLeave(object m, EventArgs n)
        { if (chartHost.FocusedControl is Control formInTab) PortfolioChartControl3.TryFocusControl(formInTab, '\u0366', 818); }
        
        /// <summary>
        /// Clears the auto-size flag each time an auto-size is requested.
        /// </summary>
        protected override void INT_AutoSize() { m_autoSize=false; }
        /// <summary>
        /// In HedgeSimulation style a full redraw runs the simulation; other styles fall through to
        /// the ordinary redraw.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            if (labelStyles==LabelStyleSet.HedgeSimulation) 
            { RunHedgeSimulation(); return; }
            else INT_Redraw();
        }
        protected override void INT_Redraw()
        {
            LabelStyleSet fk=labelStyles;
            switch(fk) {
                case LabelStyleSet.Standard:RedrawChart();break;
                // An ordinary redraw does nothing in HedgeSimulation style; the simulation runs
                // only from a full redraw.
                case LabelStyleSet.HedgeSimulation:break;
                case LabelStyleSet.SeriesOnly:PopulateSeries();break;
            }
        }
    }
}
