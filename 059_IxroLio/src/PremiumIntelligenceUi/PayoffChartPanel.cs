/*
 * Shows a strategy's payoff analysis as a chart surrounded by labels in a WinForms part control,
 * keeping most chart state in a PremiumIntelligenceControls instance (analysisSource) rather than
 * in its own fields. Setting Strategy stores the context, computes a payoff point into
 * analysisSource, and then refreshes the labels and the chart. The constructor builds the
 * components, forces a window handle, wires the chart's mouse handlers and calls the display
 * methods with NaN and null so they start from the no-value case. Background threads reach the UI
 * thread through WndProc: one custom message moves the progress bar, and another takes a pending
 * PanelState out of sharedState and applies it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio.Analysis;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.UI;
using IxroLio.Tools.Forms;
using PremiumIntelligenceControls = IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.PremiumIntelligenceControls;

namespace PremiumIntelligenceUi
{
    internal sealed partial class PayoffChartPanel : AbstractPartControl
    {
        /// <summary>
        /// Holds a PanelState handed over by another thread. It starts as null and is taken out
        /// only in WndProc, on the WM_APPLY_STATE message.
        /// </summary>
        private readonly ThreadSafeObject<PanelState> sharedState;
        private readonly ThreadSafeBool isBusy;
        private List<AnalysisPointData> analysisPoints;
        private PayoffRange firstPayoffRange;
        private PayoffRange payoffRangeSecond;
        private PayoffRange PayoffRange;
        private OptionEvaluatorInput evaluatorInput2;
        private OptionEvaluatorInput evaluatorInput;
        private FontData chartFont;
        private System.Windows.Forms.Timer refreshTimer;
        private beeTableLayoutPanel layoutPanel;
        private Label StrikeLabel;
        private Label lowerBoundLabel;
        private Label ExpiryLabel;
        private Label PriceLabel;
        private Label statLabel02;
        private Label firstRangeLabel;
        private Label secondRangeLabel;
        private Label DeltaLabel;
        private Label infoLabel3;
        private Label deltaLabel;
        private Label infoLabel5;
        private Label titleLabel;
        private Label GammaLabel;
        private Label gammaLabel;
        private Label ZLabel;
        private Label AxisTitleLabel;
        private Label ValueLabel;
        private Label MinLabel;
        private Label ImpliedVolatilityLabel;
        private Label premiumLabel;
        private Label MaxLabel;
        private Label deltaLabel2;
        private Label colorLabel;
        private Label charmLabel;
        private Label infoLabel10;
        private Label colorLabel2;
        private Label rhoLabel;
        private Label gammaLabel2;
        private Label lambdaLabel;
        private Label captionLabel;
        private Label charmLabel2;
        private Label statLabel29;
        private Label statLabel30;
        private Label RhoLabel;
        private Label ResultLabel;
        private Label ExpiryLabel2;
        private Label valueLabel36;
        private Label valueLabel37;
        private Label StatusLabel;
        private Label ProbabilityLabel2;
        private Label valueLabel40;
        private Label RhoLabel2;
        private Label valueLabel42;
        private Label valueLabel43;
        private Label valueLabel44;
        private Label statusLabel;
        private Label valueLabel46;
        private Label valueLabel47;
        private Label ProbabilityLabel;
        private Label probabilityLabel;
        private Label modelLabel;
        private Label ratioLabel;
        private Label carryLabel;
        private Label dividendLabel;
        private Label pricingLabel;
        private Label skewLabel;
        private Label leverageLabel;
        private Label elasticityLabel;
        private ProgressBarX loadingProgressBar;
        private PanelEx topPanel;
        private PanelEx bottomPanel;
        private GroupPanel groupPanel;
        private Label statLabel40;
        private Label commitmentAmountLabel;
        private Label statLabel42;
        private Label sensitivityLabel;
        private Label statLabel44;
        /// <summary>
        /// Backing store for the measure type, chart tool, flags, label font and payoff point.
        /// Several properties read and write it directly, so the constructor creates it before
        /// anything else.
        /// </summary>
        private PremiumIntelligenceControls analysisSource;

        /// <summary>
        /// A null context is stored but leaves the labels and chart as they were. Exceptions are
        /// logged and not rethrown, so the Strategy setter never throws, even though strategy may
        /// already hold the new value when a refresh fails.
        /// </summary>
        private void ApplyStrategy(StrategyContext context)
        {
            try
            {
                // Assigning the context that is already held does nothing, so repeated sets don't
                // recompute the payoff point or redraw.
                if (strategy == context) return;
                strategy = context;
                if (context != null)
                {
                    // The payoff point has to be stored before UpdateLabels and RefreshChart,
                    // because both read from analysisSource.
                    analysisSource.analysisPoint = CtlAnalysisChartSettingsAxis.GetPayoffPoint(context, IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(106, 0), true, '̬', 832);
                    UpdateLabels();
                    RefreshChart();
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override StrategyContext Strategy
        {
            get
            {
                return strategy;
            }
            set
            {
                // Routing through ApplyStrategy gives the setter the same-value check and the
                // exception logging.
                ApplyStrategy(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public OptionEvaluatorInput EvaluatorInput
        {
            get
            {
                // EvaluatorInput is backed by evaluatorInput2, and SecondEvaluatorInput by
                // evaluatorInput. The field names run crosswise to the property names, so check
                // which field is meant before editing.
                return evaluatorInput2;
            }
            set
            {
                evaluatorInput2 = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput SecondEvaluatorInput
        {
            get
            {
                return evaluatorInput;
            }
            set
            {
                evaluatorInput = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public AnalysisMeasureType MeasureType
        {
            get
            {
                // The setter only stores the value. It doesn't reapply fonts or redraw; the
                // constructor calls ApplyMeasureFonts itself after choosing Theoretical.
                return analysisSource.measureType;
            }
            set
            {
                analysisSource.measureType = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Chart3DTool ChartTool
        {
            get
            {
                return analysisSource.chartTool;
            }
            // The setter is private, so only this class can replace the chart tool.
            private set
            {
                analysisSource.chartTool = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsEnabled
        {
            get
            {
                return analysisSource.isInitialized;
            }
            set
            {
                // Every assignment of true redraws the chart, even when the flag was already true.
                // Assigning false only stores the flag.
                analysisSource.isInitialized = value;
                if (analysisSource.isInitialized)
                {
                    RefreshChart();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLocked
        {
            get
            {
                // IsLocked reads and writes isChartVisible directly, with no redraw or other side
                // effect.
                return analysisSource.isChartVisible;
            }
            set
            {
                analysisSource.isChartVisible = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FontData ChartFont
        {
            get
            {
                return chartFont;
            }
            set
            {
                chartFont = value;
            }
        }

        public PayoffChartPanel()
        {
            analysisSource = new PremiumIntelligenceControls();
            sharedState = new ThreadSafeObject<PanelState>(null);
            analysisSource.anchorPoint = new Point(-1, -1);
            isBusy = new ThreadSafeBool(false);
            // The default measure is set before InitializeComponent, so ApplyMeasureFonts further
            // down works from Theoretical.
            analysisSource.measureType = AnalysisMeasureType.Theoretical;

            InitializeComponent();
            IxroLio.Tools.LongShortPremiumIntelligence.SerializationSupport.InitializeControl<Control>(this, 244, 'á');
            // The handle is created here so the window exists before the control is shown.
            // Messages posted from other threads need a handle to reach WndProc.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            InitializeChart();
            // The bold font is built from the control's current font. It belongs to analysisSource
            // and is disposed in Dispose.
            Font font = new Font(Font, FontStyle.Bold);
            analysisSource.labelFont = font;
            ApplyMeasureFonts(MeasureType);

            ShowInputValue(double.NaN);
            RenderValues(double.NaN);
            ShowAnalysisValues(null);
            ShowAnalysisDifferences(null);
            IxroLio.Tools.FrmExportSettings.SetChartAutoRefresh(analysisSource.ChartControl, true, 'Υ', 'ϩ');
            // Selecting Charts[0] requires the chart control to hold at least one chart once
            // InitializeChart has run.
            analysisSource.ChartControl.Controller.Selection.SelectedObjects.Add(analysisSource.ChartControl.Charts[0]);
            // Wheel, MouseUp and MouseLeave are subscribed directly. The enter and mouse-down
            // handlers go through AttachMouseHandlers.
            analysisSource.ChartControl.MouseWheel += new MouseEventHandler(OnMouseWheelZoom);
            AttachMouseHandlers<Control, MouseEventHandler>(analysisSource.ChartControl, new MouseEventHandler(OnMouseEnterChart), 186, 'Ç');
            analysisSource.ChartControl.MouseUp += new MouseEventHandler(OnMouseLeaveChart);
            AttachMouseHandlers<Control, MouseEventHandler>(analysisSource.ChartControl, new MouseEventHandler(HandleMouseDown), 902, 'Ϻ');
            analysisSource.ChartControl.MouseLeave += new EventHandler(ResetSelection);

            ApplyDefaultLayout();
            UseTrackballTool();

            StrikeLabel.Text = IxroLio.Tools.Resources.ctlStrategyEvaluator.GetLocalizedLabel();
            loadingProgressBar.Visible = false;
            // Transparent backgrounds on the layout and group panels let the parent's background
            // show through.
            layoutPanel.BackColor = Color.Transparent;
            analysisSource.TopLayoutPanel.BackColor = Color.Transparent;
            analysisSource.LeftLayoutPanel.BackColor = Color.Transparent;
            analysisSource.RightLayoutPanel.BackColor = Color.Transparent;
            groupPanel.BackColor = Color.Transparent;
            analysisSource.MainGroupPanel.BackColor = Color.Transparent;
        }

        protected override void Dispose(bool isDisposing)
        {
            // Resources are released only on an explicit dispose. Each reference is set to null
            // after release, so a second call skips the font and components. base.Dispose runs in
            // both cases.
            if (isDisposing)
            {
                if (analysisSource.labelFont != null)
                {
                    analysisSource.labelFont.Dispose();
                    analysisSource.labelFont = null;
                }
                if (analysisSource.components != null)
                {
                    analysisSource.components.Dispose();
                    analysisSource.components = null;
                }
                EvaluatorInput = null;
                SecondEvaluatorInput = null;
                // The list is emptied before the reference is dropped.
                if (analysisPoints != null)
                {
                    analysisPoints.Clear();
                    analysisPoints = null;
                }
                analysisSource.analysisPoint = null;
                firstPayoffRange = null;
                payoffRangeSecond = null;
                PayoffRange = null;
                analysisSource.payoffRange = null;
                strategy = null;
            }
            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Custom messages let background threads hand work to the UI thread. WM_PROGRESS carries
        /// the progress total in WParam and the value in LParam. WM_APPLY_STATE tells the panel to take the state
        /// waiting in sharedState.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const uint WM_USER = 0x400;
            const uint WM_PROGRESS = WM_USER + 1;
            const uint WM_APPLY_STATE = WM_USER + 2;

            // The message id is cast to uint so it compares with the WM_USER-based constants.
            uint msg = (uint)(m.Msg);

            if (msg == WM_PROGRESS)
            {
                // The sender (PostValueMessage) puts the total in WParam and the count in LParam, as the
                // progress messages of AnalysisExportControl and AnalysisGridPanel do.
                loadingProgressBar.Maximum = m.WParam.ToInt32();
                // Maximum is set before Value, so the new count is checked against the new total.
                // For example, with an old maximum of 100 and a message carrying 200 and 150,
                // setting Value first would exceed the range.
                loadingProgressBar.Value = m.LParam.ToInt32();
            }
            else if (msg == WM_APPLY_STATE)
            {
                StateCapture capture = new StateCapture();
                capture.State = null;
                // The accept selector is created once and cached in
                // SelectorCache.AcceptStateSelector, while the capture delegate is new for each
                // message. Any taken state comes out through capture.State.
                sharedState.TestAndSet(SelectorCache.AcceptStateSelector ?? (SelectorCache.AcceptStateSelector = new Func<PanelState, bool>(SelectorCache.Instance.AcceptState)), new Func<PanelState, PanelState>(capture.CaptureState));
                // When nothing was captured, capture.State stays null and no state is applied.
                if (capture.State != null)
                {
                    ApplyState(capture.State);
                }
                // Returning here keeps this custom message from reaching base.WndProc. The
                // progress message and all others still fall through to it.
                return;
            }
            base.WndProc(ref m);
        }
    }
}
