/*
 * Builds and runs a WinForms comparison payoff chart, and ties a background worker to the UI
 * thread through window messages. The constructor sets starting values, maps the designer's chart
 * series and strip lines by index into named fields, and, outside design mode, creates three
 * auto-reset events and starts a lowest-priority thread on RefreshChart. ProcessSignals polls
 * those events, does the heavy computation off the UI thread and posts message codes back. WndProc
 * turns each code into a UI-thread call. Dispose raises the shared busy flag, waits for the
 * thread, then releases events and timers.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Threading;
using calneVo;
using galdaLio;
using DataFeed;
using galdaLio.Strategies;
using beeUI;
using IxroLio.Payoff.Resources;
using zalneBex;
using System.Diagnostics;
using IxroLio.Payoff.Forms;
using Support;
using IComparable = System.IComparable;
using Thread = System.Threading.Thread;
using ThreadState = System.Threading.ThreadState;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : IxroLio.UI.AbstractPartControl
    {

        public ctlComparisonPayoff() {
            this.exposure = new ctlPayoffTemplateGammaExposure.ChartControls();
            this.sharedState = new ThreadSafeObject<ComparisonState>(null);
            this.exposure.MouseState = new ThreadSafeObject<Tuple<MouseEventArgs, double, double>>(null);
            // NaN marks prices and cursor positions that have no value yet, and -1 ticks marks
            // that no update or render has happened.
            this.lastPrice = double.NaN;
            this.exposure.CursorValue = double.NaN;
            this.lastCursorY = double.NaN;
            this.endPrice = double.NaN;
            this.exposure.LastUpdateTicks = new ThreadSafeLong(-1L);
            this.exposure.LastRenderTicks = new ThreadSafeLong(-1L);
            this.captionText = string.Empty;
            this.CurrentPrice = 0.01;
            this.busyFlag = new ThreadSafeBool(false);
            this.calculator = new PayoffState();
            this.exposure.IsBusy = true;
            this.currentSpot = 2d;
            this.selectedIndex = 21;
            this.lineColor = ColorSettingsControl.ResolveColor('Ũ', 300);
            this.accentColor = PayoffTemplateControl.MakeColor(192, 192, 255, 744, 690);
            this.excursionColorValue = ctlChartsCompound.GetLookupColor('σ', 'Ύ');
            this.excursionDaysValue = 21;

            // Fields are set before InitializeComponent, so designer-driven events that fire
            // during it find starting values rather than defaults.
            InitializeComponent();
            frmComparisonPayoffSettings.InitializeChart(this.payoffChart, 30, 18);
            ctlChartsCompound.AddMouseWheelHandler<Control, MouseEventHandler>(this.payoffChart, new MouseEventHandler(this.OnChartMouseMove), 699, 765);

            // The designer's chart must hold at least nine series in exactly this order; a missing
            // or reordered series would throw or bind the wrong line.
            this.exposure.PriceSeries = this.payoffChart.Series[0];
            this.exposure.GammaSeries = this.payoffChart.Series[1];
            this.secondarySeries = this.payoffChart.Series[2];
            this.exposure.NetSeries = this.payoffChart.Series[3];
            this.exposure.AggregateSeries = this.payoffChart.Series[4];
            this.exposure.CallSeries = this.payoffChart.Series[5];
            this.primarySeries = this.payoffChart.Series[6];
            this.exposure.PutSeries = this.payoffChart.Series[7];
            this.MarkerSeries = this.payoffChart.Series[8];
            // The price series starts disabled.
            ColorSettingsControl.SetSeriesEnabled(this.exposure.PriceSeries, false, 417, 451);

            // The first chart area likewise needs at least seven X-axis strip lines, in this
            // order.
            this.cursorStripLine = this.payoffChart.ChartAreas[0].AxisX.StripLines[0];
            this.expiryStripLine = this.payoffChart.ChartAreas[0].AxisX.StripLines[1];
            this.PriceMarkerLine = this.payoffChart.ChartAreas[0].AxisX.StripLines[2];
            this.exposure.ZeroStripLine = this.payoffChart.ChartAreas[0].AxisX.StripLines[3];
            this.lowerStripLine = this.payoffChart.ChartAreas[0].AxisX.StripLines[4];
            this.exposure.SpotStripLine = this.payoffChart.ChartAreas[0].AxisX.StripLines[5];
            this.excursionLine = this.payoffChart.ChartAreas[0].AxisX.StripLines[6];

            StripLine
                line1 = this.expiryStripLine,
                line2 = this.PriceMarkerLine,
                line3 = this.exposure.ZeroStripLine,
                line4 = this.lowerStripLine,
                line5 = this.exposure.SpotStripLine,
                line6 = this.excursionLine;

            // Six strip lines start at an interval offset of negative infinity, while the cursor
            // strip line keeps its designer setting.
            line1.IntervalOffset = double.NegativeInfinity;
            line2.IntervalOffset = double.NegativeInfinity;
            line3.IntervalOffset = double.NegativeInfinity;
            line4.IntervalOffset = double.NegativeInfinity;
            line5.IntervalOffset = double.NegativeInfinity;
            line6.IntervalOffset = double.NegativeInfinity;
        
            HorizontalValueMarker marker = new HorizontalValueMarker(
                this.payoffChart.ChartAreas[0].AxisX,
                AxisType.Primary,
                ctlChartsCompound.GetLookupColor('ɓ', 'ȝ'),
                frmComparisonPayoffSettings.DecodeString(null, 1854200922, 0)
                );

            this.exposure.SpotMarker = marker;

            this.priceMarker = new HorizontalValueMarker(this.payoffChart.ChartAreas[0].AxisX, AxisType.Primary, Color.White, frmComparisonPayoffSettings.DecodeString(null, 1854200924, 6));
            this.crossHairHelper = new CrossHairHelper();

            this.statusLabel.Text = this.exposure.HintLabel.Text = this.crosshairLabel.Text = this.exposure.PeriodLabel.Text = string.Empty;
            // The events and the worker thread exist only at run time, so Dispose null-checks each
            // one.
            if (!this.DesignMode)
            {
                this.redrawSignal = new AutoResetEvent(false);
                this.redrawSignal2 = new AutoResetEvent(false);
                this.dataReadyEvent = new AutoResetEvent(false);
                // Lowest priority keeps the chart work from competing with the UI thread.
                this.exposure.WorkerThread = new Thread(this.RefreshChart)
                {
                    Name = ctlChartsCompound.DecodeStringTable(null, 7, 9L, 925478310),
                    Priority = ThreadPriority.Lowest
                };
                this.exposure.WorkerThread.Start();
            }
            // All five selectors share one handler, so any selection change takes the same path.
            this.exposure.PeriodComboBox.SelectedIndexChanged += OnComboBoxSelectionChanged;
            this.strategyComboBox.SelectedIndexChanged += OnComboBoxSelectionChanged;
            this.StrategyComboBox.SelectedIndexChanged += OnComboBoxSelectionChanged;
            this.expiryComboBox.SelectedIndexChanged += OnComboBoxSelectionChanged;
            this.exposure.SymbolComboBox.SelectedIndexChanged += OnComboBoxSelectionChanged;
        }

        /// <summary>
        /// Calls the override with true so the managed cleanup branch runs.
        /// </summary>
        public void Dispose() { this.Dispose(true); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Raising the busy flag first makes the ProcessSignals loop leave on its next
                // pass, which gives the join below a chance to succeed.
                ColorSettingsControl.SetThreadSafeValue(this.busyFlag, true, 165, 197);
                if (this.exposure.WorkerThread != null)
                {
                    // The join waits up to 2.5 seconds and logs a warning if the thread is still
                    // running; the reference is cleared either way.
                    if (!this.exposure.WorkerThread.Join(2500))
                        ctlXHistoryRiskReward.LogWarning<object, Logger>(ctlChartsCompound.GetLogger(602, 'ȵ'), ctlChartsCompound.DecodeStringTable(null, 3, 0L, 925478286), '\u008C', 237);
                    this.exposure.WorkerThread = null;
                }
                // The events are disposed only after the join, so the worker has had time to stop
                // waiting on them.
                if (this.redrawSignal != null)
                {
                    this.redrawSignal.Dispose();
                    this.redrawSignal = null;
                }
                if (this.redrawSignal2 != null)
                {
                    this.redrawSignal2.Dispose();
                    this.redrawSignal2 = null;
                }
                if (this.dataReadyEvent != null)
                {
                    this.dataReadyEvent.Dispose();
                    this.dataReadyEvent = null;
                }
                if (this.exposure.RefreshTimer != null)
                {
                    this.exposure.RefreshTimer.Dispose();
                    this.exposure.RefreshTimer = null;
                }
                if (this.exposure.AnimationTimer != null)
                {
                    this.exposure.AnimationTimer.Dispose();
                    this.exposure.AnimationTimer = null;
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // Codes 1025 to 1029 are posted to this control's handle so their work runs on the UI
            // thread; any other message goes to the base handler.
            switch (m.Msg)
            {
                case 1025:
                    this.INT_FullRedraw();
                    break;
                case 1026:
                    this.RefreshPayoffChart();
                    break;
                case 1027:
                    // The state returned by Set(null) is applied only when it is not null.
                    ComparisonState state = this.sharedState.Set(null);
                    if (state != null)
                        this.ApplyState(state);
                    break;
                case 1028:
                    this.UpdateRefreshTimer();
                    break;
                case 1029:
                    // The mouse tuple is handled the same way: the value returned by Set(null)
                    // goes to OnDragTimerTick only when it is not null.
                    Tuple<MouseEventArgs, double, double> tuple = this.exposure.MouseState.Set(null);
                    if (tuple != null)
                        this.OnDragTimerTick(tuple);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        
        private void ProcessSignals() {
            // The loop keeps running while the busy flag is false and breaks as soon as Dispose
            // sets it.
            while (true)
            {
                if (!this.busyFlag.Value)
                {
                    try
                    {
                        // Each event gets a 10 ms wait per pass. A set event resets itself on the
                        // wait, so one Set leads to one run of its step.
                        bool isSet = false;
                        if (this.redrawSignal.WaitOne(10, false))
                        {
                            isSet = true;
                            // The computation runs on the calling thread, and only the posted 1025
                            // makes WndProc call INT_FullRedraw on the UI thread.
                            this.ComputeComparisonPayoff();
                            ctlXHistoryRiskReward.PostWindowMessage(this.HWND, 1025u, IntPtr.Zero, IntPtr.Zero, 184, 211);
                        }
                        if (this.redrawSignal2.WaitOne(10, false))
                        {
                            isSet = true;
                            // The same split applies here: the chart is built first, then 1026
                            // makes WndProc call RefreshPayoffChart.
                            this.BuildComparisonPayoffChart();
                            ctlXHistoryRiskReward.PostWindowMessage(this.HWND, 1026u, IntPtr.Zero, IntPtr.Zero, 271, 356);
                        }
                        if (this.dataReadyEvent.WaitOne(10, false))
                        {
                            isSet = true;
                            // No message is posted after this step.
                            this.RebuildComparison();
                        }
                        // When no event fired, the extra 10 ms sleep adds to the 30 ms of waits.
                        // An idle pass therefore lasts about 40 ms.
                        if (!isSet)
                            Thread.Sleep(10);
                    }
                    catch
                    {
                    }
                    // An exception from any step ends that pass without leaving the loop, and the
                    // next pass starts with the busy-flag check.
                    continue;
                }
                break;
            }
        }

    }
}
