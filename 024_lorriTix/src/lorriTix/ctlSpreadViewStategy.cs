/*
 * Shows a cointegration pair as three linked z-score charts: Chart0 and Chart1 show zscore0 and
 * zscore1 stacked in the left column, and Chart2 shows the combined zscore on the right.
 * Initialize sets the titles, registers the shared mouse-move, zoom and reset handlers, then
 * applies the template and plots. Zoom and reset are copied straight to the other charts. Mouse
 * moves are stored under a lock and passed to a low-priority worker thread through an
 * AutoResetEvent. The worker sends cursor moves back to the GUI thread with BeginInvoke. Dispose
 * must run to stop that thread.
 */
using App.Charting;
using calneVo;
using beeHistoricalData;
using zalneBex;
using beeSettings;
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace lorriTix
{
    public partial class ctlSpreadViewStategy : ctlSpreadViewControl, IDisposable
    {
        private IContainer components = null;

        /// <summary>
        /// Chart0 plots Results.zscore0, Chart1 plots zscore1 and Chart2 plots the combined zscore,
        /// all against the same Results.dates.
        /// </summary>
        private SpreadChartControl4 Chart0;
        private SpreadChartControl4 Chart1;
        private SpreadChartControl4 Chart2;
        private PanelEx leftPanel;
        private ExpandableSplitter verticalSplitter;
        private PanelEx rightPanel;

        /// <summary>
        /// chartMouseMove sets this event and WorkerThread waits on it. Because it resets
        /// automatically, several moves that arrive before the worker wakes lead to a single pass
        /// over the latest position.
        /// </summary>
        AutoResetEvent RUN = null;

        /// <summary>
        /// Latest cursor position and source chart, written by chartMouseMove and read by
        /// WorkerThread under lock(this). They hold NaN and null until the first move.
        /// </summary>
        object renderSender = null;
        double renderMouseX = double.NaN;
        double renderMouseY = double.NaN;

        public ctlSpreadViewStategy() : base()
        {
            InitializeComponent();

            // The window handle has to exist before the worker starts, because the worker's
            // BeginInvoke calls need a handle. Reading Handle creates it if the earlier calls did
            // not.
            CreateControl();
            if (!IsHandleCreated)
                CreateHandle();
            _ = Handle;

            try
            {
                m_ViewType = TCointergationView.VIEW_ZSCORE;

                // Starting nonsignaled keeps the worker asleep until the first mouse move.
                RUN = new AutoResetEvent(false); // nonsignaled
                // IsBackground is left unset, so this is a foreground thread that keeps running
                // until Dispose sets CLOSING.
                timerThread = new Thread(WorkerThread);
                timerThread.Start();
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // CLOSING is set before Join so the worker loop sees it within its 200 ms wait
                // timeout and exits. Join cannot deadlock on the GUI thread because the worker
                // only uses BeginInvoke, never a blocking Invoke.
                CLOSING.Value = true;

                if (timerThread != null)
                {
                    timerThread.Join();
                    timerThread = null;
                }

                // The event is closed only after the worker has ended, so the worker never waits
                // on a closed handle.
                if (RUN != null)
                {
                    RUN.Close();
                    RUN = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        public override void OnGetCalculationType(ref CointegrationCalculation calcType)
        {
            // OR-ing keeps any calculation flags already requested by other views and adds the
            // z-score one.
            calcType |= CointegrationCalculation.ZSCORE;
        }

        public override void Initialize(CointegrationPair pair)
        {
            try
            {
                base.Initialize(pair);

                // Titles, handlers, template and plot are all skipped unless every part of the
                // pair is present; in that case the charts stay empty and unlinked.
                if (pair != null
                    && pair.AssetA.selection != null
                    && pair.Actions.selection != null
                    && pair.AssetA.barSeries != null
                    && pair.Actions.barSeries != null
                    && pair.Results != null)
                {
                    Chart0.SetTitleTextAndColor(
                        string.Format(lorriTix.Resources.Controls.ctlSpreadViewStrategy.LoadSummaryText(), pair.AssetA.selection.SymbolSelection.Symbol),
                        this.pair.template.symbol0Color);

                    Chart1.SetTitleTextAndColor(
                        string.Format(lorriTix.Resources.Controls.ctlSpreadViewStrategy.LoadSummaryText(), pair.Actions.selection.SymbolSelection.Symbol),
                        this.pair.template.symbol1Color);

                    // All three charts share one handler for each event, and the handlers use the
                    // sender to decide which charts to update.
                    Chart0.AddMouseMoveHandler(chartMouseMove);
                    Chart1.AddMouseMoveHandler(chartMouseMove);
                    Chart2.AddMouseMoveHandler(chartMouseMove);

                    Chart0.AddZoomInHandler(chartZoomIn);
                    Chart1.AddZoomInHandler(chartZoomIn);
                    Chart2.AddZoomInHandler(chartZoomIn);

                    Chart0.AddResetZoomHandler(chartResetZoom);
                    Chart1.AddResetZoomHandler(chartResetZoom);
                    Chart2.AddResetZoomHandler(chartResetZoom);

                    // The template is applied before the first Redraw, so the series are plotted
                    // onto charts that are already styled.
                    ApplyTemplate();
                    Redraw(pair);
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }
        public override void ApplyTemplate()
        {
            try
            {
                // Each chart gets the shared base styling first and its own template afterwards.
                // Any exception is logged, and the remaining charts in this method are then left
                // as they are.
                base.ApplyTemplate();

                ApplyTemplateToChart(Chart0.PriceChart);
                ApplyTemplateToChart(Chart1.PriceChart);

                ApplyTemplateToChart(Chart2.PriceChart);
                Chart0.PriceChart.Titles[0].ForeColor = pair.template.symbol0Color;
                Chart1.PriceChart.Titles[0].ForeColor = pair.template.symbol1Color;

                if (pair != null && pair.template != null)
                {
                    Chart0.ApplyTemplate(pair.template);
                    Chart1.ApplyTemplate(pair.template);

                    Chart2.ApplyTemplate(pair.template);
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }
        public override void ResetZoom()
        {
            try
            {
                base.ResetZoom();

                ResetZoomForChart(Chart0.PriceChart);
                ResetZoomForChart(Chart1.PriceChart);

                ResetZoomForChart(Chart2.PriceChart);

                // The reset buttons are hidden because all charts are back at full range.
                Chart0.ResetButton.Visible = false;
                Chart1.ResetButton.Visible = false;

                Chart2.ResetButton.Visible = false;
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }
        public override void SetZScoreAutoLevels()
        {
            try
            {
                base.SetZScoreAutoLevels();
                // Fixed levels of +2 and -2. Upper comes before lower, which is the same order as
                // the optimized and manual overloads.
                SetZScoreForChart(Chart0.PriceChart, 2, -2);
                SetZScoreForChart(Chart1.PriceChart, 2, -2);
                SetZScoreForChart(Chart2.PriceChart, 2, -2);
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }
        public override void SetZScoreOptimizedLevels()
        {
            try
            {
                base.SetZScoreOptimizedLevels();
                if (pair != null)
                {
                    // The cast unboxes the measure, so a stored value that is not a double throws.
                    // That exception is logged and none of the charts is changed.
                    double dnLevel = (double)pair.GetMeasureValue(TGridColumns.OPTIMIZED_DOWN_LEVEL);
                    double upLevel = (double)pair.GetMeasureValue(TGridColumns.OPTIMIZED_UP_LEVEL);

                    SetZScoreForChart(Chart0.PriceChart, upLevel, dnLevel);
                    SetZScoreForChart(Chart1.PriceChart, upLevel, dnLevel);
                    SetZScoreForChart(Chart2.PriceChart, upLevel, dnLevel);
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }
        public override void SetZScoreManualLevels(double upLevel, double downLevel)
        {
            try
            {
                base.SetZScoreManualLevels(upLevel, downLevel);
                SetZScoreForChart(Chart0.PriceChart, upLevel, downLevel);
                SetZScoreForChart(Chart1.PriceChart, upLevel, downLevel);
                SetZScoreForChart(Chart2.PriceChart, upLevel, downLevel);
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }
        public override void SetCrosshair(bool v)
        {
            try
            {
                base.SetCrosshair(v);
                Chart0.IsCursorEnabled = v;
                Chart1.IsCursorEnabled = v;
                Chart2.IsCursorEnabled = v;
            }
            catch (Exception exc)
            {
                Logger.Overspread.Error(exc);
            }
        }
        public override void RestoreLayout()
        {
            try
            {
                base.RestoreLayout();

                pnlBackground.SuspendLayout();

                // The client area is split into equal halves after removing the splitter's width
                // or height. Example: width 1149 with a 6 px splitter gives (1149 - 6) / 2 = 571
                // with integer division, and height 666 gives 330.
                leftPanel.Width = (this.ClientSize.Width - verticalSplitter.Width) / 2;
                sideBottomPanel.Height = (this.ClientSize.Height - sideSplitter.Height) / 2;

                pnlBackground.ResumeLayout();
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        private void ctlSpreadViewStategy_Resize(object sender, EventArgs e)
        {
            try
            {
                // Every resize calls RestoreLayout, so a splitter position the user dragged to is
                // reset to halves.
                RestoreLayout();
            }
            catch (Exception exc)
            {
                Logger.Overspread.Error(exc);
            }
        }

        private void chartResetZoom(object sender)
        {
            try
            {
                // With linked zoom off, a reset affects only the chart where it happened.
                if (!m_linkedZoom)
                    return;

                // The sender is compared by reference with each chart, and the other two charts
                // are reset to match.
                if (sender == Chart0)
                {
                    Chart1.ResetZoom();
                    Chart2.ResetZoom();
                }
                if (sender == Chart1)
                {
                    Chart0.ResetZoom();
                    Chart2.ResetZoom();
                }
                if (sender == Chart2)
                {
                    Chart0.ResetZoom();
                    Chart1.ResetZoom();
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        private void chartMouseMove(object sender, double x, double y)
        {
            try
            {
                // Only the position is stored here, on whatever thread the chart raises the event.
                // All chart work happens later, on the worker and then on the GUI thread.
                lock (this)
                {
                    renderSender = sender;
                    renderMouseX = x;
                    renderMouseY = y;
                }

                if (RUN != null)
                    RUN.Set();
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        private void WorkerThread()
        {
            try
            {
                Thread.CurrentThread.Name = lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415218, 5);
                // Lowest priority keeps cursor syncing from competing with the GUI and the
                // calculations.
                Thread.CurrentThread.Priority = ThreadPriority.Lowest;

                while (!CLOSING.Value)
                {
                    try
                    {
                        if (RUN == null)
                            break;

                        // The 200 ms timeout makes the loop recheck CLOSING even when there are no
                        // mouse moves, which is what lets Dispose's Join return.
                        if (RUN.WaitOne(200))
                        {
                            object processSender = null;
                            double mouseX = double.NaN;
                            double mouseY = double.NaN;
                            // The three values are copied together under the lock so sender, X and
                            // Y always come from the same event.
                            lock (this)
                            {
                                processSender = renderSender;
                                mouseX = renderMouseX;
                                mouseY = renderMouseY;
                            }

                            OnMouseMoveThreaded(processSender, mouseX, mouseY);
                        }
                    }
                    catch
                    {
                        // Any exception in the loop, for example from a disposed event, ends the
                        // worker without logging.
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        private void OnMouseMoveThreaded(object sender, double x, double y)
        {
            try
            {
                // BeginInvoke calls queued before Dispose can still run afterwards; this check
                // makes them do nothing.
                if (CLOSING.Value == true)
                    return;

                // MoveCursorX touches the charts, so calls from the worker thread are marshalled
                // to the GUI thread; BeginInvoke queues the move without blocking the worker.
                if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
                {
                    MethodInvoker di = delegate ()
                    {
                        OnMouseMoveThreaded(sender, x, y);
                    };
                    BeginInvoke(di);
                    return;
                }

                // The chart that raised the move already shows its own cursor, so only the other
                // two charts are moved to X. Y is carried along but not used here.
                if (sender != Chart0)
                    Chart0.MoveCursorX(x);
                if (sender != Chart1)
                    Chart1.MoveCursorX(x);
                if (sender != Chart2)
                    Chart2.MoveCursorX(x);
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        private void chartZoomIn(object sender, double start, double end)
        {
            try
            {
                // As with reset, an unlinked zoom stays on the chart where it happened.
                if (!m_linkedZoom)
                    return;

                // The chosen range is copied to the two charts that did not raise the zoom.
                if (sender == Chart0)
                {
                    Chart1.ZoomToRange(start, end);
                    Chart2.ZoomToRange(start, end);
                }
                if (sender == Chart1)
                {
                    Chart0.ZoomToRange(start, end);
                    Chart2.ZoomToRange(start, end);
                }
                if (sender == Chart2)
                {
                    Chart0.ZoomToRange(start, end);
                    Chart1.ZoomToRange(start, end);
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        public override void Redraw(CointegrationPair sender)
        {
            try
            {
                if (CLOSING.Value)
                    return;

                // Redraw can be called from any thread. Calls from other threads are queued to the
                // GUI thread and return at once.
                if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
                {
                    MethodInvoker di = delegate ()
                    {
                        Redraw(sender);
                    };
                    BeginInvoke(di);
                    return;
                }

                // The plot data comes from the pair field; the sender argument is only passed on
                // when the call is sent to the GUI thread.
                if (pair.Results != null)
                {
                    if (pair.parameters != null)
                    {
                        // isStrategy depends only on AssetA's periodicity and is passed to all
                        // three charts.
                        bool isStrategy = HasSupportedPeriodicity(pair.AssetA);

                        // All three plots share the dates and paramNumBars, so their X ranges line
                        // up for linked zoom and cursor.
                        Chart0.PlotPairSeries(
                            pair,
                            pair.Results.zscore0,
                            pair.Results.dates,
                            pair.parameters.paramNumBars,
                            isStrategy);

                        Chart1.PlotPairSeries(
                            pair,
                            pair.Results.zscore1,
                            pair.Results.dates,
                            pair.parameters.paramNumBars,
                            isStrategy);

                        Chart2.PlotPairSeries(
                            pair,
                            pair.Results.zscore,
                            pair.Results.dates,
                            pair.parameters.paramNumBars,
                            isStrategy);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// Builds the layout. leftPanel is docked left at 350 px and holds Chart0 in a 250 px top
        /// panel, a 6 px splitter, and Chart1 filling the rest. Next come a 6 px vertical splitter
        /// and rightPanel, which fills the remaining space with Chart2. The SetChildIndex calls
        /// place rightPanel at the front of the z-order, so the fill panel docks last and takes
        /// only the space the other docked controls leave. The Resize handler is also attached
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.Chart2 = new SpreadChartControl4();
            this.Chart1 = new SpreadChartControl4();
            this.Chart0 = new SpreadChartControl4();
            this.leftPanel = new PanelEx();
            this.sideTopPanel = new PanelEx();
            this.sideSplitter = new ExpandableSplitter();
            this.sideBottomPanel = new PanelEx();
            this.verticalSplitter = new ExpandableSplitter();
            this.rightPanel = new PanelEx();
            this.pnlBackground.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.sideTopPanel.SuspendLayout();
            this.sideBottomPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRealTime
            // 
            this.lblRealTime.Size = new Size(1149, 22);
            // 
            // pnlBackground
            // 
            this.pnlBackground.Controls.Add(this.rightPanel);
            this.pnlBackground.Controls.Add(this.verticalSplitter);
            this.pnlBackground.Controls.Add(this.leftPanel);
            this.pnlBackground.Size = new Size(1149, 666);
            this.pnlBackground.Style.Alignment = StringAlignment.Center;
            this.pnlBackground.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlBackground.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.pnlBackground.Style.Border = eBorderType.SingleLine;
            this.pnlBackground.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlBackground.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlBackground.Style.GradientAngle = 90;
            this.pnlBackground.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlBackground.Controls.SetChildIndex(this.leftPanel, 0);
            this.pnlBackground.Controls.SetChildIndex(this.verticalSplitter, 0);
            this.pnlBackground.Controls.SetChildIndex(this.rightPanel, 0);
            // 
            // panelEx1
            // 
            this.panelEx1.Size = new Size(1149, 22);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // Chart2
            // 
            this.Chart2.Dock = DockStyle.Fill;
            this.Chart2.Font = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(0, 30, null, 1323793351), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Chart2.Location = new Point(0, 0);
            this.Chart2.MinimumSize = new Size(117, 108);
            this.Chart2.Name = lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 4, null, 542937350);
            this.Chart2.Size = new Size(793, 644);
            this.Chart2.TabIndex = 0;
            // 
            // Chart1
            // 
            this.Chart1.Dock = DockStyle.Fill;
            this.Chart1.Font = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(7, 29, null, 1323793344), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Chart1.Location = new Point(0, 0);
            this.Chart1.MinimumSize = new Size(58, 54);
            this.Chart1.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 0, null, 868755638);
            this.Chart1.Size = new Size(350, 388);
            this.Chart1.TabIndex = 0;
            // 
            // Chart0
            // 
            this.Chart0.Dock = DockStyle.Fill;
            this.Chart0.Font = new Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(6, 9, null, 1323793345), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Chart0.Location = new Point(0, 0);
            this.Chart0.MinimumSize = new Size(58, 54);
            this.Chart0.Name = PairChartControl.DecodeString(1, 34843373, 3, typeof(RealMarketSettingsView));
            this.Chart0.Size = new Size(350, 250);
            this.Chart0.TabIndex = 0;
            // 
            // leftPanel
            // 
            this.leftPanel.CanvasColor = SystemColors.Control;
            this.leftPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.leftPanel.Controls.Add(this.sideTopPanel);
            this.leftPanel.Controls.Add(this.sideSplitter);
            this.leftPanel.Controls.Add(this.sideBottomPanel);
            this.leftPanel.DisabledBackColor = Color.Empty;
            this.leftPanel.Dock = DockStyle.Left;
            this.leftPanel.Location = new Point(0, 22);
            this.leftPanel.Name = lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415719, 2);
            this.leftPanel.Size = new Size(350, 644);
            this.leftPanel.Style.Alignment = StringAlignment.Center;
            this.leftPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.leftPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.leftPanel.Style.Border = eBorderType.SingleLine;
            this.leftPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.leftPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.leftPanel.Style.GradientAngle = 90;
            this.leftPanel.TabIndex = 1;
            // 
            // sideTopPanel
            // 
            this.sideTopPanel.CanvasColor = SystemColors.Control;
            this.sideTopPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.sideTopPanel.Controls.Add(this.Chart1);
            this.sideTopPanel.DisabledBackColor = Color.Empty;
            this.sideTopPanel.Dock = DockStyle.Fill;
            this.sideTopPanel.Location = new Point(0, 256);
            this.sideTopPanel.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(QQResult), 54064449, null, 2);
            this.sideTopPanel.Size = new Size(350, 388);
            this.sideTopPanel.Style.Alignment = StringAlignment.Center;
            this.sideTopPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.sideTopPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.sideTopPanel.Style.Border = eBorderType.SingleLine;
            this.sideTopPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.sideTopPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.sideTopPanel.Style.GradientAngle = 90;
            this.sideTopPanel.TabIndex = 5;
            // 
            // sideSplitter
            // 
            this.sideSplitter.BackColor2 = Color.FromArgb(101, 147, 207);
            this.sideSplitter.BackColor2SchemePart = eColorSchemePart.PanelBorder;
            this.sideSplitter.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.sideSplitter.Dock = DockStyle.Top;
            this.sideSplitter.ExpandFillColor = Color.FromArgb(101, 147, 207);
            this.sideSplitter.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            this.sideSplitter.ExpandLineColor = Color.FromArgb(0, 0, 0);
            this.sideSplitter.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.sideSplitter.GripDarkColor = Color.FromArgb(0, 0, 0);
            this.sideSplitter.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.sideSplitter.GripLightColor = Color.FromArgb(227, 239, 255);
            this.sideSplitter.GripLightColorSchemePart = eColorSchemePart.BarBackground;
            this.sideSplitter.HotBackColor = Color.FromArgb(252, 151, 61);
            this.sideSplitter.HotBackColor2 = Color.FromArgb(255, 184, 94);
            this.sideSplitter.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            this.sideSplitter.HotBackColorSchemePart = eColorSchemePart.ItemCheckedBackground;
            this.sideSplitter.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            this.sideSplitter.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            this.sideSplitter.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            this.sideSplitter.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.sideSplitter.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            this.sideSplitter.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
            this.sideSplitter.HotGripLightColor = Color.FromArgb(227, 239, 255);
            this.sideSplitter.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
            this.sideSplitter.Location = new Point(0, 250);
            this.sideSplitter.Name = lorriTix.Resources.Classes.Filters.DecodeCachedString(5, 7, null, 1323793207);
            this.sideSplitter.Size = new Size(350, 6);
            this.sideSplitter.Style = eSplitterStyle.Office2007;
            this.sideSplitter.TabIndex = 4;
            this.sideSplitter.TabStop = false;
            // 
            // sideBottomPanel
            // 
            this.sideBottomPanel.CanvasColor = SystemColors.Control;
            this.sideBottomPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.sideBottomPanel.Controls.Add(this.Chart0);
            this.sideBottomPanel.DisabledBackColor = Color.Empty;
            this.sideBottomPanel.Dock = DockStyle.Top;
            this.sideBottomPanel.Location = new Point(0, 0);
            this.sideBottomPanel.Name = lorriTix.Resources.Classes.Filters.DecodeCachedString(3, 13, null, 1323793186);
            this.sideBottomPanel.Size = new Size(350, 250);
            this.sideBottomPanel.Style.Alignment = StringAlignment.Center;
            this.sideBottomPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.sideBottomPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.sideBottomPanel.Style.Border = eBorderType.SingleLine;
            this.sideBottomPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.sideBottomPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.sideBottomPanel.Style.GradientAngle = 90;
            this.sideBottomPanel.TabIndex = 0;
            // 
            // verticalSplitter
            // 
            this.verticalSplitter.BackColor2 = Color.FromArgb(101, 147, 207);
            this.verticalSplitter.BackColor2SchemePart = eColorSchemePart.PanelBorder;
            this.verticalSplitter.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.verticalSplitter.ExpandFillColor = Color.FromArgb(101, 147, 207);
            this.verticalSplitter.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            this.verticalSplitter.ExpandLineColor = Color.FromArgb(0, 0, 0);
            this.verticalSplitter.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.verticalSplitter.GripDarkColor = Color.FromArgb(0, 0, 0);
            this.verticalSplitter.GripDarkColorSchemePart = eColorSchemePart.ItemText;
            this.verticalSplitter.GripLightColor = Color.FromArgb(227, 239, 255);
            this.verticalSplitter.GripLightColorSchemePart = eColorSchemePart.BarBackground;
            this.verticalSplitter.HotBackColor = Color.FromArgb(252, 151, 61);
            this.verticalSplitter.HotBackColor2 = Color.FromArgb(255, 184, 94);
            this.verticalSplitter.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
            this.verticalSplitter.HotBackColorSchemePart = eColorSchemePart.ItemCheckedBackground;
            this.verticalSplitter.HotExpandFillColor = Color.FromArgb(101, 147, 207);
            this.verticalSplitter.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
            this.verticalSplitter.HotExpandLineColor = Color.FromArgb(0, 0, 0);
            this.verticalSplitter.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
            this.verticalSplitter.HotGripDarkColor = Color.FromArgb(101, 147, 207);
            this.verticalSplitter.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
            this.verticalSplitter.HotGripLightColor = Color.FromArgb(227, 239, 255);
            this.verticalSplitter.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
            this.verticalSplitter.Location = new Point(350, 22);
            this.verticalSplitter.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(ChartControl), 54064443, null, 2);
            this.verticalSplitter.Size = new Size(6, 644);
            this.verticalSplitter.Style = eSplitterStyle.Office2007;
            this.verticalSplitter.TabIndex = 0;
            this.verticalSplitter.TabStop = false;
            // 
            // rightPanel
            // 
            this.rightPanel.CanvasColor = SystemColors.Control;
            this.rightPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.rightPanel.Controls.Add(this.Chart2);
            this.rightPanel.DisabledBackColor = Color.Empty;
            this.rightPanel.Dock = DockStyle.Fill;
            this.rightPanel.Location = new Point(356, 22);
            this.rightPanel.Name = SpreadUtilities.GetCachedString(null, 8, 1529762879);
            this.rightPanel.Size = new Size(793, 644);
            this.rightPanel.Style.Alignment = StringAlignment.Center;
            this.rightPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.rightPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.rightPanel.Style.Border = eBorderType.SingleLine;
            this.rightPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.rightPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.rightPanel.Style.GradientAngle = 90;
            this.rightPanel.TabIndex = 1;
            // 
            // ctlSpreadViewStategy
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = PairChartControl.DecodeString(5, 34843046, 0, typeof(ctlCointegrationMonitor.GridBuildState));
            this.Size = new Size(1149, 666);
            this.Resize += new EventHandler(this.ctlSpreadViewStategy_Resize);
            this.Controls.SetChildIndex(this.pnlBackground, 0);
            this.pnlBackground.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.leftPanel.ResumeLayout(false);
            this.sideTopPanel.ResumeLayout(false);
            this.sideBottomPanel.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
