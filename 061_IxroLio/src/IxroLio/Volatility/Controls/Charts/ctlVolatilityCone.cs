/*
 * A Windows Forms control that draws a volatility cone chart from six chart series held in a
 * shared chart-state object. The constructor sets up that state, picks the series out of the chart
 * by position, clears three chart titles, applies the theme and hooks the chart's mouse, legend
 * and paint events. New cone data is passed in through the thread-safe _state holder and turned
 * into series only when the control's window handles a custom message. Dispose stops any history
 * run tied to a non-empty identifier before it releases the control's resources.
 */
using VolatilityCharts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using IxroLio.UI;
using System.Windows.Forms.DataVisualization.Charting;
using elbeRen;
using beeTheoreticals;
using System.Threading;
using Montecarlo;
using Console = System.Console;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlVolatilityCone : AbstractPartControl
    {
        /// <summary>
        /// Holds the latest cone data between the code that stores it and the message handler that
        /// reads it; the constructor starts it at null.
        /// </summary>
        private readonly ThreadSafeObject<ConeState> _state;

        private List<double> volatilityValues;
        Series medianSeries;
        Series upperSeries;
        Series lowerSeries;
        private Color primaryColor;
        private Color secondaryColor;
        private ManualResetEvent stopEvent;
        private IContainer components;
        private Panel _chartPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label minLabel;
        private System.Windows.Forms.Label lowerValueLabel;
        private System.Windows.Forms.Label averageLabel;
        private System.Windows.Forms.Label _statusLabel;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.Label changeLabel;
        private System.Windows.Forms.Label lowerLabel;
        private ColorPickerForm.ChartState chartHost;

        public ctlVolatilityCone()
        {

            chartHost = new ColorPickerForm.ChartState();
            _state = new ThreadSafeObject<ConeState>(null);

            chartHost.DateStamps              = new List<DateTime>();
            volatilityValues                 = new List<double>();
            chartHost.SeriesValues                  = new Dictionary<Series, double>();
            primaryColor                   = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.GetNamedColor('÷', 215);
            secondaryColor                  = ImpliedVolatilityChart.ColorForCode('Ł', 284);
            // An index of -1 and an empty Guid mark that nothing is selected yet and no history
            // run is active; Dispose relies on the empty Guid to skip stopping history.
            chartHost.Index                  = -1;
            chartHost.Identifier            = Guid.Empty;
            chartHost.IsRunning = new ThreadSafeBool(true);

            // The chart setup, series lookups and event hookups below all read chartHost.Chart, so
            // they come after InitializeComponent.
            InitializeComponent();

            IxroLio.Volatility.Resources.CtlSkewness.InitializeChart(chartHost.Chart, 842, 861);

            // The six series are taken by position 0 to 5, so the chart must hold at least six
            // series in this order or the indexing throws.
            chartHost.PrimarySeries          = SerializationExtensions.GetSeriesCollection(chartHost.Chart, 570, 626)[0] as Series;
            medianSeries           = SerializationExtensions.GetSeriesCollection(chartHost.Chart, 705, 649)[1];
            upperSeries = SerializationExtensions.GetSeriesCollection(chartHost.Chart, 76, 4)[2];
            lowerSeries = SerializationExtensions.GetSeriesCollection(chartHost.Chart, 375, 319)[3];
            chartHost.SecondarySeries = SerializationExtensions.GetSeriesCollection(chartHost.Chart, 675, 747)[4] as Series;
            chartHost.TertiarySeries = SerializationExtensions.GetSeriesCollection(chartHost.Chart, 760, 688)[5] as Series;

            // Titles 1 to 3 are set to empty text, so the chart must hold at least four titles.
            IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 143, '\u009A')[1], string.Empty, 'É', 186);
            IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 529, 'Ȅ')[2], string.Empty, 'ˤ', 663);
            IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetTitleText(IxroLio.Volatility.Resources.ctlImpliedRealTime.GetChartTitles(chartHost.Chart, 263, 'Ē')[3], string.Empty, 'ȱ', 578);

            ApplyTheme();

            chartHost.Chart.CustomizeLegend += OnCustomizeLegend;
            chartHost.Chart.MouseUp += OnLegendMouseClick;
            chartHost.Chart.MouseLeave += ClearLabels;
            chartHost.Chart.MouseMove += OnChartMouseMove;
            chartHost.Chart.PrePaint += OnChartPostPaint;

            // Created unsignalled; Dispose releases it and sets the field to null.
            stopEvent = new ManualResetEvent(false);

            ClearLabels(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // History is stopped only when the identifier differs from Guid.Empty, so a
                // control that never started a run makes no stop call.
                if (IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.AreGuidsDifferent(chartHost.Identifier, Guid.Empty, 488, 420))
                    IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.StopHistory(chartHost.Identifier, 1, '\u0017');

                // Resetting the identifier means a second Dispose(true) call skips the stop call.
                chartHost.Identifier = Guid.Empty;

                if (stopEvent != null)
                {
                    IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.DisposeHandle(stopEvent, 178, '\u0085');
                    stopEvent = null;
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
                // Dropping these references lets the series and data lists be collected once the
                // control is gone.
                chartHost.Expiries = null;
                chartHost.DateStamps         = null;
                volatilityValues    = null;
                chartHost.SeriesValues     = null;
                chartHost.PrimarySeries         = null as Series;
                medianSeries              = null;
                upperSeries    = null;
                lowerSeries    = null;
                chartHost.SecondarySeries = null as Series;
                chartHost.TertiarySeries = null as Series;
                chartHost.BarSeries = null;

            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            uint wParam;
            // The message code picks the case; any code other than the two below goes to the base
            // handler.
            switch (wParam = (uint) SerializationExtensions.GetMessageCode(ref m, 181, 236))
            {
                // Runs the same chart initialisation call as the constructor, then returns without
                // calling base.WndProc.
                case 1025u:
                {
                    IxroLio.Volatility.Resources.CtlSkewness.InitializeChart(chartHost.Chart, 85, 77);
                    return;
                }
                // Stores null in _state; if the value that comes back is a ConeState, its short,
                // mid and long term vols, expiry vols and row sets are built into series. Any
                // other result builds nothing. The message is treated as handled either way.
                case 1026u:
                    if (_state.Set(null) is ConeState q)
                        BuildSeries(q.ShortTermVols, q.MidTermVols, q.LongTermVols, q.ExpiryVols, q.ShortTermRows, q.ExpiryRows);
                    return;
            }

            // Reached only for messages that neither case handles, so default window handling
            // still runs for them.
            base.WndProc(ref m);
        }
    }
}
