/*
 * Builds a comparison payoff chart control whose background work is handed to the UI thread
 * through window messages. The constructor binds chart series and Y-axis strip lines to fields by
 * index and adds cross-hair markers. Outside design mode, it also creates three auto-reset events
 * and starts a lowest-priority thread. ChartShits polls those events and posts messages 1025 and
 * 1026, which WndProc turns into INT_FullRedraw and LoadDataSet on the control's own thread.
 * Dispose sets ႷႥ.Value, which ends the ChartShits loop, waits for the redraw thread, then closes
 * the events and timers.
 */
using calneVo;
using beeUI;
using IxroLio.UI;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        public ctlComparisonPayoff()
        {
            // Requested and drawn versions both start at -1, so they are equal before any draw is
            // requested.
            j._requestedVersion = new ThreadSafeLong(-1L);
            j._drawnVersion = new ThreadSafeLong(-1L);
            j._currentKey = string.Empty;
            j._lineColor = Color.FromArgb(128, 255, 128);
            j._defaultLot = 21;

            // InitializeComponent and InitializeChart must run first, because the lookups below
            // assume at least nine series and seven Y-axis strip lines already exist.
            InitializeComponent();
            InitializeChart();
            j.chartComparison.MouseMove += ChartPrimary_MouseMove;

            // Fields are bound by position, so reordering series in the chart setup would silently
            // change which series each field draws into.
            j.spy = j.chartComparison.Series[0];
            Ⴄ = j.chartComparison.Series[1];
            Ⴈ = j.chartComparison.Series[2];
            Ⴀ = j.chartComparison.Series[3];
            j.break_even = j.chartComparison.Series[4];
            j.cursorLine = j.chartComparison.Series[5];
            Ⴍ = j.chartComparison.Series[6];
            j.max_loss = j.chartComparison.Series[7];
            ႳႰ = j.chartComparison.Series[8];
            j.spy.IsVisibleInLegend = false;

            ႥႠ = j.chartComparison.ChartAreas[0].AxisY.StripLines[0];
            ႳႥ = j.chartComparison.ChartAreas[0].AxisY.StripLines[1];
            j.StrikeStripLine = j.chartComparison.ChartAreas[0].AxisY.StripLines[2];
            ႳႤ = j.chartComparison.ChartAreas[0].AxisY.StripLines[3];
            ႳႭ = j.chartComparison.ChartAreas[0].AxisY.StripLines[4];
            ႳႨ = j.chartComparison.ChartAreas[0].AxisY.StripLines[5];
            j.positionSlayerDownstripLine = j.chartComparison.ChartAreas[0].AxisY.StripLines[6];
            
            ႳႥ.IntervalOffset = Double.NegativeInfinity;
            j.StrikeStripLine.IntervalOffset = Double.NegativeInfinity;
            ႳႤ.IntervalOffset = Double.NegativeInfinity;
            ႳႭ.IntervalOffset = Double.NegativeInfinity;
            ႳႨ.IntervalOffset = Double.NegativeInfinity;
            j.positionSlayerDownstripLine.IntervalOffset = Double.NegativeInfinity;

            j._historicalCursor = new HorizontalValueMarker(j.chartComparison.ChartAreas[0].AxisY, AxisType.Primary,
                Color.Gray, 1);
            j._crossHair = new HorizontalValueMarker(j.chartComparison.ChartAreas[0].AxisX, AxisType.Primary,
                Color.White, 6);
            j._crossHelper = new CrossHairHelper();
            ႭႷ.Text = ႭႤ.Text = ႨႤ.Text = ႳႣႳ.Text = string.Empty;

            // In the designer no thread or events are created, which is why Dispose checks each of
            // them for null.
            if (!DesignMode)
            {
                j._drawEvent = new AutoResetEvent(false);
                ႷႭ = new AutoResetEvent(false);
                j.dataFilesReady = new AutoResetEvent(false);
                j._redrawData2 = new Thread(RedrawThreadProc);
                j._redrawData2.Name = nameof(ctlComparisonPayoff);
                j._redrawData2.Priority = ThreadPriority.Lowest;
                j._redrawData2.Start();
            }

            // All five combo boxes share one handler, so a change in any of them takes the same
            // path.
            j.cmbSeries1.SelectedIndexChanged += Combo_SelectedIndexChanged;
            j.cmbSeries2.SelectedIndexChanged += Combo_SelectedIndexChanged;
            j.cmbSeries3.SelectedIndexChanged += Combo_SelectedIndexChanged;
            ႼႥ.SelectedIndexChanged += Combo_SelectedIndexChanged;
            j.cmbSeries4.SelectedIndexChanged += Combo_SelectedIndexChanged;
        }

        #region Dispose 

        public new void Dispose()
        {
            this.Dispose(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flag is set before the join and the events are closed after it, so the
                // ChartShits loop can exit instead of waiting on closed handles.
                ႷႥ.Value = true;
                if (j._redrawData2 != null)
                {
                    // If the thread is still running after 2500 ms, only a trace line is written;
                    // disposal continues and the reference is dropped anyway.
                    if (!j._redrawData2.Join(2500))
                        Trace.WriteLine("Redraw thread did not terminate.");
                }
                j._redrawData2 = null;
                if (j._drawEvent != null)
                {
                    j._drawEvent.Close();
                    j._drawEvent = null;
                }
                if (ႷႭ != null)
                {
                    ႷႭ.Close();
                    ႷႭ = null;
                }
                if (j.dataFilesReady != null)
                {
                    j.dataFilesReady.Close();
                    j.dataFilesReady = null;
                }
                if (ႰႠ != null)
                {
                    ႰႠ.Dispose();
                    ႰႠ = null;
                }
                if (j._refreshTimer != null)
                {
                    j._refreshTimer.Dispose();
                    j._refreshTimer = null;
                }
                if (j.components != null)
                {
                    j.components.Dispose();
                }
                j.components = null;
            }
            base.Dispose(disposing);
        }

        # endregion Dispose

        # region Initialization

        protected override void WndProc(ref Message m)
        {
            // Messages 1025 and 1026 are the ones ChartShits posts, so the redraw and the data
            // load run here on the UI thread.
            switch ((uint)m.Msg)
            {
                case 1025:
                    INT_FullRedraw();
                    return;
                case 1026:
                    LoadDataSet();
                    return;
                case 1027:
                    // The handler runs only when Set(null) returns a non-null value; otherwise the
                    // message is consumed with no effect.
                    var wheel = Ⴓ.Set(null);
                    if (wheel != null)
                        ChartMouseWheel(wheel);
                    return;
                case 1028:
                    ChartNavigate();
                    return;
                case 1029:
                    var selection = Ⴐ.Set(null);
                    if (selection != null)
                        ChartMouseSelection(selection);
                    return;
            }
            base.WndProc(ref m);
        }

        private void ChartShits()
        {
            // Polls the three events in a fixed order on each pass until ႷႥ.Value becomes true.
            while (!ႷႥ.Value)
            {
                // Any exception in a pass is swallowed and the loop simply starts its next pass.
                try
                {
                    bool res = false;
                    // An auto-reset event releases a single wait and then resets, so several Set
                    // calls made before this wait produce one redraw, not several.
                    bool signaled = j._drawEvent.WaitOne(10);
                    res |= signaled;
                    if (signaled)
                    {
                        SHITMSG();
                        // PostMessage queues the message and returns at once, so this thread never
                        // waits for the redraw to finish.
                        User.PostMessage(HWND, 1025u, System.IntPtr.Zero, System.IntPtr.Zero);
                    }

                    signaled = ႷႭ.WaitOne(10);
                    res |= signaled;
                    if (signaled)
                    {
                        OasisShitMSG();
                        User.PostMessage(HWND, 1026u, System.IntPtr.Zero, System.IntPtr.Zero);
                    }

                    signaled = j.dataFilesReady.WaitOne(10);
                    res |= signaled;
                    if (signaled)
                    {
                        // Unlike the two branches above, this one posts no window message;
                        // Filesshitmsg runs directly on this thread.
                        Filesshitmsg();
                    }
                    // When idle, each pass costs about 40 ms: three 10 ms timeouts plus this 10 ms
                    // sleep.
                    if (!res)
                        Thread.Sleep(10);
                }
                catch {
                    //ignore 
                }
            }
        }
        #endregion Initialization
    }
}
