/*
 * Shows a cointegration pair in two side-by-side charts: the left one (layout.Secondary) is loaded
 * with the pair's series, and the filling one (layout.Primary) plots the z-score results against
 * their dates, with upper and lower z-score lines. Each mouse move on either chart is stored under
 * a lock and signalled to a low-priority background thread. That thread copies the latest position
 * and posts a cursor update to the GUI thread, so the other chart's cursor follows. When linked
 * zoom is on, zooming or resetting zoom on one chart is repeated on the other. Initialize wires
 * the handlers, applies the template and then redraws. Dispose sets CLOSING and joins the thread
 * before closing the wait event.
 */
using App.Charting;
using calneVo;
using zalneBex;
using beeNetwork;
using lorriTix.Resources.Classes;
using lorriTix.Resources.Controls;
using lorriTix.Resources.Forms;
using beeUI;
using DataFeed.ServicePattern;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Linq;
using SymbolManagerConnector2.Symbols;

namespace lorriTix
{
    /// <summary>
    /// This class will represent our Z-Score spread view.
    /// </summary>
    public partial class ctlSpreadViewAssetsZScore : ctlSpreadViewControl
    {

        #region Fields

        /// <summary>
        /// Auto-reset event that OnChartMouseMove sets and BackProc waits on. Because each wait
        /// consumes the signal, several moves that arrive before the thread wakes collapse into one
        /// update carrying only the latest position.
        /// </summary>
        AutoResetEvent handle;

        /// <summary>
        /// The chart that raised the most recent mouse move. It is written and read only under
        /// lock(this), together with pendingDelay and max.
        /// </summary>
        object con;
        /// <summary>
        /// Right x bound of the most recent mouse move, handed on to UpdateCursors as _xMax. It
        /// stays NaN until the first move.
        /// </summary>
        double max;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor for our Z-Score spread view, creates the 2 charts
        /// </summary>
        public ctlSpreadViewAssetsZScore()
        {

            // Builds the charts and splitter inside layout, so every later step can reach
            // layout.Primary and layout.Secondary.
            InitializeComponent();

            // NaN marks that no mouse position has been recorded yet.
            pendingDelay = double.NaN;
            max = double.NaN;

            //So beginInvoke can do its thing
            CreateControl();
            if (!IsHandleCreated) this.CreateHandle();

            // Reading Handle forces the window handle to exist, because BeginInvoke throws if it
            // is called from the background thread before the control has a handle.
            var t = Handle;

            try
            {
                // Tags this control as the assets plus z-score view.
                m_ViewType = TCointergationView.VIEW_ASSETS_ZSCORE;

                // The event is created before the thread starts because BackProc leaves its loop
                // as soon as it finds handle null.
                handle = new AutoResetEvent(false);
                backgroundThread = new Thread(new ThreadStart(this.BackProc));
                backgroundThread.Start();
            }
            catch (Exception ex)
            {
                // A failure here is only logged, which leaves the control without its background
                // thread, so cursors are no longer linked between the charts.
                Logger.Overspread.Error(ex);
            }
        }
        #endregion Constructors
        #region Properties
        #endregion Properties
        #region Methods
        #region Overrides


        /// <summary>
        /// Implements IDisposable
        /// We overrode this method as our view must also shut down the background thread
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // Managed cleanup runs only on the disposing path, not from a finalizer.
            if (disposing)
            {
                // Stop background thread
                CLOSING.Value = true;

                // Join blocks until BackProc sees CLOSING. Since its wait times out every 200 ms,
                // this takes at most about that long plus any iteration already running. It must
                // come before the event is closed so the thread never waits on a closed handle.
                if (backgroundThread != null)
                {
                    backgroundThread.Join();
                    backgroundThread = null;
                }

                if (handle != null)
                {
                    handle.Close();
                    handle = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose (disposing);
        }


        ///Adds the z-score to the calculations this view needs
        public override void OnGetCalculationType(ref CointegrationCalculation calcType)
        {
            // Bitwise OR adds the z-score flag while keeping any calculation flags other views
            // already requested.
            calcType |= CointegrationCalculation.ZSCORE;
        }


        /// <summary>
        /// Initializes chart with data
        /// Calculations will have been done at this point
        /// </summary>
        public override void Initialize(CointegrationPair pair)
        {
            try
            {
                // The base call runs first; Redraw and ApplyTemplate later read the pair field
                // rather than this argument.
                base.Initialize(pair);

                if (pair != null)
                {
                    // If either selection is missing, the method returns early and skips the
                    // handler wiring, the template and the redraw entirely.
                    if (pair.AssetA.selection == null || pair.Actions.selection == null)
                        return;

                    if (pair.AssetA.selection == null || pair.Actions.selection == null)
                        return;

                    if (pair.Results != null)
                    {
                        // Hides the spread chart's second title once results exist.
                        layout.Secondary.SpreadChart.Titles[1].Visible = false;
                    }

                    // Both charts send mouse moves, zooms and zoom resets to the same handlers,
                    // which use the sender to tell which chart acted and update the other one.
                    layout.Secondary.AddMouseMoveHandler(new ctlSpreadViewComplete.TGenericChartOnMouseMove(OnChartMouseMove));
                    layout.Primary.AddMouseMoveHandler(new ctlSpreadViewComplete.TGenericChartOnMouseMove(OnChartMouseMove));
                    layout.Secondary.AddZoomInHandler(new ctlSpreadViewComplete.TGenericChartZoomIn(OnChartZoomIn));
                    layout.Primary.AddZoomInHandler(new ctlSpreadViewComplete.TGenericChartZoomIn(OnChartZoomIn));
                    layout.Secondary.AddResetZoomHandler(new ctlSpreadViewComplete.TGenericChartResetZoom(OnChartResetZoom));
                    layout.Primary.AddResetZoomHandler(new ctlSpreadViewComplete.TGenericChartResetZoom(OnChartResetZoom));
                }

                //Apply Template has to be done before creating the chart
                ApplyTemplate();

                //Now setup chart
                Redraw (pair);
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so a failed initialize leaves the view
                // partly set up.
                Logger.Overspread.Error(e);
            }
        }

        /// <summary>
        /// Chart-level template settings are applied to both charts even with no pair. The pair's
        /// own template is applied only when both the pair and its template exist.
        /// </summary>
        public override void ApplyTemplate()
        {
            try
            {
                base.ApplyTemplate();

                ApplyTemplateToChart(layout.Secondary.SpreadChart);
                ApplyTemplateToChart(layout.Primary.PriceChart);

                if (this.pair == null)
                    return;

                if (pair.template == null)
                    return;

                layout.Secondary.ApplyTemplate(pair.template);
                layout.Primary.ApplyTemplate(pair.template);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// Zooms to the full limit of each chart
        ///
        public override void ResetZoom()
        {
            try
            {
                // After the base reset, both charts return to full range and their reset buttons
                // are hidden, since nothing is zoomed any more.
                base.ResetZoom();

                ResetZoomForChart(layout.Secondary.SpreadChart);
                ResetZoomForChart(layout.Primary.PriceChart);

                layout.Secondary.ResetZoomButton.Visible = false;
                layout.Primary.ResetButton.Visible = false;
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }


        //sets the z-score lines to automatic -2 and 2
        public override void SetZScoreAutoLevels()
        {
            try
            {
                // SetZScoreForChart takes the upper level before the lower one, so the lines go at
                // +2 and -2 on the z-score chart only.
                base.SetZScoreAutoLevels();

                //Apply to the right chart, this is the one with the z-score.
                SetZScoreForChart(layout.Primary.PriceChart, 2, -2);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        //Adds z-score lines to chart for up and down levels stored in measures
        public override void SetZScoreOptimizedLevels()
        {
            double downLevel = double.NaN;
            double upLevel = double.NaN;


            try
            {
                base.SetZScoreOptimizedLevels();
                if (pair == null)
                    return;

                // Both measures are unboxed straight to double. A null or non-double measure
                // throws, the error is logged, and no lines are drawn.
                downLevel = (double)pair.GetMeasureValue(TGridColumns.OPTIMIZED_DOWN_LEVEL);
                upLevel = (double)pair.GetMeasureValue(TGridColumns.OPTIMIZED_UP_LEVEL);

                SetZScoreForChart(layout.Primary.PriceChart, upLevel, downLevel);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Manual levels go straight to the z-score chart, upper first, after the base class has
        /// handled them.
        /// </summary>
        public override void SetZScoreManualLevels(double upLevel, double downLevel)

        {
            try
            {
                base.SetZScoreManualLevels(upLevel, downLevel);

                SetZScoreForChart(layout.Primary.PriceChart, upLevel, downLevel);
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Turns the spread chart's crosshair and the z-score chart's cursor on or off together.
        /// </summary>
        public override void SetCrosshair(bool v)
        {
            try
            {
                base.SetCrosshair(v);
                layout.Secondary.ShowCrosshair = v;
                layout.Primary.IsCursorEnabled = v;
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        public override void RestoreLayout()
        {
            try
            {
                base.RestoreLayout();

                // Layout is suspended so the docked children are arranged once, after the width
                // change.
                pnlBackground.SuspendLayout();
                // Gives the left chart half of the width left over after the splitter; the filling
                // chart takes the rest. For example, a width of 1286 with a 6 px splitter gives
                // (1286 - 6) / 2 = 640 px for each chart, with integer division dropping any odd
                // pixel.
                layout.Secondary.Width = (ClientSize.Width - layout.Splitter.Width) / 2;
                pnlBackground.ResumeLayout();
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
                // Skips drawing once disposal has begun.
                if (CLOSING.Value)
                    return;

                // Calls from any thread other than the GUI thread are re-posted with BeginInvoke
                // and return at once, so the charts are touched only on the GUI thread.
                if (m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
                {
                    BeginInvoke(new MethodInvoker(() => Redraw(sender)));
                    return;
                }

                // Nothing is drawn until results exist.
                if (pair.Results == null)
                    return;

                // The periodicity check is done once and the same flag is passed to both charts.
                bool supported = ctlSpreadViewControl.HasSupportedPeriodicity(pair.AssetA);

                layout.Secondary.LoadPairSeries(pair, false, supported);
                // The z-score chart plots the z-score values against their dates, using the pair's
                // bar-count parameter.
                layout.Primary.PlotPairSeries(pair, pair.Results.zscore, pair.Results.dates, pair.parameters.paramNumBars, supported);
            }
            catch (Exception e)
            {
                Logger.Overspread.Error(e);
            }
        }
        #endregion Overrides
        #region Event Handlers

        /// <summary>
        /// Each resize reapplies the half-and-half split.
        /// </summary>
        void ctlSpreadViewAssetsZScore_Resize(object sender, EventArgs e)
        {
            try
            {
                RestoreLayout();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Only records the latest sender and x range, then wakes the background thread, so the
        /// mouse event returns quickly. A move that has not been processed yet is overwritten by
        /// the next one.
        /// </summary>
        void OnChartMouseMove(object sender, double xMin, double xMax)
        {
            try
            {
                lock (this)
                {
                    con = sender;
                    pendingDelay = xMin;
                    max = xMax;
                }

                // Once Dispose has cleared the event, moves are stored but no longer signalled.
                if (handle != null)
                    handle.Set();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Repeats a zoom on the other chart when linked zoom is on. A sender that is not the left
        /// chart is treated as the z-score chart.
        /// </summary>
        void OnChartZoomIn(object sender, double newScrollRange, double newScrollPosition)
        {
            try
            {
                if (!m_linkedZoom)
                    return;

                if (sender == this.layout.Secondary)
                {
                    layout.Primary.ZoomToRange(newScrollRange, newScrollPosition);
                }
                else
                {
                    layout.Secondary.ZoomToRange(newScrollRange, newScrollPosition);
                }

            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Mirrors a zoom reset in the same way as OnChartZoomIn, and only when linked zoom is on.
        /// </summary>
        void OnChartResetZoom(object sender)
        {
            try
            {
                if (!m_linkedZoom)
                    return;

                if (sender == this.layout.Secondary)
                    layout.Primary.ResetZoom();
                else
                    layout.Secondary.ResetZoom();
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }
        #endregion Event Handlers
        #region Threaded methods

        /// <summary>
        /// Called from BackProc off the GUI thread, it re-posts itself to the GUI thread. There it
        /// moves the cursor on each chart that did not raise the move, using _xMin for both charts.
        /// </summary>
        void UpdateCursors(object sender, double _xMin, double _xMax)
        {
            try
            {
                if (CLOSING.Value)
                    return;

                // BeginInvoke queues the cursor move to the GUI thread without blocking, so the
                // background thread goes straight back to waiting for the next event.
                if (Thread.CurrentThread.ManagedThreadId != m_guiThreadID)
                {
                    BeginInvoke(new ctlSpreadViewComplete.TGenericChartOnMouseMove(UpdateCursors), sender, _xMin, _xMax);
                    return;
                }

                // Each chart is checked separately, so a sender matching neither chart updates
                // both cursors.
                if (sender != layout.Secondary)
                {
                    layout.Secondary.SetCursorX(_xMin);
                }

                if (sender != this.layout.Primary)
                {
                    layout.Primary.MoveCursorX(_xMin);
                }
            }
            catch (Exception ex)
            {
                Logger.Overspread.Error(ex);
            }
        }

        /// <summary>
        /// Background loop that turns mouse-move signals into cursor updates until CLOSING is set
        /// or the event is gone.
        /// </summary>
        private void BackProc()
        {
            object _sender = null;
            double _min = double.NaN;
            double _max = double.NaN;

            try
            {
                // Names the thread and gives it the lowest priority, so cursor syncing yields to
                // other work.
                Thread.CurrentThread.Name = lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415138, 8);
                Thread.CurrentThread.Priority = ThreadPriority.Lowest;
                while (!CLOSING.Value)
                {
                    try
                    {
                        if (handle == null)
                            break;

                        // The 200 ms timeout lets the loop recheck CLOSING even when no mouse
                        // moves arrive. Without it, Dispose's Join could block indefinitely.
                        if (!handle.WaitOne(200))
                            continue;

                        // Locals are reset each pass so a value from the previous event cannot
                        // leak into this one.
                        _sender = null;
                        _min = double.NaN;
                        _max = double.NaN;

                        // The fields are copied under the lock, and UpdateCursors runs outside it.
                        // That way the GUI-thread mouse handler is never blocked while this thread
                        // posts the update.
                        lock (this)
                        {
                            _sender = con;
                            _min = pendingDelay;
                            _max = max;
                        }

                        // Handle it.
                        UpdateCursors(_sender, _min, _max);
                    }
                    catch
                    {
                        // Any exception inside the loop ends the thread, and cursor syncing stops
                        // for the rest of the control's life.
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Only errors from naming the thread or setting its priority reach this outer
                // handler.
                Logger.Overspread.Error(e);
            }
        }

        #endregion threaded methods

        #region Generated
        //Generated code bit
        private void InitializeComponent ( )
        {
            // Concrete chart controls for the z-score side and the spread side. The constructor
            // and all overrides reach them through layout.
            this.layout.Primary = new SpreadChartControl4();
            this.layout.Secondary = new SpreadChartControl3();
            this.layout.Splitter = new DevComponents.DotNetBar.ExpandableSplitter();
            // Layout is suspended while the children are added and configured, then resumed at the
            // end of this method.
            this.pnlBackground.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblRealTime
            // 
            this.lblRealTime.Size = new System.Drawing.Size(1286, 22);
            // 
            // pnlBackground
            // 
            this.pnlBackground.Controls.Add(this.layout.Primary);
            this.pnlBackground.Controls.Add(this.layout.Splitter);
            this.pnlBackground.Controls.Add(this.layout.Secondary);
            this.pnlBackground.Size = new System.Drawing.Size(1286, 690);
            this.pnlBackground.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBackground.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBackground.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlBackground.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBackground.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBackground.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBackground.Style.GradientAngle = 90;
            // Moving each control to index 0 in turn leaves the final order as Primary, Splitter,
            // Secondary, panelEx1. Docking handles the highest index first, so the Fill chart is
            // placed last and takes whatever space remains.
            this.pnlBackground.Controls.SetChildIndex(this.panelEx1, 0);
            this.pnlBackground.Controls.SetChildIndex(this.layout.Secondary, 0);
            this.pnlBackground.Controls.SetChildIndex(this.layout.Splitter, 0);
            this.pnlBackground.Controls.SetChildIndex(this.layout.Primary, 0);
            // 
            // panelEx1
            // 
            this.panelEx1.Size = new System.Drawing.Size(1286, 22);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // layout.Primary
            // 
            this.layout.Primary.Dock = System.Windows.Forms.DockStyle.Fill;
            // The chart font is 9 pt regular, built from a decoded family name.
            this.layout.Primary.Font = new System.Drawing.Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(6, 24, null, 1323793345), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layout.Primary.Location = new System.Drawing.Point(685, 22);
            this.layout.Primary.MinimumSize = new System.Drawing.Size(58, 54);
            // The control name is produced by a decode call rather than a literal.
            this.layout.Primary.Name = lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 2, null, 868755636);
            this.layout.Primary.Size = new System.Drawing.Size(601, 668);
            this.layout.Primary.TabIndex = 2;
            // 
            // layout.Secondary
            // 
            this.layout.Secondary.Dock = System.Windows.Forms.DockStyle.Left;
            this.layout.Secondary.Font = new System.Drawing.Font(lorriTix.Resources.Classes.Filters.DecodeCachedString(3, 18, null, 1323793348), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.layout.Secondary.Location = new System.Drawing.Point(0, 22);
            this.layout.Secondary.MinimumSize = new System.Drawing.Size(58, 54);
            this.layout.Secondary.Name = SpreadUtilities.GetCachedString(null, 4, 1529762871);
            // This initial width is replaced by RestoreLayout on the first resize.
            this.layout.Secondary.Size = new System.Drawing.Size(679, 668);
            this.layout.Secondary.TabIndex = 0;
            // 
            // splitter1
            // 
            this.layout.Splitter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.layout.Splitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.layout.Splitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.layout.Splitter.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.layout.Splitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.layout.Splitter.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.layout.Splitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.layout.Splitter.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.layout.Splitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.layout.Splitter.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.layout.Splitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.layout.Splitter.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.layout.Splitter.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.layout.Splitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.layout.Splitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.layout.Splitter.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.layout.Splitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.layout.Splitter.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.layout.Splitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.layout.Splitter.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.layout.Splitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.layout.Splitter.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.layout.Splitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.layout.Splitter.Location = new System.Drawing.Point(679, 22);
            this.layout.Splitter.Name = "splitter1";
            this.layout.Splitter.Size = new System.Drawing.Size(6, 668);
            // Office 2007 style splitter that is not a tab stop, so keyboard focus skips it.
            this.layout.Splitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.layout.Splitter.TabIndex = 5;
            this.layout.Splitter.TabStop = false;
            // 
            // ctlSpreadViewAssetsZScore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ctlSpreadViewAssetsZScore";
            this.Size = new System.Drawing.Size(1286, 690);
            // This Resize hookup is what keeps RestoreLayout's half split current as the control
            // changes size.
            this.Resize += new System.EventHandler(this.ctlSpreadViewAssetsZScore_Resize);
            this.Controls.SetChildIndex(this.pnlBackground, 0);
            // Resuming with false defers the pending layout instead of running it at once.
            this.pnlBackground.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Designer component container, disposed and cleared in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the two charts and the splitter. It is created as a field initializer, which runs
        /// before the constructor body, so InitializeComponent can assign its members.
        /// </summary>
        private FrmRealMarketSettingsHeaders_it.SplitterLayout layout = new FrmRealMarketSettingsHeaders_it.SplitterLayout();
        #endregion Generated
        #endregion Methods
    }
}
