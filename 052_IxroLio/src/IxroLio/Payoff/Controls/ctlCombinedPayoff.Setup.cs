/*
 * Draws a combined payoff chart for a portfolio and lets the user save it as a PNG image. The
 * constructor wires the chart's series, legend and mouse events, and starts a background worker
 * thread when no control is registered in activeInstances. INT_FullRedraw rebuilds the series,
 * then marks this control's activeInstances entry as 1 and leaves isDirty set. Payoff results come
 * back through the 0x401 window message and are drawn by UpdatePayoffSeries. Dispose waits for
 * pending work, then stops the worker once the last control is gone.
 */
using calneVo;
using zalneBex;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using IxroLio.UI;
using System.Drawing;
using System.Threading;
using System.Drawing.Imaging;
using beeUI;
using System.Linq;
using galdaLio.Portfolio;
using galdaLio;
using IxroLio.Payoff.Resources;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlCombinedPayoff : AbstractPartControl
    {
        public void SaveAsImage()
        {
            // Fallback name built from the current tick count, so repeated saves without a
            // portfolio name get different files; a non-empty portfolio name replaces it.
            var cFile = $"CombinedPayoff_{DateTime.Now.Ticks}";

            if (portfolioData != null && !String.IsNullOrEmpty(portfolioData.Name))
                cFile = portfolioData.Name;

            cFile += ".png";

            var SaveFile = beeUI.Globals.SaveDialog("Save Chart as image", IxroLio.UI.Global.imagesFolder, cFile);

            // An empty path from the dialog is treated as a cancel, and nothing is written.
            if (String.IsNullOrEmpty(SaveFile))
                return;

            this.chartView.RiskChart.SaveImage(SaveFile, ImageFormat.Png);
        }

        #region PUBLIC PROPERTIES

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get { return portfolioData; }
            set
            {
                // Assigning a portfolio applies the template straight away, so setting the same or
                // a null value still runs ApplyTemplate.
                portfolioData = value;
                ApplyTemplate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Double XMin { get => cachedValue.Value; set => cachedValue.Value = value; }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Double XMax { get => lowerBound.Value; set => lowerBound.Value = value; }

        #endregion

        public ctlCombinedPayoff()
        {
            chartView = new ctlXHistoryRiskReward.ChartControls2();
            sharedState = new ThreadSafeObject<PayoffState>(null);
            cachedValue = new ThreadSafeDouble(-20);
            lowerBound = new ThreadSafeDouble(20);
            isDirty = new ThreadSafeBool(false);
            cachedIndex = -1;
            chartView.Threshold = Double.NaN;
            anchorValue = Double.NaN;
            positiveColor = ColorTranslator.FromHtml("#ff0026");
            negativeColor = ColorTranslator.FromHtml("#00bf00");
            ChartHelpers = ColorTranslator.FromHtml("#236b8e");

            InitializeComponent();

            IxroLio.Payoff.Forms.frmComparisonPayoffSettings.InitializeChart(chartView.RiskChart, 814, 802);

            // The chart is only wired up at runtime, so the designer never starts the worker
            // thread or hooks events.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                #region CHART SCHEMA

                var _chart = chartView.RiskChart;

                // Series[0] and Series[1] must already exist after InitializeChart; INT_FullRedraw
                // skips drawing if either is null.
                chartView.PayoffSeries = _chart.Series[0];
                chartView.HistorySeries = _chart.Series[1];

                #endregion

                #region CHART CONSTANT

                _chart.ChartAreas[0].AxisY.Title = IxroLio.Payoff.Resources.ctlCombinedPayoff.GetLocalizedString();
                // The legend items carry a LegendMode tag so that legend handlers can tell history
                // from payoff.
                _chart.Legends[1].CustomItems[0].Tag = LegendMode.History;
                _chart.Legends[1].CustomItems[1].Tag = LegendMode.Payoff;

                _chart.Titles[1].Text = String.Empty;

                #endregion

                #region CHART EVENT

                _chart.MouseWheel += UpdateRangeOnDrag;
                _chart.MouseLeave += OnFocusCheck;
                _chart.MouseLeave += ResetSelectionOnLoad;
                _chart.MouseMove += HandleChartDrag;
                _chart.PrePaint += OnChartPaint;
                _chart.MouseMove += HandleLegendClick;
                _chart.MouseUp += ClearDragState;

                _chart.CustomizeLegend += BuildLegend;

                #endregion

                #region EVENT QUEUE HANDLER

                calculatingFlag.Value = false;

                // The worker is started only when no control is registered and no live thread
                // exists, and it runs as a below-normal background thread.
                if (activeInstances.Count == 0)
                {
                    if (workerThread == null || (workerThread != null && !workerThread.IsAlive))
                    {
                        workerThread = new Thread(ProcessPendingUpdates) { Name = "ChartPayoff-BackgroundThread", IsBackground = true, Priority = ThreadPriority.BelowNormal };

                        workerThread.Start();
                    }
                }

                // Registers this control with a counter of 0, meaning no redraw is pending.
                activeInstances.AddOrUpdate(this, 0, (control, count) => 0);

                #endregion
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // Waits for this control's pending redraw before it is unregistered.
                StopWorker();

                var counter = 0;
                activeInstances.TryRemove(this, out counter);

                // Only the last control to go sets calculatingFlag, which the constructor clears
                // before starting a worker, and then joins the thread for up to 10 seconds before
                // forcing it to end.
                if (activeInstances.Count == 0)
                {
                    calculatingFlag.Value = true;

                    if (workerThread != null)
                    {
                        if (!workerThread.Join(10000))
                            Base.TerminateThreadWhenDisposing(workerThread);

                        workerThread = null;
                    }
                }

                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }

                this.chartView.HostControl = null;

                this.portfolioData = null;

                this.chartView.HistorySeries = null;
                this.chartView.PayoffSeries = null;
            }

            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // Message 0x401 is handled here and never passed to the base procedure; Set(null)
            // clears the shared state, and the series update only when the value it returns is a
            // PayoffState.
            if (m.Msg == 0x401)
            {
                if (sharedState.Set(null) is PayoffState e)
                {
                    UpdatePayoffSeries(e);
                }
            }
            else
                base.WndProc(ref m);
        }

        private void StopWorker()
        {
            var startTick = Environment.TickCount;

            // Busy-waits up to 10 seconds until this control's counter drops below 1; a missing
            // entry counts as 0. The tick subtraction still gives the elapsed time if TickCount
            // wraps.
            while (Environment.TickCount - startTick <= 10000)
            {
                Int32 _counterCache;

                if (!activeInstances.TryGetValue(this, out _counterCache))
                    _counterCache = 0;

                if (_counterCache < 1)
                    break;
            }

            // Then waits for isDirty to return to false.
            isDirty.WaitFor(false, 10000, 10);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void INT_AutoSize()
        {
            // Auto-sizing is always turned off for this control.
            this.m_autoSize = false;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected override void INT_Redraw()
        {
            this.INT_FullRedraw();
        }

        protected override void INT_FullRedraw()
        {
            // TestAndSet lets only one redraw run at a time; if isDirty is already true, this call
            // returns without work.
            if (isDirty.TestAndSet(false, true) == false)
                return;

            try
            {
                // Without both series nothing can be drawn, so the flag is released before the
                // series are cleared.
                if (this.chartView.HistorySeries == null || this.chartView.PayoffSeries == null)
                {
                    this.isDirty.Value = false;
                    return;
                }

                // The series are cleared before the portfolio checks, so a null portfolio, null
                // strategy list or empty strategy list leaves an empty chart, with updates resumed
                // and the flag released.
                ClearSeries();

                if ((this.portfolioData == null))
                {
                    ResumeSeriesUpdates();
                    this.isDirty.Value = false;
                    return;
                }

                if (this.portfolioData.Strategies == null)
                {
                    ResumeSeriesUpdates();
                    this.isDirty.Value = false;
                    return;
                }

                if (this.portfolioData.Strategies.Count < 1)
                {
                    ResumeSeriesUpdates();
                    this.isDirty.Value = false;
                    return;
                }

                RebuildSeries();

                // Counter 1 marks pending work for this control; StopWorker waits until it falls
                // below 1.
                activeInstances.AddOrUpdate(this, 1, (control, count) => 1);

                this.isDirty.Value = true;
            }
            catch (Exception exc)
            {
                // An exception is logged and isDirty is not reset here.
                Logger.Iceberg.Error(exc);
            }
        }
    }
}
