/*
 * Shows a 3D triangulated surface of one option measure computed over a grid of two chosen inputs,
 * with drag tools for rotating, zooming and panning. DrawChart hands ComputeSurface to a
 * background runner, which evaluates copies of the supplied OptionCalc in parallel over a 75 by 75
 * grid. Results reach the UI thread through two thread-safe slots, each paired with a custom
 * window message: WM_SURFACE_RESET resets the stored series and WM_SURFACE_READY passes the points
 * to FillSurface. A timer hit-tests the last recorded cursor position and writes the value under
 * it into the status label. Static helpers at the end set or read a property only when key XOR
 * check gives a fixed number.
 */
#pragma warning disable CS0169
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using System.Windows.Forms;

using Nevron.Chart;
using Nevron.Chart.Windows;
using Nevron.Chart.WinForm;
using Nevron.Dom;
using Nevron.GraphicsCore;

using DevComponents.DotNetBar;

using calneVo;
using elbeRen;
using galdaLio.Analysis;

using IxroLio.Tools.Forms;
using PremiumIntelligenceUi;

namespace IxroLio.Tools
{

    public partial class ctlOptionEvaluatorChart3D : UserControl
    {
        /// <summary>
        /// Custom message at WM_USER + 1 (0x0400 + 1). ComputeSurface posts it after storing the
        /// series in m_ThreadSafeSurfaceSeries, and WndProc answers it by taking that series out of
        /// the slot and clearing its value lists.
        /// </summary>
        private const uint WM_SURFACE_RESET = 0x0401;
        /// <summary>
        /// Custom message at WM_USER + 2. It is posted from the UI thread once
        /// m_ThreadSafeSurfaceData holds the finished points, and WndProc answers it by calling
        /// FillSurface.
        /// </summary>
        private const uint WM_SURFACE_READY = 0x0402;
        /// <summary>
        /// Number of samples along each axis, so one computation yields 75 * 75 = 5625 points. The
        /// step is range / 75, so the last sample is one step short of the maximum. For example, a
        /// range of 0 to 150 gives step 2 and samples 0, 2, …, 148.
        /// </summary>
        private const int GridSize = 75;

        /// <summary>
        /// Called on the background thread at each computation. If it is unset or returns null,
        /// ComputeSurface stops after the reset message has been posted, so the chart is left reset
        /// with no new data. Only per-worker copies of the returned object are evaluated.
        /// </summary>
        public Func<OptionCalc> OnGetOptionCalcObject;

        /// <summary>
        /// Hands the surface series from the background thread to WndProc. WndProc empties the slot
        /// when it reads it, so each stored series is reset at most once.
        /// </summary>
        private readonly ThreadSafeObject<NTriangulatedSurfaceSeries> m_ThreadSafeSurfaceSeries;
        /// <summary>
        /// Holds the finished points and their series. It is written on the UI thread through
        /// BeginInvoke and emptied by WndProc when it handles WM_SURFACE_READY.
        /// </summary>
        private readonly ThreadSafeObject<Tuple<List<SurfacePoint>, NTriangulatedSurfaceSeries>> m_ThreadSafeSurfaceData;
        private AnalysisMeasureType _OutputMeasure;
        private bool m_RedrawEnabled;
        /// <summary>
        /// Written by whichever thread enters ComputeSurface and read in the finally block of the
        /// thread holding the flag, hence volatile. True means a redraw was requested that the
        /// running computation has not yet covered.
        /// </summary>
        private volatile bool m_RedrawPending;
        /// <summary>
        /// (-1, -1) means no position is recorded. RefreshTimer_Tick ignores the cursor while
        /// either coordinate is negative and sets it back to (-1, -1) after each use, so a position
        /// is hit-tested only once.
        /// </summary>
        private Point m_ChartCursor;
        private PanelEx panelEx;
        private NChartControl Chart;
        /// <summary>
        /// Holds the shared state of the control: both inputs, the busy flag, the window handle
        /// used for posting, the timer, the status label and the component container.
        /// </summary>
        private SkewCalculator.FormControls m_Controls;

        #region Constructors and Destructors

        /// <summary>
        /// Runs PremiumEntryList.EnsureInitialized once, before the first instance is constructed.
        /// </summary>
        static ctlOptionEvaluatorChart3D()
        {
            PremiumEntryList.EnsureInitialized();
        }

        public ctlOptionEvaluatorChart3D()
        {
            this.m_Controls = new SkewCalculator.FormControls();

            // Both slots start empty, so a stray surface message that arrives before any
            // computation does nothing.
            this.m_ThreadSafeSurfaceSeries = new ThreadSafeObject<NTriangulatedSurfaceSeries>(null);
            this.m_ThreadSafeSurfaceData = new ThreadSafeObject<Tuple<List<SurfacePoint>, NTriangulatedSurfaceSeries>>(null);

            this._OutputMeasure = AnalysisMeasureType.AtNow;
            this.m_ChartCursor = new Point(-1, -1);

            // False means no surface computation is running. ComputeSurface acquires the flag and
            // releases it in its finally block.
            this.m_Controls.ThreadSafeFlag = new ThreadSafeBool(false);

            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
            LongShortPremiumIntelligence.SerializationSupport.InitializeControl(this, 169, '¼');

            // The window handle must exist before it is captured in m_Controls.Handle, because
            // ComputeSurface posts messages to that handle from another thread.
            if (!LongShortPremiumIntelligence.PremiumIntelligenceData.FocusIfReady(this, 220, 'Ï'))
                this.CreateHandle();

            // create and init the view
            this.m_Controls.Handle = new HandleRef(this, this.Handle);
            this.SetupChart();
            FrmExportSettings.SetChartAutoRefresh(this.Chart, true, 'ô', '¸');

            // select the chart in the controller so that the drag tools act on it
            ctlOptionEvaluator.GetSelectedObjects(
                ctlOptionEvaluator.GetSelection(PropertyAccessors.GetController(this.Chart, 131, '\u00AD'), 'u', 67),
                348, 'Ů').Add(ctlVolatilityCalculator.GetChartCollection(this.Chart, 236, 154)[0]);

            // Mouse-wheel zoom goes through Chart_MouseWheel, which scales the zoom step with the
            // current zoom.
            this.Chart.MouseWheel += new MouseEventHandler(Chart_MouseWheel);

            // the view is ready, so set a nice upper left-front view
            this.ResetView();

            // Redraw stays disabled until the view is set up, so property setters that run earlier
            // start no computation. This single DrawChart call then produces the first surface.
            this.m_RedrawEnabled = true;
            this.DrawChart();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Setting the X input starts a new computation when redraw is enabled. The input's
        /// parameter type decides which option input varies along X, and its minimum and maximum,
        /// checked by GetXRange, give the X range.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public OptionEvaluatorInput XInput
        {
            get
            {
                return this.m_Controls.InputA;
            }
            set
            {
                this.m_Controls.InputA = value;

                if (this.m_RedrawEnabled)
                    this.DrawChart();
            }
        }

        /// <summary>
        /// Same as XInput but for the depth (Z) axis. ComputeSurface returns without data when both
        /// inputs use the same parameter type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public OptionEvaluatorInput ZInput
        {
            get
            {
                return this.m_Controls.InputB;
            }
            set
            {
                this.m_Controls.InputB = value;

                if (this.m_RedrawEnabled)
                    this.DrawChart();
            }
        }

        /// <summary>
        /// ComputeSurface copies this into a local once per run, so a change made during a run
        /// applies to the next one. The setter's DrawChart call marks that run as pending.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public AnalysisMeasureType OutputMeasure
        {
            get
            {
                return this._OutputMeasure;
            }
            set
            {
                this._OutputMeasure = value;

                if (this.m_RedrawEnabled)
                    this.DrawChart();
            }
        }

        /// <summary>
        /// Changed only by ClearDragMode and the three Set…Tool methods, which keep it in step with
        /// the tool installed on the chart controller.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Chart3DTool CurrentTool
        {
            get
            {
                return this.m_Controls.Chart3D;
            }

            private set
            {
                this.m_Controls.Chart3D = value;
            }
        }

        /// <summary>
        /// Turning redraw on starts a computation immediately. While it is off, DrawChart returns
        /// at once, and that includes the pending rerun started from ComputeSurface's finally
        /// block.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool RedrawEnabled
        {
            get
            {
                return this.m_RedrawEnabled;
            }
            set
            {
                this.m_RedrawEnabled = value;

                if (value)
                    this.DrawChart();
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Does no computing itself. It queues ComputeSurface on the background runner, and
        /// overlapping calls are merged by the busy flag and m_RedrawPending.
        /// </summary>
        public void DrawChart()
        {
            if (!this.m_RedrawEnabled)
                return;

            frmAnalysisChartSettings.RunInBackground(new Action(this.ComputeSurface), 'ɓ', 587);
        }

        /// <summary>
        /// Applies the predefined projection cast from 15 through SetPerspective, sets the
        /// projection zoom to 100, and places the first chart at 10 percent of its parent's size
        /// from the top-left corner.
        /// </summary>
        public void ResetView()
        {
            this.SetPerspective((PredefinedProjection)15);
            SelectionDialog.SetZoom(
                AnalysisGridPanel.ReadProjection(
                    SymbolGridControl.GetChartAt(ctlVolatilityCalculator.GetChartCollection(this.Chart, 835, 821), 0, 679, 760),
                    '̿', 'ʹ'),
                100f, 'Ģ', 273);

            NLength x = new NLength(10f, NRelativeUnit.ParentPercentage);
            NLength y = new NLength(10f, NRelativeUnit.ParentPercentage);

            this.Chart.Charts[0].Location = new NPointL(x, y);
        }

        /// <summary>
        /// Any exception is swallowed without logging. If the first chart's projection is not an
        /// NProjection, the method returns without refreshing.
        /// </summary>
        public void SetPerspective(PredefinedProjection perspective)
        {
            try
            {
                NProjection projection = AnalysisGridPanel.ReadProjection(
                    SymbolGridControl.GetChartAt(ctlVolatilityCalculator.GetChartCollection(this.Chart, 711, 689), 0, 206, 145),
                    'Ǉ', 'ƌ') as NProjection;

                if (projection == null)
                    return;

                projection.SetPredefinedProjection(perspective);
                this.Chart.Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Leaves the controller with no drag tool, so mouse drags no longer rotate, zoom or pan.
        /// </summary>
        public void ClearDragMode()
        {
            this.SetDragTool(null);
            this.CurrentTool = Chart3DTool.None;
        }

        /// <summary>
        /// When the controller's tool collection has any entries, it is passed to ClearNodes before
        /// the new tool is added. A null tool only clears. Exceptions are logged, not rethrown.
        /// </summary>
        public void SetDragTool(NDragTool tool)
        {
            try
            {
                int toolCount = ProbabilityMapCalculator.GetNodeCount(
                    ctlMontecarlo.GetToolCollection(PropertyAccessors.GetController(this.Chart, 996, 'ϊ'), 579, 554),
                    885, 850);

                if (toolCount > 0)
                {
                    Resources.ctlMontecarlo.ClearNodes(
                        ctlMontecarlo.GetToolCollection(PropertyAccessors.GetController(this.Chart, 946, 'Μ'), 570, 595),
                        492, 'ǹ');
                }

                if (tool != null)
                    this.Chart.Controller.Tools.Add(tool);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Installs a trackball tool, so dragging rotates the 3D view, and records Rotate as the
        /// current tool.
        /// </summary>
        public void SetRotateTool()
        {
            NTrackballTool trackballTool = new NTrackballTool();
            this.SetDragTool(trackballTool);
            this.CurrentTool = Chart3DTool.Rotate;
        }

        /// <summary>
        /// Installs a zoom tool for drag-zooming and records Zoom as the current tool.
        /// </summary>
        public void SetZoomTool()
        {
            NZoomTool zoomTool = new NZoomTool();
            this.SetDragTool(zoomTool);
            this.CurrentTool = Chart3DTool.Zoom;
        }

        /// <summary>
        /// Installs an offset tool for panning and records Pan as the current tool.
        /// </summary>
        public void SetPanTool()
        {
            NTool offsetTool = new NOffsetTool();
            this.SetDragTool(offsetTool as NDragTool);
            this.CurrentTool = Chart3DTool.Pan;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
        {
            // RefreshTimer was created inside Components, so disposing the container also disposes
            // the timer and stops its ticks. The inputs are set to null afterwards.
            if (disposing)
            {
                if (this.m_Controls.Components != null)
                    this.m_Controls.Components.Dispose();

                this.m_Controls.Components = null;
                this.m_Controls.InputA = null;
                this.m_Controls.InputB = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles the two custom surface messages and returns without calling the base for them.
        /// Every other message goes to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            uint msg = (uint)DpdChartControl.GetMessageId(ref m, '˄', 699);

            if (msg == WM_SURFACE_RESET)
            {
                NTriangulatedSurfaceSeries series = null;
                // The test always passes, and the update lambda copies the stored series into a
                // local and returns null as the new value. This takes the series out of the slot,
                // so a repeated message finds it empty.
                this.m_ThreadSafeSurfaceSeries.TestAndSet(s => true, s =>
                {
                    series = s;
                    return null;
                });

                // Null when the slot was already emptied or never filled, in which case the
                // message is ignored.
                if (series != null)
                {
                    // Passes true here, while FillSurface passes false when it rebuilds the
                    // palette. The three ClearDataSeries calls below empty the series' value lists
                    // before new points arrive.
                    PayoffChartPanel.ConfigurePalette(series, true, 346, 379);
                    Resources.ctlMontecarlo.ApplyFormatSpecifier(
                        ProbabilityMapCalculator.GetValueFormatter(series, 'â', 175),
                        frmVolatilityCalculator.LookupString(typeof(AnalysisGridPanel.ColumnId), 8, 518045526),
                        34, '\u000E');
                    Resources.ctlStrategyEvaluator.ClearDataSeries(Resources.ctlMarketStrategy.GetSurfaceDataSeries(series, 514, 'ȇ'), 577, 576);
                    Resources.ctlStrategyEvaluator.ClearDataSeries(Resources.ctlMarketStrategy.GetSurfaceDataSeries(series, 926, 'Θ'), 667, 666);
                    Resources.ctlStrategyEvaluator.ClearDataSeries(ProbabilityMapCalculator.GetZValues(series, 807, 856), 861, 860);
                }

                return;
            }

            if (msg == WM_SURFACE_READY)
            {
                Tuple<List<SurfacePoint>, NTriangulatedSurfaceSeries> data = null;
                // Takes the points and series out of the slot in the same way as for
                // WM_SURFACE_RESET, so each finished computation is drawn at most once.
                this.m_ThreadSafeSurfaceData.TestAndSet(s => true, s =>
                {
                    data = s;
                    return null;
                });

                // FillSurface runs here on the UI thread, which owns the chart.
                if (data != null)
                    this.FillSurface(data.Item1, data.Item2);

                return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Gives an axis scale a common look. A null scale is ignored. Inner and outer major ticks
        /// get length 3, are made visible and use the fore color. The ruler caps are reset to the
        /// default style, and the ruler stroke and fill use the fore color. The major grid is kept
        /// out of the chart area and uses gridColor. The title uses a bold 10.25 point font.
        /// </summary>
        private static void StyleScale(NScaleConfigurator scale, Color foreColor, Color gridColor)
        {
            if (scale == null)
                return;

            DpdCalculator.SetTickLength(PayoffChartPanel.GetInnerTickStyle(scale, 'Ą', 'Ī'), new NLength(3f), 465, 431);
            PropertyAccessors.SetVisible(PayoffChartPanel.GetInnerTickStyle(scale, 'ț', 'ȵ'), true, 'Þ', 152);
            SerializationSupport.SetStrokeColor(SerializationSupport.GetLineStyle(PayoffChartPanel.GetInnerTickStyle(scale, 'λ', 'Ε'), 'á', 135), foreColor, 274, 375);

            DpdCalculator.SetTickLength(SkewCalculator.GetOuterTickStyle(scale, 'ʌ', 761), new NLength(3f), 125, 3);
            PropertyAccessors.SetVisible(SkewCalculator.GetOuterTickStyle(scale, 'ī', 350), true, '΅', 963);
            SerializationSupport.SetStrokeColor(SerializationSupport.GetLineStyle(SkewCalculator.GetOuterTickStyle(scale, '˜', 681), 'ũ', 271), foreColor, 834, 807);

            Resources.ctlMarketStrategy.SetCapStyle(LongShortPremiumIntelligence.PremiumIntelligenceData.GetCapStyle(LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle(scale, 165, 180), 196, 132), default(CapStyle), 'v', 'k');
            Resources.ctlMarketStrategy.SetCapStyle(ProbabilityMapCalculator.GetEndCapStyle(LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle(scale, 6, 23), 'Ė', 362), default(CapStyle), '\u001B', '\u0006');
            Resources.ctlMarketStrategy.SetCapStyle(LongShortPremiumIntelligence.PremiumIntelligenceData.GetCapStyle(LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle(scale, 766, 751), 601, 536), default(CapStyle), 'D', 'Y');
            SerializationSupport.SetStrokeColor(ctlMarketStrategy.GetStrokeStyle(LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle(scale, 437, 420), 971, 1019), foreColor, 968, 941);
            LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.ApplyRulerFillStyle(LongShortPremiumIntelligence.SerializationSupport.GetRulerStyle(scale, 268, 285), new NColorFillStyle(foreColor), 752, 716);

            SymbolGridControl.SetExtendInChartArea(ctlMontecarlo.GetMajorGridStyle(scale, 517, 592), false, 'ȝ', 618);

            // The major-grid color is the one place where gridColor is used, so the grid can
            // contrast differently from the text and ticks.
            scale.MajorGridStyle.LineStyle.Color = gridColor;
            scale.Title.TextStyle = new NTextStyle(new Font(SymbolGridControl.DecodeString(151282027, 3, 1), 10.25f, FontStyle.Bold), foreColor);

            // Only linear and date-time scales get label fonts and hidden minor ticks. Any other
            // scale type keeps its minor-tick settings.
            NLinearScaleConfigurator linearScale = scale as NLinearScaleConfigurator;
            if (linearScale != null)
            {
                linearScale.LabelStyle.TextStyle = new NTextStyle(new Font(SymbolGridControl.DecodeString(151282025, 1, 9), 8.75f, FontStyle.Regular), foreColor);
                linearScale.InnerMinorTickStyle.Visible = false;
                linearScale.OuterMinorTickStyle.Visible = false;
                // An empty wall array means the minor grid is drawn on no wall.
                linearScale.MinorGridStyle.ShowAtWalls = new ChartWallType[0];
            }

            NDateTimeScaleConfigurator dateTimeScale = scale as NDateTimeScaleConfigurator;
            if (dateTimeScale != null)
            {
                // Date-time labels are formatted with a looked-up format string, because the axis
                // values are OLE Automation dates.
                dateTimeScale.LabelValueFormatter = new NDateTimeValueFormatter(frmVolatilityCalculator.LookupString(typeof(DpdChartControl.DelegateCache), 3, 518045363));
                dateTimeScale.LabelStyle.TextStyle = new NTextStyle(new Font(SymbolGridControl.DecodeString(151282016, 8, 8), 8.75f, FontStyle.Regular), foreColor);
                dateTimeScale.InnerMinorTickStyle.Visible = false;
                dateTimeScale.OuterMinorTickStyle.Visible = false;
                dateTimeScale.MinorGridStyle.ShowAtWalls = new ChartWallType[0];
            }
        }

        /// <summary>
        /// Runs on a background thread. The flag lets only one computation run at a time; a request
        /// that arrives while one is running is marked pending and run once the current one ends.
        /// </summary>
        private void ComputeSurface()
        {
            // Pending is set before trying the flag. A request that loses the race returns here
            // still marked pending, and the running computation's finally block starts one more
            // pass. For example, if B and C arrive while A runs, both return, and A's finally
            // calls DrawChart once for both.
            this.m_RedrawPending = true;
            // This return comes before the try block, so the finally block does not release a flag
            // this call never acquired.
            if (!Resources.ctlMarketStrategy.AcquireFlag(this.m_Controls.ThreadSafeFlag, false, true, 'ǌ', 'ǥ'))
                return;

            // Cleared once the flag is won, so this run covers every request so far. Requests that
            // arrive later set it again.
            this.m_RedrawPending = false;

            try
            {
                NChart chart = SymbolGridControl.GetChartAt(ctlVolatilityCalculator.GetChartCollection(this.Chart, 166, 208), 0, 178, 237) as NChart;
                if (chart == null)
                    return;

                NTriangulatedSurfaceSeries surface = frmVolatilityCalculator.GetSeriesAt(frmVolatilityCalculator.GetSeriesCollection(chart, '̺', 894), 0, 582, 578) as NTriangulatedSurfaceSeries;
                if (surface == null)
                    return;

                // Returns before the reset is posted, so the current surface stays as it is. The
                // finally block still releases the flag.
                if (Resources.ctlStrategyEvaluator.IsControlActive(this, 'Μ', 'Ά'))
                    return;

                // The series is stored and the reset posted before the calculator and inputs are
                // checked. Any early return below therefore leaves the chart reset.
                this.m_ThreadSafeSurfaceSeries.Value = surface;
                CtlAnalysisChartSettingsAxis.SendOrPostMessage(this.m_Controls.Handle, WM_SURFACE_RESET, IntPtr.Zero, IntPtr.Zero, 374, 'Ĉ');

                if (this.OnGetOptionCalcObject == null)
                    return;

                OptionCalc calculator = this.OnGetOptionCalcObject();
                if (calculator == null)
                    return;

                if (this.m_Controls.InputA == null || this.m_Controls.InputB == null)
                    return;

                InputParameterType xParameter = Resources.ctlStrategyEvaluator.GetInputParameterType(this.m_Controls.InputA, 491, 'ǎ');
                InputParameterType zParameter = Resources.ctlStrategyEvaluator.GetInputParameterType(this.m_Controls.InputB, 635, 'ɞ');
                AnalysisMeasureType measure = this._OutputMeasure;

                // With the same parameter on both axes there is no second dimension to vary, so no
                // surface is built.
                if (xParameter == zParameter)
                    return;

                double startX, endX, startZ, endZ;
                if (!this.GetXRange(out startX, out endX))
                    return;

                if (!this.GetZRange(out startZ, out endZ))
                    return;

                // The step is range / GridSize. Equal minimum and maximum give a step of 0, so
                // every sample along that axis uses the same value.
                double stepX = (endX - startX) / GridSize;
                double stepZ = (endZ - startZ) / GridSize;

                object syncLock = new object();
                List<SurfacePoint> points = new List<SurfacePoint>();
                // The array length matches both Parallel.For ranges, so each worker index selects
                // its own calculator.
                OptionCalc[] calculators = new OptionCalc[Resources.ctlStrategyEvaluator.GetWorkerCount(237, 237)];

                // Each worker gets its own copy of the calculator, because every grid point
                // changes the calculator's inputs. A copy that throws is logged and leaves its
                // slot null. The cleanup loop skips null slots.
                Parallel.For(0, Resources.ctlStrategyEvaluator.GetWorkerCount(552, 552), i =>
                {
                    try
                    {
                        calculators[i] = FrmExportSettings.CreateOptionCalcCopy(calculator, 156, 255);
                    }
                    catch (Exception ex)
                    {
                        LongShortPremiumIntelligence.PremiumIntelligenceData.GetLogger(900, 899).Error(ex);
                    }
                });

                // Integer division gives each worker the same number of X rows, and the last
                // worker also takes the remainder. With 4 workers, 75 / 4 = 18, so workers 0–2
                // take rows 0–17, 18–35 and 36–53, and worker 3 takes 54–74. With more than 75
                // workers this is 0, and the last worker does every row. A worker count of 0
                // throws DivideByZeroException, which the outer catch logs.
                int rowsPerWorker = GridSize / Resources.ctlStrategyEvaluator.GetWorkerCount(126, 126);

                Parallel.For(0, Resources.ctlStrategyEvaluator.GetWorkerCount(190, 190), worker =>
                {
                    int first = worker * rowsPerWorker;
                    int last = first + rowsPerWorker;
                    if (worker == Resources.ctlStrategyEvaluator.GetWorkerCount(391, 391) - 1)
                        last = GridSize;

                    OptionCalc calc = calculators[worker];

                    for (int xIndex = first; xIndex < last; xIndex++)
                    {
                        // Calculation is switched off before each input change and back on just
                        // before the measure is read. The X input set here stays in place for the
                        // whole inner Z loop.
                        LongShortPremiumIntelligence.PIEntry.SetCalcEnabled(calc, false, 151, 'ì');
                        double x = startX + xIndex * stepX;

                        switch (xParameter)
                        {
                            case InputParameterType.UnderlyingPrice:
                                SkewCalculator.SetOptionInputs(calc, x, 468, 'Ǽ');
                                break;
                            // Date ranges are held as OLE Automation date doubles and converted to
                            // DateTime here.
                            case InputParameterType.AnalisysDate:
                                LongShortPremiumIntelligence.CtlPremiumIntelligence.SetAnalysisDate(calc, PropertyAccessors.ConvertFromOADate(x, 'u', 9), 104, '\u0018');
                                break;
                            case InputParameterType.Volatility:
                                SkewCalculator.SetOptionInputs(calc, x, 503, 'Ǟ');
                                break;
                            case InputParameterType.RiskFreeRate:
                                ProbabilityMapCalculator.SetOptionParameters(calc, x, 593, 'Ȗ');
                                break;
                        }

                        for (int zIndex = 0; zIndex < GridSize; zIndex++)
                        {
                            LongShortPremiumIntelligence.PIEntry.SetCalcEnabled(calc, false, 706, 'ʹ');
                            double z = startZ + zIndex * stepZ;

                            switch (zParameter)
                            {
                                case InputParameterType.UnderlyingPrice:
                                    SkewCalculator.SetOptionInputs(calc, z, 90, 'r');
                                    break;
                                case InputParameterType.AnalisysDate:
                                    LongShortPremiumIntelligence.CtlPremiumIntelligence.SetAnalysisDate(calc, PropertyAccessors.ConvertFromOADate(z, 'ȏ', 627), 716, 'ʼ');
                                    break;
                                case InputParameterType.Volatility:
                                    SkewCalculator.SetOptionInputs(calc, z, 572, 'ȕ');
                                    break;
                                case InputParameterType.RiskFreeRate:
                                    ProbabilityMapCalculator.SetOptionParameters(calc, z, 968, 'Ώ');
                                    break;
                            }

                            LongShortPremiumIntelligence.PIEntry.SetCalcEnabled(calc, true, 179, 'È');

                            double result;
                            // An unlisted measure gives 0 at every point.
                            switch (measure)
                            {
                                case AnalysisMeasureType.AtNow:
                                    result = PremiumEntryList.GetOptionValue(calc, 'ș', 626);
                                    break;
                                case AnalysisMeasureType.Delta:
                                    result = SkewCalculator.GetOptionGreek(calc, 852, 812);
                                    break;
                                case AnalysisMeasureType.Gamma:
                                    result = PropertyAccessors.GetGamma(calc, 278, 315);
                                    break;
                                case AnalysisMeasureType.Theta:
                                    result = LongShortPremiumIntelligence.SymbolDefinitionList.GetOptionValue(calc, 'ĥ', 363);
                                    break;
                                case AnalysisMeasureType.Vega:
                                    result = LongShortPremiumIntelligence.SymbolDefinitionList.GetOptionValue(calc, 'ç', 168);
                                    break;
                                case AnalysisMeasureType.Rho:
                                    result = SkewCalculator.GetOptionGreek(calc, 184, 193);
                                    break;
                                case AnalysisMeasureType.Vanna:
                                    result = ctlVolatilityCalculator.GetOptionValue(calc, 255, 227);
                                    break;
                                case AnalysisMeasureType.Charm:
                                    result = ctlVolatilityCalculator.GetOptionValue(calc, 84, 73);
                                    break;
                                case AnalysisMeasureType.Speed:
                                    result = PremiumEntryList.GetOptionValue(calc, 'ˡ', 653);
                                    break;
                                case AnalysisMeasureType.Zomma:
                                    result = calc.Zomma;
                                    break;
                                case AnalysisMeasureType.Color:
                                    result = calc.Color;
                                    break;
                                case AnalysisMeasureType.Veta:
                                    result = calc.Veta;
                                    break;
                                case AnalysisMeasureType.Vomma:
                                    result = calc.Vomma;
                                    break;
                                case AnalysisMeasureType.Ultima:
                                    result = calc.Ultima;
                                    break;
                                case AnalysisMeasureType.TimeValue:
                                    result = calc.TimeValue;
                                    break;
                                default:
                                    result = 0d;
                                    break;
                            }

                            // Spot always holds the X sample and Time the Z sample, whatever
                            // parameters the axes use.
                            SurfacePoint point = new SurfacePoint { Spot = x, Time = z, Result = result };

                            // All workers add to the same list, so each add takes the lock. The
                            // order of points in the list therefore varies between runs, and
                            // FillSurface sorts them.
                            lock (syncLock)
                            {
                                points.Add(point);
                            }
                        }
                    }
                });

                // Runs after both parallel loops have finished, so no worker is still using a copy
                // when it is disposed.
                for (int i = 0; i < calculators.Length; i++)
                {
                    if (calculators[i] != null)
                        FrmExportSettings.DisposeOptionCalc(calculators[i], 'Ƙ', 394);

                    calculators[i] = null;
                }

                // Skips the UI handoff once the control is disposed, because BeginInvoke needs a
                // live window handle.
                if (this.IsDisposed)
                    return;

                // The slot is written on the UI thread and the ready message posted there, so
                // WndProc finds the data when the message arrives.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.m_ThreadSafeSurfaceData.Value = new Tuple<List<SurfacePoint>, NTriangulatedSurfaceSeries>(points, surface);
                    CtlAnalysisChartSettingsAxis.SendOrPostMessage(this.m_Controls.Handle, WM_SURFACE_READY, IntPtr.Zero, IntPtr.Zero, 358, 'ě');
                }));
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                // Runs on every path after the flag was acquired, including the early returns
                // inside the try block. It releases the flag before checking for a pending
                // request, so the DrawChart below can acquire it.
                this.m_Controls.ThreadSafeFlag.Value = false;

                if (this.m_RedrawPending)
                    this.DrawChart();
            }
        }

        /// <summary>
        /// Runs on the UI thread from WndProc. Null series, null points or an empty list make it
        /// return, and the finally block still turns auto refresh back on.
        /// </summary>
        private void FillSurface(List<SurfacePoint> points, NTriangulatedSurfaceSeries surface)
        {
            try
            {
                if (points == null || points.Count < 1 || surface == null)
                    return;

                // Auto refresh is off while thousands of values are added, and the finally block
                // turns it back on.
                FrmExportSettings.SetChartAutoRefresh(this.Chart, false, 'Ĺ', 'ŵ');
                this.StyleXAxis();
                this.StyleZAxis();
                this.StyleYAxis();

                double max = double.NegativeInfinity;
                double min = double.PositiveInfinity;
                int count = 0;

                // Sorting by Time (Z) and then Spot (X) gives the same row order whichever worker
                // produced each point. Each point adds three values: X, Z and the result.
                foreach (SurfacePoint point in points.OrderBy(pt => pt.Time).ThenBy(pt => pt.Spot))
                {
                    ctlMarketStrategy.AddValue(Resources.ctlMarketStrategy.GetSurfaceDataSeries(surface, 61, ';'), point.Spot, 'Ǩ', 511);
                    ctlMarketStrategy.AddValue(ProbabilityMapCalculator.GetZValues(surface, 104, 23), point.Time, '^', 73);
                    ctlMarketStrategy.AddValue(Resources.ctlMarketStrategy.GetSurfaceDataSeries(surface, 97, 'd'), point.Result, 'w', 96);

                    // The running maximum and minimum start at negative and positive infinity, so
                    // the first result replaces both.
                    max = ctlOptionEvaluator.SelectExtreme(point.Result, max, 'Ű', 'Ś');
                    min = ctlOptionEvaluator.SelectExtreme(point.Result, min, 'Đ', 'Ĺ');

                    count++;
                    // Refreshes the control every 100 points. A full grid of 5625 points gives 56
                    // refreshes.
                    if (count % 100 == 0)
                    {
                        LongShortPremiumIntelligence.SerializationSupport.RefreshControl(this, 719, 764);
                        PremiumEntryList.UpdateControl(this, 'Ƭ', 463);
                    }
                }

                PayoffChartPanel.ConfigurePalette(surface, false, 265, 299);
                PayoffChartPanel.ClearPalette(Resources.ctlMontecarlo.GetSurfacePalette(surface, 'Ĉ', 'Ų'), 914, 1005);

                // A spread below double.Epsilon (a flat surface) is widened by 5 percent on each
                // side. For example, results that are all 2.0 give max 2.1, min 1.9 and band
                // 0.0333.
                if (PayoffChartPanel.ApplyMathFunction(max - min, 618, 513) < double.Epsilon)
                {
                    max *= 1.05;
                    min *= 0.95;
                }

                // Six equal bands give seven palette stops: min, min + band through min + 5 ×
                // band, and max. For min 0 and max 12 the stops are 0, 2, 4, 6, 8, 10 and 12.
                double band = (max - min) / 6d;
                double level = min;

                // Every stop uses alpha 192, so the surface is partly transparent.
                ctlMarketStrategy.AddColor(Resources.ctlMontecarlo.GetSurfacePalette(surface, 'ǿ', 'ƅ'), level, Color.FromArgb(192, ctlVolatilityCalculator.BuildColor(93, 43)), 581, 568);

                level += band;
                ctlMarketStrategy.AddColor(Resources.ctlMontecarlo.GetSurfacePalette(surface, '̀', '̺'), level, Color.FromArgb(192, DpdChartControl.PickColor(647, 642)), 143, 242);

                level += band;
                surface.Palette.Add(level, Color.FromArgb(192, Color.Yellow));

                level += band;
                surface.Palette.Add(level, Color.FromArgb(192, Color.Green));

                level += band;
                surface.Palette.Add(level, Color.FromArgb(192, Color.Blue));

                level += band;
                surface.Palette.Add(level, Color.FromArgb(192, Color.Indigo));

                surface.Palette.Add(max, Color.FromArgb(192, Color.Purple));
                surface.SmoothPalette = true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                // Turns auto refresh back on even after an early return or an exception.
                this.Chart.AutoRefresh = true;
            }
        }

        /// <summary>
        /// Returns without changes when the X input is missing. The fore and grid colors are chosen
        /// by the luminance of the Metro canvas color, with one pair for luminance above 127 and
        /// another otherwise. The scale type follows the X parameter: date-time for the analysis
        /// date and linear for the other three. A parameter outside these four leaves the axis as
        /// it is.
        /// </summary>
        private void StyleXAxis()
        {
            if (this.m_Controls.InputA == null)
                return;

            NChart chart = SymbolGridControl.GetChartAt(ctlVolatilityCalculator.GetChartCollection(this.Chart, 781, 891), 0, 828, 867) as NChart;
            if (chart == null)
                return;

            NAxis axis = ctlVolatilityCalculator.GetChartAxis(chart, StandardAxis.PrimaryX, 765, 765) as NAxis;
            if (axis == null)
                return;

            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = PayoffChartPanel.GetMetroColorParameters(']', 41);
            int luminance = PremiumEntryList.GetColorLuminance(ctlOptionEvaluator.GetCanvasColor(ref colorParameters, '̋', 820), 985, 'Ϲ');
            Color foreColor = luminance > 127 ? ctlVolatilityCalculator.BuildColor(257, 371) : CtlAnalysisChartSettingsAxis.PickColor('â', 167);
            Color gridColor = luminance > 127 ? ctlVolatilityCalculator.BuildColor(936, 989) : LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.ResolveStatusColor(266, 326);

            // Each case replaces the scale configurator before styling it, so the styles from
            // StyleScale apply to the new scale, and the scale is never inverted.
            switch (Resources.ctlStrategyEvaluator.GetInputParameterType(this.m_Controls.InputA, 856, 'ͽ'))
            {
                case InputParameterType.UnderlyingPrice:
                    PremiumEntryList.SetScaleConfigurator(axis, new NLinearScaleConfigurator(), 'ʮ', 649);
                    StyleScale(PayoffChartPanel.GetScaleConfigurator(axis, 958, 948), foreColor, gridColor);
                    CtlAnalysisChartSettingsAxis.SetTitleText(
                        PremiumEntryList.GetScaleTitleStyle(PayoffChartPanel.GetScaleConfigurator(axis, 405, 415), 488, 471),
                        frmVolatilityCalculator.LookupString(typeof(PayoffChartPanel.FilterRange), 2, 518044600),
                        589, 'Ȧ');
                    DpdCalculator.SetInvert(PayoffChartPanel.GetScaleConfigurator(axis, 845, 839), false, 928, 'Ψ');
                    break;

                case InputParameterType.AnalisysDate:
                    PremiumEntryList.SetScaleConfigurator(axis, new NDateTimeScaleConfigurator(), '˾', 729);
                    StyleScale(PayoffChartPanel.GetScaleConfigurator(axis, 51, 57), foreColor, gridColor);
                    axis.ScaleConfigurator.Title.Text = ctlMontecarlo.GetCachedString(6, 6, 300328341);
                    axis.ScaleConfigurator.Invert = false;
                    break;

                case InputParameterType.Volatility:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    StyleScale(axis.ScaleConfigurator, foreColor, gridColor);
                    axis.ScaleConfigurator.Title.Text = SymbolGridControl.DecodeString(151284145, 2, 1);
                    axis.ScaleConfigurator.Invert = false;
                    break;

                case InputParameterType.RiskFreeRate:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    StyleScale(axis.ScaleConfigurator, foreColor, gridColor);
                    axis.ScaleConfigurator.Title.Text = LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(4, null, 235150730);
                    axis.ScaleConfigurator.Invert = false;
                    break;
            }
        }

        /// <summary>
        /// Does for the depth axis and the Z input what StyleXAxis does for the X axis, with the
        /// same luminance rule and the same parameter-to-scale mapping.
        /// </summary>
        private void StyleZAxis()
        {
            if (this.m_Controls.InputB == null)
                return;

            NChart chart = SymbolGridControl.GetChartAt(ctlVolatilityCalculator.GetChartCollection(this.Chart, 218, 172), 0, 425, 502) as NChart;
            if (chart == null)
                return;

            NAxis axis = ctlVolatilityCalculator.GetChartAxis(chart, StandardAxis.Depth, 635, 635) as NAxis;
            if (axis == null)
                return;

            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = PayoffChartPanel.GetMetroColorParameters('˟', 683);
            int luminance = PremiumEntryList.GetColorLuminance(ctlOptionEvaluator.GetCanvasColor(ref colorParameters, 'ƚ', 421), 6, '&');
            Color foreColor = luminance > 127 ? ctlVolatilityCalculator.BuildColor(266, 376) : CtlAnalysisChartSettingsAxis.PickColor('É', 140);
            Color gridColor = luminance > 127 ? ctlVolatilityCalculator.BuildColor(834, 823) : LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.ResolveStatusColor(252, 176);

            switch (Resources.ctlStrategyEvaluator.GetInputParameterType(this.m_Controls.InputB, 470, 'ǳ'))
            {
                case InputParameterType.UnderlyingPrice:
                    PremiumEntryList.SetScaleConfigurator(axis, new NLinearScaleConfigurator(), 'L', 107);
                    StyleScale(PayoffChartPanel.GetScaleConfigurator(axis, 428, 422), foreColor, gridColor);
                    CtlAnalysisChartSettingsAxis.SetTitleText(
                        PremiumEntryList.GetScaleTitleStyle(PayoffChartPanel.GetScaleConfigurator(axis, 29, 23), 603, 612),
                        frmVolatilityCalculator.LookupString(typeof(DpdCalculator), 0, 518044602),
                        62, 'U');
                    DpdCalculator.SetInvert(PayoffChartPanel.GetScaleConfigurator(axis, 870, 876), false, 295, 'į');
                    break;

                case InputParameterType.AnalisysDate:
                    PremiumEntryList.SetScaleConfigurator(axis, new NDateTimeScaleConfigurator(), '÷', 208);
                    StyleScale(PayoffChartPanel.GetScaleConfigurator(axis, 193, 203), foreColor, gridColor);
                    axis.ScaleConfigurator.Title.Text = ctlMontecarlo.GetCachedString(2, 25, 300328337);
                    axis.ScaleConfigurator.Invert = false;
                    break;

                case InputParameterType.Volatility:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    StyleScale(axis.ScaleConfigurator, foreColor, gridColor);
                    axis.ScaleConfigurator.Title.Text = SymbolGridControl.DecodeString(151284149, 6, 1);
                    axis.ScaleConfigurator.Invert = false;
                    break;

                case InputParameterType.RiskFreeRate:
                    axis.ScaleConfigurator = new NLinearScaleConfigurator();
                    StyleScale(axis.ScaleConfigurator, foreColor, gridColor);
                    axis.ScaleConfigurator.Title.Text = LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(2, null, 235150732);
                    axis.ScaleConfigurator.Invert = false;
                    break;
            }
        }

        /// <summary>
        /// Sets only the Y axis title. AtNow uses a fixed cached string, and every other measure
        /// takes its label from GetMeasureLabel.
        /// </summary>
        private void StyleYAxis()
        {
            NChart chart = SymbolGridControl.GetChartAt(ctlVolatilityCalculator.GetChartCollection(this.Chart, 320, 310), 0, 677, 762) as NChart;
            if (chart == null)
                return;

            NAxis axis = ctlVolatilityCalculator.GetChartAxis(chart, StandardAxis.PrimaryY, 741, 741) as NAxis;
            if (axis == null)
                return;

            string title;
            if (this._OutputMeasure == AnalysisMeasureType.AtNow)
                title = ctlMontecarlo.GetCachedString(6, 29, 300329560);
            else
                title = ctlMontecarlo.GetMeasureLabel(this._OutputMeasure, 813, 797);

            axis.ScaleConfigurator.Title.Text = title;
        }

        /// <summary>
        /// Returns false when the X input is missing or either bound is NaN or infinite, which
        /// makes ComputeSurface skip the computation. A negative minimum is raised to 0 and written
        /// back to the input. A reversed range is swapped and written back. For example, -5..3
        /// becomes 0..3, and 8..2 becomes 2..8.
        /// </summary>
        private bool GetXRange(out double min, out double max)
        {
            min = max = 0d;

            if (this.m_Controls.InputA == null)
                return false;

            min = LongShortPremiumIntelligence.SymbolDefinitionList.GetMinimum(this.m_Controls.InputA, 517, 'ɔ');
            max = LongShortPremiumIntelligence.SerializationSupport.GetMaximumValue(this.m_Controls.InputA, 392, 'Ɣ');

            if (DpdChartControl.IsNaNValue(min, 221, 141) || DpdChartControl.IsNaNValue(max, 610, 562))
                return false;

            if (SerializationSupport.IsInfiniteValue(min, 320, 'đ') || SerializationSupport.IsInfiniteValue(max, 261, 'Ŕ'))
                return false;

            if (min < 0d)
            {
                min = 0d;
                CtlAnalysisChartSettingsAxis.SetMinimum(this.m_Controls.InputA, 0d, 753, 'ʺ');
            }

            if (max < min)
            {
                double lower = max;
                max = min;
                min = lower;
                this.m_Controls.InputA.Minimum = min;
                this.m_Controls.InputA.Maximum = max;
            }

            return true;
        }

        /// <summary>
        /// Applies the same checks and write-backs as GetXRange to the Z input. For example, a
        /// range of 10..4 is returned as 4..10 and stored back into InputB.
        /// </summary>
        private bool GetZRange(out double min, out double max)
        {
            min = max = 0d;

            if (this.m_Controls.InputB == null)
                return false;

            min = LongShortPremiumIntelligence.SymbolDefinitionList.GetMinimum(this.m_Controls.InputB, 921, 'ψ');
            max = LongShortPremiumIntelligence.SerializationSupport.GetMaximumValue(this.m_Controls.InputB, 920, '΄');

            if (DpdChartControl.IsNaNValue(min, 928, 1008) || DpdChartControl.IsNaNValue(max, 71, 23))
                return false;

            if (SerializationSupport.IsInfiniteValue(min, 309, 'Ť') || SerializationSupport.IsInfiniteValue(max, 144, 'Á'))
                return false;

            if (min < 0d)
            {
                min = 0d;
                CtlAnalysisChartSettingsAxis.SetMinimum(this.m_Controls.InputB, 0d, 29, 'V');
            }

            if (max < min)
            {
                double lower = max;
                max = min;
                min = lower;
                this.m_Controls.InputB.Minimum = min;
                this.m_Controls.InputB.Maximum = max;
            }

            return true;
        }

        /// <summary>
        /// Each wheel notch changes the zoom by 10 percent of its current value. The formula is
        /// current + delta / 120 × current / 100 × 10, so at zoom 200 one notch up (delta 120)
        /// gives 220. The result is kept between 1 and 10000. Any exception resets the zoom to 100.
        /// </summary>
        protected void Chart_MouseWheel(object sender, MouseEventArgs e)
        {
            if (Properties.Resources.GetPanelCount(ctlVolatilityCalculator.GetChartCollection(this.Chart, 696, 718), 781, 811) < 1)
                return;

            NChart chart = SymbolGridControl.GetChartAt(ctlVolatilityCalculator.GetChartCollection(this.Chart, 876, 794), 0, 815, 880) as NChart;
            if (chart == null)
                return;

            try
            {
                // IsActive stays true for the whole wheel update, and the finally block clears it
                // again.
                this.m_Controls.IsActive = true;

                float zoom = ctlMarketStrategy.GetZoom(AnalysisGridPanel.ReadProjection(chart, '<', 'w'), 'ǒ', 'ǉ')
                    + PayoffChartPanel.GetWheelDelta(e, 513, 518) / 120
                    * (ctlMarketStrategy.GetZoom(AnalysisGridPanel.ReadProjection(chart, '̀', '̋'), 'Ĉ', 'ē') / 100f) * 10f;

                if (zoom < 1f)
                    zoom = 1f;

                if (zoom > 10000f)
                    zoom = 10000f;

                // The projection is written only when the zoom actually changes, which avoids a
                // needless redraw at the clamp limits.
                if (Math.Abs(zoom - chart.Projection.Zoom) > float.Epsilon)
                    chart.Projection.Zoom = zoom;
            }
            catch
            {
                chart.Projection.Zoom = 100f;
            }
            finally
            {
                this.m_Controls.IsActive = false;
            }
        }

        /// <summary>
        /// The timer is stopped while a tick runs and restarted in the finally block, so a slow hit
        /// test never overlaps the next tick. The tick finds the surface triangle under the
        /// recorded cursor and writes the measure, X and Z values there into the status label.
        /// </summary>
        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            frmVolatilityCalculator.SetTimerEnabled(this.m_Controls.RefreshTimer, false, 'Ν', 'Ϩ');

            try
            {
                NChart chart = SymbolGridControl.GetChartAt(ctlVolatilityCalculator.GetChartCollection(this.Chart, 827, 845), 0, 385, 478) as NChart;
                if (chart == null)
                    return;

                NAxis xAxis = ctlVolatilityCalculator.GetChartAxis(chart, StandardAxis.PrimaryX, 698, 698) as NAxis;
                if (xAxis == null)
                    return;

                NAxis zAxis = ctlVolatilityCalculator.GetChartAxis(chart, StandardAxis.Depth, 543, 543) as NAxis;
                if (zAxis == null)
                    return;

                NAxis yAxis = ctlVolatilityCalculator.GetChartAxis(chart, StandardAxis.PrimaryY, 680, 680) as NAxis;
                if (yAxis == null)
                    return;

                // A negative coordinate is the no-position marker (-1, -1), so there is nothing to
                // hit-test.
                if (Resources.ctlStrategyEvaluator.GetPointX(ref this.m_ChartCursor, 548, 562) < 0)
                    return;

                if (DpdChartControl.ReadPointY(ref this.m_ChartCursor, 645, '˸') < 0)
                    return;

                Point cursor = this.m_ChartCursor;
                // The cursor is consumed, so the same position is not hit-tested again on the next
                // tick.
                this.m_ChartCursor = new Point(-1, -1);

                NHitTestResult hitTest = ctlOptionEvaluatorChart2D.HitTestChart(
                    this.Chart,
                    Resources.ctlStrategyEvaluator.GetPointX(ref cursor, 546, 564),
                    DpdChartControl.ReadPointY(ref cursor, 697, '˄'),
                    '͞', 837) as NHitTestResult;

                if (hitTest == null)
                    return;

                NSurfaceTriangle triangle = Properties.Resources.GetHitTestNode(hitTest, 'à', 'Ú') as NSurfaceTriangle;
                // The status text is cleared when the cursor is not over a surface triangle.
                if (triangle == null)
                {
                    Properties.Resources.SetControlText(this.m_Controls.StatusLabel, string.Empty, 'p', 16);
                    return;
                }

                NTriangulatedSurfaceSeries surface = frmVolatilityCalculator.GetSeriesAt(frmVolatilityCalculator.GetSeriesCollection(chart, 'Ι', 989), 0, 602, 606) as NTriangulatedSurfaceSeries;
                if (surface == null)
                {
                    Properties.Resources.SetControlText(this.m_Controls.StatusLabel, string.Empty, '\u0007', 103);
                    return;
                }

                double value1 = (double)LongShortPremiumIntelligence.SymbolDefinitionList.GetSeriesValue(Resources.ctlMarketStrategy.GetSurfaceDataSeries(surface, 936, 'έ'), ProbabilityMapCalculator.GetDataPointIndex(triangle, 70, '1'), 572, 'ɹ');
                double value2 = (double)LongShortPremiumIntelligence.SymbolDefinitionList.GetSeriesValue(Resources.ctlMarketStrategy.GetSurfaceDataSeries(surface, 200, 'Í'), Resources.ctlMarketStrategy.GetTriangleIndex(triangle, 420, 'Ƶ'), 0, 'E');
                double value3 = (double)LongShortPremiumIntelligence.SymbolDefinitionList.GetSeriesValue(Resources.ctlMarketStrategy.GetSurfaceDataSeries(surface, 256, 'ą'), LongShortPremiumIntelligence.CtlPremiumIntelligence.GetDataPointIndex(triangle, 916, 'Ξ'), 847, '̊');
                // The measure shown is the plain mean of the triangle's three vertex values.
                double value = (value1 + value2 + value3) / 3d;

                List<double> zValues = new List<double>(3);
                zValues.Add((double)LongShortPremiumIntelligence.SymbolDefinitionList.GetSeriesValue(ProbabilityMapCalculator.GetZValues(surface, 623, 528), ProbabilityMapCalculator.GetDataPointIndex(triangle, 490, 'Ɲ'), 351, 'Ě'));
                zValues.Add((double)LongShortPremiumIntelligence.SymbolDefinitionList.GetSeriesValue(ProbabilityMapCalculator.GetZValues(surface, 529, 622), Resources.ctlMarketStrategy.GetTriangleIndex(triangle, 575, 'Ȯ'), 274, 'ŗ'));
                zValues.Add((double)LongShortPremiumIntelligence.SymbolDefinitionList.GetSeriesValue(ProbabilityMapCalculator.GetZValues(surface, 278, 361), LongShortPremiumIntelligence.CtlPremiumIntelligence.GetDataPointIndex(triangle, 761, '˳'), 140, 'É'));

                List<double> xValues = new List<double>(3);
                xValues.Add((double)LongShortPremiumIntelligence.SymbolDefinitionList.GetSeriesValue(Resources.ctlMarketStrategy.GetSurfaceDataSeries(surface, 240, 'ö'), ProbabilityMapCalculator.GetDataPointIndex(triangle, 758, 'ʁ'), 911, 'ϊ'));
                xValues.Add((double)LongShortPremiumIntelligence.SymbolDefinitionList.GetSeriesValue(Resources.ctlMarketStrategy.GetSurfaceDataSeries(surface, 666, 'ʜ'), Resources.ctlMarketStrategy.GetTriangleIndex(triangle, 192, 'Ñ'), 240, 'µ'));
                xValues.Add((double)LongShortPremiumIntelligence.SymbolDefinitionList.GetSeriesValue(Resources.ctlMarketStrategy.GetSurfaceDataSeries(surface, 337, 'ŗ'), LongShortPremiumIntelligence.CtlPremiumIntelligence.GetDataPointIndex(triangle, 248, 'ò'), 482, 'Ƨ'));

                // Distinct comes before Average, so shared vertex coordinates count once. Z values
                // 5, 5, 6 give 5.5 rather than 5.33.
                double zValue = zValues.Distinct().Average();
                double xValue = xValues.Distinct().Average();

                string xTitle = PremiumEntryList.GetScaleTitleStyle(PayoffChartPanel.GetScaleConfigurator(xAxis, 682, 672), 349, 354).Text;
                string zTitle = zAxis.ScaleConfigurator.Title.Text;
                string yTitle = yAxis.ScaleConfigurator.Title.Text;

                string xText;
                // A date parameter is stored as an OLE Automation date and is turned back into a
                // DateTime for display. Other parameters use invariant-culture number formatting.
                if (this.m_Controls.InputA.InputParameter == InputParameterType.AnalisysDate)
                    xText = DateTime.FromOADate(xValue).ToString(frmVolatilityCalculator.LookupString(typeof(ctlMarketStrategy.DelegateCache), 7, 518045367));
                else
                    xText = xValue.ToString(ctlMontecarlo.GetCachedString(7, 31, 300329500), CultureInfo.InvariantCulture);

                string zText;
                if (this.m_Controls.InputB.InputParameter == InputParameterType.AnalisysDate)
                    zText = DateTime.FromOADate(zValue).ToString(frmVolatilityCalculator.LookupString(typeof(LongShortPremiumIntelligence.CtlPremiumIntelligence.CalculationState), 0, 518045360));
                else
                    zText = zValue.ToString(ctlMontecarlo.GetCachedString(2, 3, 300329497), CultureInfo.InvariantCulture);

                // Fills a six-slot format: Y title and value, X title and text, then Z title and
                // text.
                this.m_Controls.StatusLabel.Text = string.Format(
                    SymbolGridControl.DecodeString(151284345, 3, 7),
                    yTitle,
                    value.ToString(frmVolatilityCalculator.LookupString(typeof(AnalysisExportControl.ExportFormatResources), 7, 518045529), CultureInfo.InvariantCulture),
                    xTitle,
                    xText,
                    zTitle,
                    zText);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
            finally
            {
                // Restarts the timer on every path, including the early returns and exceptions
                // above.
                this.m_Controls.RefreshTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Builds the control tree: a status label inside a 24-pixel panel docked at the top, and
        /// the chart filling the rest, both inside panelEx. The refresh timer is created inside the
        /// Components container, enabled, and tied to RefreshTimer_Tick. The chart starts with auto
        /// refresh off, and its state is loaded from the resource manager.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_Controls.Components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlOptionEvaluatorChart3D));
            this.m_Controls.ContentPanel = new System.Windows.Forms.Panel();
            this.m_Controls.StatusLabel = new System.Windows.Forms.Label();
            this.m_Controls.RefreshTimer = new System.Windows.Forms.Timer(this.m_Controls.Components);
            this.panelEx = new PanelEx();
            this.Chart = new NChartControl();
            LongShortPremiumIntelligence.SerializationSupport.RefreshControl(this.m_Controls.ContentPanel, 874, 856);
            LongShortPremiumIntelligence.SerializationSupport.RefreshControl(this.panelEx, 944, 898);
            FrmExportSettings.SuspendControlLayout(this, 192, '¾');
            //
            // ContentPanel
            //
            AnalysisGridPanel.ApplyControlColor(this.m_Controls.ContentPanel, frmAnalysisChartSettings.MakeColor(31, 50, 56, 131, 'Ó'), 230, 250);
            ctlOptionEvaluator.GetControls(this.m_Controls.ContentPanel, 6, 86).Add(this.m_Controls.StatusLabel);
            LongShortPremiumIntelligence.PIEntry.SetControlDock(this.m_Controls.ContentPanel, DockStyle.Top, 433, 398);
            this.m_Controls.ContentPanel.Location = new Point(0, 0);
            PayoffChartPanel.SetControlName(this.m_Controls.ContentPanel, LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(20, 5, 2000926489), 416, 480);
            ctlMarketStrategy.SetControlSize(this.m_Controls.ContentPanel, new Size(949, 24), '\u0383', 923);
            LongShortPremiumIntelligence.PIEntry.SetControlTabIndex(this.m_Controls.ContentPanel, 3, 680, 'ˑ');
            //
            // StatusLabel
            //
            AnalysisGridPanel.ApplyControlColor(this.m_Controls.StatusLabel, ctlVolatilityCalculator.BuildColor(784, 867), 215, 203);
            LongShortPremiumIntelligence.PIEntry.SetControlDock(this.m_Controls.StatusLabel, DockStyle.Fill, 269, 306);
            this.m_Controls.StatusLabel.Location = new Point(0, 0);
            PayoffChartPanel.SetControlName(this.m_Controls.StatusLabel, frmVolatilityCalculator.LookupString(typeof(SkewCalculator.OptionMarketPriceClosure), 0, 518043707), 267, 331);
            ctlMarketStrategy.SetControlSize(this.m_Controls.StatusLabel, new Size(949, 24), 'ͷ', 879);
            LongShortPremiumIntelligence.PIEntry.SetControlTabIndex(this.m_Controls.StatusLabel, 0, 189, 'Ä');
            frmVolatilityCalculator.SetLabelAlignment(this.m_Controls.StatusLabel, ContentAlignment.MiddleCenter, 'ȝ', 550);
            //
            // RefreshTimer
            //
            frmVolatilityCalculator.SetTimerEnabled(this.m_Controls.RefreshTimer, true, 'ɠ', 'ȕ');
            SerializationSupport.AddTimerTickHandler(this.m_Controls.RefreshTimer, new EventHandler(this.RefreshTimer_Tick), 627, 'Ȳ');
            //
            // panelEx
            //
            LongShortPremiumIntelligence.SymbolDefinitionList.SetCanvasColor(this.panelEx, Color.Empty, 11, '\u001B');
            SkewCalculator.SetColorScheme(this.panelEx, eDotNetBarStyle.StyleManagerControlled, 978, 967);
            ctlOptionEvaluator.GetControls(this.panelEx, 629, 549).Add(this.Chart);
            ctlOptionEvaluator.GetControls(this.panelEx, 77, 29).Add(this.m_Controls.ContentPanel);
            ctlOptionEvaluator.ApplyPanelColor(this.panelEx, Color.Empty, 834, '͊');
            LongShortPremiumIntelligence.PIEntry.SetControlDock(this.panelEx, DockStyle.Fill, 351, 352);
            this.panelEx.Location = new Point(0, 0);
            PayoffChartPanel.SetControlName(this.panelEx, LongShortPremiumIntelligence.PremiumIntelligenceData.LookupString(21, 7, 2000926506), 267, 331);
            ctlMarketStrategy.SetControlSize(this.panelEx, new Size(949, 515), 'µ', 173);
            DpdCalculator.ApplyAlignment(Resources.ctlStrategyEvaluator.GetPanelStyle(this.panelEx, 314, 'Š'), StringAlignment.Center, 300, 339);
            Properties.Resources.ApplyColorScheme(Resources.ctlMontecarlo.GetBackColor1(Resources.ctlStrategyEvaluator.GetPanelStyle(this.panelEx, 188, 'æ'), 445, 'Ƣ'), eColorSchemePart.PanelBackground, 823, '̯');
            Properties.Resources.ApplyColorScheme(Resources.ctlMontecarlo.GetBackColor2(Resources.ctlStrategyEvaluator.GetPanelStyle(this.panelEx, 289, 'Ż'), '1', 71), eColorSchemePart.PanelBackground2, 101, '}');
            DpdChartControl.SetItemBorder(Resources.ctlStrategyEvaluator.GetPanelStyle(this.panelEx, 18, 'H'), eBorderType.SingleLine, 470, 'Ǜ');
            Properties.Resources.ApplyColorScheme(ctlVolatilityCalculator.GetItemBorderColor(Resources.ctlStrategyEvaluator.GetPanelStyle(this.panelEx, 238, '´'), 874, 794), eColorSchemePart.PanelBorder, 379, 'ţ');
            Resources.ctlStrategyEvaluator.GetPanelStyle(this.panelEx, 804, ';').ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            this.panelEx.TabIndex = 5;
            //
            // Chart
            //
            this.Chart.AutoRefresh = false;
            this.Chart.BackColor = SystemColors.Control;
            this.Chart.BackgroundImageLayout = ImageLayout.Stretch;
            this.Chart.Dock = DockStyle.Fill;
            this.Chart.InputKeys = new Keys[0];
            this.Chart.Location = new Point(0, 24);
            this.Chart.Name = frmVolatilityCalculator.LookupString(typeof(ctlMarketStrategy.DelegateCache), 6, 518043702);
            this.Chart.Size = new Size(949, 491);
            this.Chart.State = (NState)resources.GetObject(frmVolatilityCalculator.LookupString(typeof(DpdChartControl.ObjectCapture), 6, 518044025));
            this.Chart.TabIndex = 1;
            this.Chart.Text = LongShortPremiumIntelligence.SymbolDefinitionList.DecodeString(7, null, 235150804);
            //
            // ctlOptionEvaluatorChart3D
            //
            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.DoubleBuffered = true;
            this.Font = new Font(SymbolGridControl.DecodeString(151282016, 8, 11), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = ctlMontecarlo.GetCachedString(5, 5, 300329477);
            this.Size = new Size(949, 515);
            this.m_Controls.ContentPanel.ResumeLayout(false);
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Each helper from here on acts only when (key XOR check) minus a fixed number is zero.
        /// Here the fixed number is 72, so key 0 with check 72 sets the location. Any other pair
        /// does nothing.
        /// </summary>
        internal static void SetControlLocation<T0>(T0 control, Point location, short key, char check) where T0 : Control
        {
            if (((key ^ check) - 72) == 0)
                control.Location = location;
        }

        /// <summary>
        /// Returns the column styles only when key XOR check equals 33, and null otherwise.
        /// </summary>
        internal static TableLayoutColumnStyleCollection GetColumnStyles<T0>(T0 panel, short key, int check) where T0 : TableLayoutPanel
        {
            if (((key ^ check) - 33) != 0)
                return null;

            return panel.ColumnStyles;
        }

        /// <summary>
        /// Returns the requesting assembly only when key XOR check equals 7, and null otherwise.
        /// </summary>
        internal static System.Reflection.Assembly GetRequestingAssembly<T0>(T0 args, char key, char check) where T0 : ResolveEventArgs
        {
            if (((key ^ check) - 7) != 0)
                return null;

            return args.RequestingAssembly;
        }

        internal static void SetFilterImageVisibility<T0>(T0 row, DevComponents.DotNetBar.SuperGrid.ImageVisibility visibility, int key, char check) where T0 : DevComponents.DotNetBar.SuperGrid.GridGroupByRow
        {
            if (((key ^ check) - 75) == 0)
                row.FilterImageVisibility = visibility;
        }

        internal static object GetElementTag<T0>(T0 element, char key, short check) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            if (((check ^ key) - 10) != 0)
                return null;

            return element.Tag;
        }

        /// <summary>
        /// Returns the default trading class when check XOR key equals 32. Any other pair returns
        /// null without touching the chain.
        /// </summary>
        internal static string GetTradingClass<T0>(T0 chain, char key, int check) where T0 : DataFeed.OptionChain
        {
            if (((check ^ key) - 32) != 0)
                return null;

            return chain.GetDefaultTradingClass();
        }

        internal static void SetExpandButtonType<T0>(T0 grid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType type, char key, short check) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl
        {
            if (((key ^ check) - 6) == 0)
                grid.ExpandButtonType = type;
        }

        internal static void SetFilterCancel<T0>(T0 args, bool cancel, short key, char check) where T0 : DevComponents.DotNetBar.SuperGrid.GridFilterHelpOpeningEventArgs
        {
            if (((check ^ key) - 25) == 0)
                args.Cancel = cancel;
        }

        /// <summary>
        /// Shows the error dialog only when check XOR key equals 27, and returns null otherwise.
        /// The text and caption are cast through object to string, so passing any other reference
        /// type throws InvalidCastException.
        /// </summary>
        internal static Form ShowErrorForm<T0, T1, T2>(T1 text, T0 caption, bool showDetails, T2 owner, char key, char check) where T0 : class where T1 : class where T2 : IWin32Window
        {
            if (((check ^ key) - 27) != 0)
                return null;

            return beeUI.beeDialogs.ShowTaskError((string)(object)text, (string)(object)caption, showDetails, owner);
        }

        /// <summary>
        /// A mismatch (check XOR key other than 105) returns the price unchanged instead of asking
        /// the connection for the minimum tick.
        /// </summary>
        internal static double GetMinimumTick(int symbolId, double price, int key, short check)
        {
            if (((check ^ key) - 105) != 0)
                return price;

            return SymbolManagerConnector.Connection.GetMinTick(symbolId, price);
        }

        internal static void SetDoubleInputValue<T0>(T0 input, double value, int key, short check) where T0 : DevComponents.Editors.DoubleInput
        {
            if (((check ^ key) - 1) == 0)
                input.Value = value;
        }

        /// <summary>
        /// Chooses a property from (key XOR check) minus 29: 0 sets BackSecondaryColor, 1 sets
        /// BorderlineColor, and any other result changes nothing.
        /// </summary>
        internal static void SetChartColors<T0>(T0 chart, Color color, char key, short check) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            switch ((key ^ check) - 29)
            {
                case 0:
                    chart.BackSecondaryColor = color;
                    break;
                case 1:
                    chart.BorderlineColor = color;
                    break;
            }
        }

        /// <summary>
        /// Returns default(Color) on a mismatch (key XOR check other than 27). Otherwise it returns
        /// the color with the given alpha.
        /// </summary>
        internal static Color MakeColor(int alpha, Color color, char key, char check)
        {
            if (((key ^ check) - 27) != 0)
                return default(Color);

            return Color.FromArgb(alpha, color);
        }

        /// <summary>
        /// Chooses a flag from (check XOR key) minus 74: 0 sets IsLabelAutoFit, 1 sets
        /// IsMarginVisible, 2 sets IsStartedFromZero, and any other result changes nothing.
        /// </summary>
        internal static void SetAxisFlags<T0>(T0 axis, bool value, int key, int check) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            switch ((check ^ key) - 74)
            {
                case 0:
                    axis.IsLabelAutoFit = value;
                    break;
                case 1:
                    axis.IsMarginVisible = value;
                    break;
                case 2:
                    axis.IsStartedFromZero = value;
                    break;
            }
        }

        internal static void SetAxisLineWidth<T0>(T0 axis, int width, char key, short check) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            if (((key ^ check) - 78) == 0)
                axis.LineWidth = width;
        }

        internal static void SetElementName<T0, T1>(T0 element, T1 name, char key, char check) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartNamedElement where T1 : class
        {
            if (((check ^ key) - 61) == 0)
                element.Name = (string)(object)name;
        }

        internal static void SetRtfText<T0, T1>(T0 textBox, T1 rtf, short key, char check) where T0 : DevComponents.DotNetBar.Controls.RichTextBoxEx where T1 : class
        {
            if (((check ^ key) - 37) == 0)
                textBox.Rtf = (string)(object)rtf;
        }

        internal static void SetTabStyle<T0>(T0 tabControl, eSuperTabStyle style, int key, short check) where T0 : SuperTabControl
        {
            if (((check ^ key) - 122) == 0)
                tabControl.TabStyle = style;
        }

        internal static void SetAxisMaximum<T0>(T0 axis, double maximum, int key, char check) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
        {
            if (((key ^ check) - 98) == 0)
                axis.Maximum = maximum;
        }

        /// <summary>
        /// Opens the dialog only when key XOR check equals 67. Otherwise it returns
        /// DialogResult.None without showing anything.
        /// </summary>
        internal static DialogResult ShowCommonDialog<T0>(T0 dialog, int key, int check) where T0 : CommonDialog
        {
            if (((key ^ check) - 67) != 0)
                return DialogResult.None;

            return dialog.ShowDialog();
        }

        /// <summary>
        /// On a mismatch (key XOR check other than 104) it returns the check argument itself rather
        /// than the rectangle's X.
        /// </summary>
        internal static int GetRectangleX(ref Rectangle rectangle, char key, int check)
        {
            if (((key ^ check) - 104) != 0)
                return check;

            return rectangle.X;
        }

        #endregion

        /// <summary>
        /// One grid sample. Spot holds the X input value and Time the Z input value, whatever
        /// parameters those axes use, and Result holds the chosen measure.
        /// </summary>
        private sealed class SurfacePoint
        {
            public double Spot;
            public double Result;
            public double Time;
        }

        /// <summary>
        /// Wraps a single IContainer reference. LayoutKind.Auto lets the runtime choose the field
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ContainerHolder
        {
            internal IContainer Container;
        }
    }
}
