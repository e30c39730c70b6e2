/*
 * Hosts a WinForms 3D chart that shows a portfolio simulation analysis, and passes its public
 * data, evaluator input and measure properties straight through to a view model field. Setting
 * IsActive to true starts RunSimulation. Results come back as two window messages handled in
 * WndProc: one advances the progress bar, the other takes a ChartSnapshot out of the thread-safe
 * SharedState and draws it. The constructor forces the window handle to exist and wraps it in
 * chartHandle before any of those messages can target it. CancelRefresh signals the
 * CancellationTokenSource, and Dispose releases that source along with the designer components.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.Portfolio.Resources.Controls;
using Nevron.Chart.WinForm;
using galdaLio.Portfolio;
using IxroLio.Portfolio.Resources.Forms;
using PayoffRange = galdaLio.Analysis.PayoffRange;

namespace PortfolioCharts
{
    internal sealed partial class SimulationAnalysisView : UserControl
    {
        #region Fields

        /// <summary>
        /// Pairs this control's window handle with the control itself, so the control stays
        /// reachable while the handle is used as a message target.
        /// </summary>
        private readonly HandleRef chartHandle;
        /// <summary>
        /// Slot for a finished ChartSnapshot. It starts empty in the constructor, and WndProc
        /// empties it again when the finished message arrives.
        /// </summary>
        private readonly ThreadSafeObject<ChartSnapshot> SharedState;
        private bool isActive;
        private bool isDirty;
        private readonly ThreadSafeBool busyFlag;
        private PayoffRange payoffRange;
        private PayoffRange alternatePayoffRange;
        /// <summary>
        /// Signals cancellation of a running simulation. It is null until a run creates one, and
        /// both CancelRefresh and Dispose allow for that.
        /// </summary>
        private CancellationTokenSource cancellationSource;
        private FontData axisFont;
        private IContainer components;
        private PanelEx headerPanel;
        private PanelEx bottomPanel;
        private beeTableLayoutPanel layoutPanel;
        private Label statusLabel;
        private System.Windows.Forms.Timer refreshTimer;
        private NChartControl chartControl;
        /// <summary>
        /// Holds the data, evaluator inputs, measure, chart tool and status controls that the
        /// public properties and event code read and write.
        /// </summary>
        private FormRenameStrategy.AxisSourceModel ChartViewModel;

        #endregion

        #region Properties

        /// <summary>
        /// portfolio data shown in the analysis
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio
        {
            get { return ChartViewModel.DataSource; }
            set { ChartViewModel.DataSource = value; }
        }

        /// <summary>
        /// an input to the option evaluator
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public OptionEvaluatorInput EvaluatorInput
        {
            get { return ChartViewModel.EvaluatorInput; }
            set { ChartViewModel.EvaluatorInput = value; }
        }

        /// <summary>
        /// a second input to the option evaluator
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public OptionEvaluatorInput SecondaryEvaluatorInput
        {
            get { return ChartViewModel.SecondaryEvaluatorInput; }
            set { ChartViewModel.SecondaryEvaluatorInput = value; }
        }

        /// <summary>
        /// measure selected for analysis
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public AnalysisMeasureType MeasureType
        {
            get { return ChartViewModel.MeasureType; }
            set { ChartViewModel.MeasureType = value; }
        }

        /// <summary>
        /// 3D chart tool
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Chart3DTool ChartTool
        {
            get { return ChartViewModel.ChartTool; }
        }

        /// <summary>
        /// flag indicating the view is active - activating it starts the simulation
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsActive
        {
            get { return isActive; }
            set
            {
                // The flag is stored first. Only a true value runs the simulation, and each true
                // assignment runs it again, while false only stores the flag here.
                isActive = value;

                if (isActive)
                {
                    RunSimulation();
                }
            }
        }

        /// <summary>
        /// font data
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public FontData FontSettings
        {
            get => axisFont;
            set
            {
                axisFont = value;
                // Reapplies the theme at once, so a new font takes effect without waiting for
                // another trigger.
                SetTheme();
            }
        }

        #endregion

        #region constructor

        public SimulationAnalysisView()
        {
            SharedState = new ThreadSafeObject<ChartSnapshot>(null);
            // Defaults the view to profit/loss and puts the cursor at a negative position outside
            // the chart, both before the designer code runs.
            ChartViewModel.MeasureType = AnalysisMeasureType.ProfitLoss;
            ChartViewModel.CursorPosition = new Point(-1, -1);
            busyFlag = new ThreadSafeBool(false);

            InitializeComponent();

            ChartHelper.ConfigureControl(this);

            //--creates handle to message window
            if (!IsHandleCreated) CreateHandle();
            // Handle is read only after CreateHandle has run, so chartHandle wraps a real window
            // whose messages WndProc receives.
            chartHandle = new HandleRef(this, Handle);

            SetTheme();

            chartControl.AutoRefresh = true;
            chartControl.Controller.Selection.SelectedObjects.Add(chartControl.Charts[0]);

            chartControl.MouseWheel += HandleMouseWheel;
            chartControl.MouseDown += OnChartMouseDown;
            chartControl.MouseUp += OnChartMouseUp;
            chartControl.MouseMove += UpdateCursorPosition;
            chartControl.MouseLeave += OnChartMouseLeave;

            ResetChartLayout();
            UseTrackballTool();

            layoutPanel.BackColor = Color.Transparent;
            statusLabel.Text = IxroLio.Portfolio.Resources.Controls.Simulation.GetStatusText();
            ChartViewModel.ProgressBar.Visible = false;
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Releases the designer components, the cancellation source and the portfolio data only
        /// when disposing. Each field is nulled so that a second call skips it, and base disposal
        /// always runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                if (cancellationSource != null)
                {
                    cancellationSource.Dispose();
                    cancellationSource = null;
                }

                ChartViewModel.DataSource = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows API

        protected override void WndProc(ref Message m)
        {
            // Message ids this control handles itself; every other message falls through to
            // base.WndProc.
            const int TH_UPDATE = 0x0401;
            const int TH_UPDATE_FINISHED = 0x0402;

            var msg = m.Msg;

            if (msg == (TH_UPDATE))
            {
                //--advances the progress bar one step
                var progressBar = ChartViewModel.ProgressBar;
                // Math.Min holds Value at Maximum when more step messages arrive than there are
                // steps; for example, with Maximum 100, a Value of 100 stays at 100.
                progressBar.Value = Math.Min(progressBar.Value + 1, progressBar.Maximum);
                // Returning here keeps base.WndProc from processing these custom messages.
                return;
            }

            if (msg == (TH_UPDATE_FINISHED))
            {
                //--takes the finished results and draws them
                if (SharedState.Set(null) is ChartSnapshot snapshot)
                    RenderSurface(snapshot);
                return;
            }

            base.WndProc(ref m);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// disables the cancel button and cancels the running simulation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelRefresh(object sender, EventArgs e)
        {
            ChartViewModel.CancelButton.Enabled = false;
            ChartViewModel.CancelButton.Text = @"Aborted simulation";
            // Invalidate followed by Update repaints the button immediately, so the aborted text
            // shows before cancellation is requested.
            ChartViewModel.CancelButton.Invalidate();
            ChartViewModel.CancelButton.Update();

            // The null-conditional call does nothing when no run has created a source, but the
            // button has still been disabled and relabelled above.
            cancellationSource?.Cancel();
        }
        #endregion
    }
}
