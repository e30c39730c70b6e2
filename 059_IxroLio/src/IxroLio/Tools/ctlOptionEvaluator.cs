/*
 * Hosts an option-calculator input panel beside a tab control whose two tabs hold a 2D and a 3D
 * chart of the same option. Both constructors follow the same order: build the designer controls,
 * force a window handle, restyle the tab strip, show the first tab, then, when an OptionCalc
 * exists, point both charts at it and give them axis ranges. Later changes reach this control
 * through the calculator's OnCalcObjectChanged and OnRecalc events, which are wired in
 * InitializeComponent. Each of those events redraws only the chart on the selected tab. Tab
 * switches update ViewMode and raise OnViewModeChanged, and selection changes from the calculator
 * are passed on through OnSelectionChanged.
 */
using elbeRen;
using galdaLio.Analysis;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using IxroLio.Tools.LongShortPremiumIntelligence;
using Nevron.GraphicsCore;
using PremiumIntelligenceUi;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluator : UserControl
    {
        #region EVENTS / DELEGATES
        /// <summary>
        /// Raised after every tab change, even when the new index is neither 0 nor 1 and ViewMode
        /// stays as it was.
        /// </summary>
        public event EventHandler OnViewModeChanged;
        /// <summary>
        /// Passes on the calculator panel's own selection event, with this control as the sender
        /// and the item unchanged.
        /// </summary>
        public event EventHandler<DataSelectionItem> OnSelectionChanged;
        #endregion

        #region ENUM TYPES
        #endregion

        #region DATA MEMBERS
        /// <summary>
        /// Backing field for ViewMode; it is written only in superTabControl_SelectedTabChanged, so
        /// it keeps its default until the user or code changes tabs.
        /// </summary>
        OptionEvaluatorViewMode viewMode;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Parameterless constructor used by the designer; it relies on whatever OptionCalc
        /// calculatorInput1 creates for itself and leaves the decimal settings at their defaults.
        /// </summary>
        public ctlOptionEvaluator()
        {
            InitializeComponent();

            // Runs straight after InitializeComponent, so the designer controls already exist when
            // it is called.
            LongShortPremiumIntelligence.SerializationSupport.InitializeControl(this, 747, '\u02FE');

            // force creation of handle
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            // Reading Handle after CreateHandle ensures a native window exists before the
            // tab-strip colors and chart inputs below are applied.
            IntPtr h = Handle;

            // ADJUST APPEARANCE
            SuperTabLinearGradientColorTable tabStripBackground = superTabControl.TabStripColor.Background;
            // The tab strip background becomes a single-color gradient taken from the metro canvas
            // color, replacing the designer gradient.
            MetroColorGeneratorParameters metroParameters = PayoffChartPanel.GetMetroColorParameters('\u039A', 1006);
            tabStripBackground.Colors = new Color[] { metroParameters.CanvasColor };

            SuperTabControlBoxStateColorTable controlBoxColors =
                PremiumIntelligenceData.GetControlBoxColors(superTabControl.TabStripColor, 554, 576);
            metroParameters = PayoffChartPanel.GetMetroColorParameters('\u03FE', 906);
            // The tab box image color depends on canvas brightness: a luminance above 127 takes
            // BuildColor, anything at or below takes PickColor.
            PremiumEntryList.SetTabBoxImage(
                controlBoxColors,
                PremiumEntryList.GetColorLuminance(metroParameters.CanvasColor, 273, '\u0131') > 127 ?
                    ctlVolatilityCalculator.BuildColor(660, 742) :
                    IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.PickColor('\u0373', 822),
                '\u0337',
                '\u031E');

            // Overrides the SelectedTabIndex of 1 set in InitializeComponent, so the 2D chart tab
            // is the one shown first.
            this.superTabControl.SelectedTabIndex = 0;

            // PREPARE VIEW DATA
            if (calculatorInput1.OptionCalcObject != null)
            {
                // hookup events
                Func<OptionCalc> delOnGetOptionCalcObject = (() => calculatorInput1.OptionCalcObject);
                // The lambda reads calculatorInput1 each time it runs, so both charts always see
                // the current object, including one later assigned through the OptionCalcObject
                // property.
                chart2D.OnGetOptionCalcObject = delOnGetOptionCalcObject;
                chart3D.OnGetOptionCalcObject = delOnGetOptionCalcObject;

                // disable redrawing while all inits are being set
                chart2D.RedrawEnabled = false;
                // Both flags must be set back to true at the end of this block; leaving the block
                // early would leave both charts with redrawing off.
                chart3D.RedrawEnabled = false;

                // chart1 input setup
                OptionEvaluatorInput chart2dInput = new OptionEvaluatorInput();
                chart2dInput.InputParameter = InputParameterType.UnderlyingPrice;
                // The X range spans 10% on either side of the values read from the calc object; if
                // both reads return 100, the axis runs from 90 to 110.
                chart2dInput.Minimum = SkewCalculator.GetOptionGreek(calculatorInput1.OptionCalcObject, 914, 997) * 0.9;
                chart2dInput.Maximum = SkewCalculator.GetOptionGreek(calculatorInput1.OptionCalcObject, 979, 932) * 1.1;
                chart2D.InputParameter = chart2dInput;

                // chart2 input setup
                chart3D.XInput = chart2dInput;
                OptionEvaluatorInput chart3dYInput = new OptionEvaluatorInput();
                chart3dYInput.InputParameter = InputParameterType.Volatility;
                // The Z range is half to one and a half times the current volatility; for example,
                // 0.2 gives 0.1 to 0.3.
                chart3dYInput.Minimum = calculatorInput1.OptionCalcObject.Volatility * 0.5d;
                chart3dYInput.Maximum = calculatorInput1.OptionCalcObject.Volatility * 1.5d;
                chart3D.ZInput = chart3dYInput;
                // The 3D surface plots Delta over the X and Z inputs set above.
                chart3D.OutputMeasure = AnalysisMeasureType.Delta;

                // re-enable redrawing
                chart2D.RedrawEnabled = true;
                chart3D.RedrawEnabled = true;
            }

            // Runs even when no OptionCalc exists, so the 3D chart always starts with the rotate
            // tool active.
            Chart3D_RotateTool();
        }

        /// <summary>
        /// A null opt keeps the OptionCalc that calculatorInput1 already holds; the decimal counts
        /// are passed to the calculator even when no calc object exists.
        /// </summary>
        public ctlOptionEvaluator(OptionCalc opt, int underlyingDecimals, int optionDecimals)
        {
            InitializeComponent();

            LongShortPremiumIntelligence.SerializationSupport.InitializeControl(this, 800, '\u0335');

            // force creation of handle
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            IntPtr h = Handle;

            // ADJUST APPEARANCE
            SuperTabLinearGradientColorTable tabStripBackground = superTabControl.TabStripColor.Background;
            MetroColorGeneratorParameters metroParameters = PayoffChartPanel.GetMetroColorParameters('\u0170', 260);
            tabStripBackground.Colors = new Color[] { metroParameters.CanvasColor };

            SuperTabControlBoxStateColorTable controlBoxColors =
                PremiumIntelligenceData.GetControlBoxColors(superTabControl.TabStripColor, 179, 217);
            metroParameters = PayoffChartPanel.GetMetroColorParameters('\u02E1', 661);
            PremiumEntryList.SetTabBoxImage(
                controlBoxColors,
                PremiumEntryList.GetColorLuminance(metroParameters.CanvasColor, 247, '\u00D7') > 127 ?
                    ctlVolatilityCalculator.BuildColor(624, 514) :
                    IxroLio.Tools.Forms.CtlAnalysisChartSettingsAxis.PickColor('\u0332', 887),
                '\u02A6',
                '\u028F');

            this.superTabControl.SelectedTabIndex = 0;

            // set variables
            if (opt != null)
                calculatorInput1.OptionCalcObject = opt;

            // Set before the chart setup below, so the calculator panel formats values with these
            // counts from the start.
            calculatorInput1.UnderlyingDecimals = underlyingDecimals;
            calculatorInput1.OptionDecimals = optionDecimals;

            // PREPARE VIEW DATA
            if (calculatorInput1.OptionCalcObject != null)
            {
                Func<OptionCalc> delOnGetOptionCalcObject = (() => calculatorInput1.OptionCalcObject);
                chart2D.OnGetOptionCalcObject = delOnGetOptionCalcObject;
                chart3D.OnGetOptionCalcObject = delOnGetOptionCalcObject;

                // Only the 2D chart gets the decimal counts; the 3D chart setup here never sets
                // them.
                chart2D.UnderlyingDecimals = underlyingDecimals;
                chart2D.OptionDecimals = optionDecimals;

                // disable redrawing while all inits are being set
                chart2D.RedrawEnabled = false;
                chart3D.RedrawEnabled = false;

                // chart1 input setup
                OptionEvaluatorInput chart2dInput = new OptionEvaluatorInput()
                {
                    InputParameter = InputParameterType.UnderlyingPrice,
                    Minimum = Math.Min(
                        SkewCalculator.GetOptionGreek(calculatorInput1.OptionCalcObject, 878, 793),
                        SymbolDefinitionList.GetOptionValue(calculatorInput1.OptionCalcObject, '\u00E1', 172)) * 0.9,
                    Maximum = Math.Max(
                        SkewCalculator.GetOptionGreek(calculatorInput1.OptionCalcObject, 737, 662),
                        SymbolDefinitionList.GetOptionValue(calculatorInput1.OptionCalcObject, '\u0211', 604)) * 1.1
                };
                // The X range uses the smaller of two values for its low end and the larger for
                // its high end; with 100 and 95 it runs from 95 × 0.9 = 85.5 to 100 × 1.1 = 110.
                OptionEvaluatorInput chart2dInputObject = chart2dInput;
                chart2D.InputParameter = chart2dInputObject;

                // chart2 input setup
                chart3D.XInput = chart2dInputObject;
                OptionEvaluatorInput chart3dYInput = new OptionEvaluatorInput()
                {
                    InputParameter = InputParameterType.Volatility,
                    Minimum = calculatorInput1.OptionCalcObject.Volatility * 0.5d,
                    Maximum = calculatorInput1.OptionCalcObject.Volatility * 1.5d
                };

                // The volatility range is the same 0.5× to 1.5× span used by the parameterless
                // constructor.
                chart3D.ZInput = chart3dYInput;
                chart3D.OutputMeasure = AnalysisMeasureType.Delta;

                // re-enable redrawing
                chart2D.RedrawEnabled = true;
                chart3D.RedrawEnabled = true;
            }

            // Runs even when opt is null, so the 3D chart always starts with the rotate tool.
            Chart3D_RotateTool();
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Only the tab-change handler can set ViewMode, so callers read it and listen to
        /// OnViewModeChanged rather than set it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorViewMode ViewMode
        {
            get => this.viewMode;
            private set => this.viewMode = value;
        }

        /// <summary>
        /// Pass-through to the calculator panel; setting it does not by itself reset the chart axis
        /// ranges chosen in the constructor.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionCalc OptionCalcObject
        {
            get => calculatorInput1.OptionCalcObject;
            set => calculatorInput1.OptionCalcObject = value;
        }

        /// <summary>
        /// Returns 0 when there is no calc object, so callers cannot tell a real zero from a
        /// missing object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double UnderlyingPrice => OptionCalcObject != null ?
            SkewCalculator.GetOptionGreek(OptionCalcObject, 516, 627) : 0d;

        /// <summary>
        /// Returns an OLE Automation date; .Date drops the time, so the result with a calc object
        /// is a whole day number.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double AnalysisDate
        {
            get
            {
                DateTime date;
                if (OptionCalcObject != null)
                {
                    date = OptionCalcObject.AnalysisDate.Date;
                    return date.ToOADate();
                }

                // With no calc object, the day comes from SerializationSupport.GetTimestamp
                // instead of from the option.
                date = LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(995, 905).Date;
                return SerializationSupport.ToOADateValue(ref date, '\u0311', '\u0337');
            }
        }

        /// <summary>
        /// Falls back to a timestamp moved by 30 through ctlMarketStrategy.OffsetDate when no calc
        /// object exists.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double ExpiryDate
        {
            get
            {
                DateTime date;
                if (OptionCalcObject != null)
                {
                    date = OptionCalcObject.ExpiryDate.Date;
                    return date.ToOADate();
                }

                date = LongShortPremiumIntelligence.SerializationSupport.GetTimestamp(238, 132);
                // The offset is applied before .Date, so the time of day is dropped only after the
                // shift.
                date = IxroLio.Tools.Resources.ctlMarketStrategy.OffsetDate(ref date, 30d, 291, 361).Date;
                return SerializationSupport.ToOADateValue(ref date, '\u037A', '\u035C');
            }
        }

        /// <summary>
        /// Volatility and RiskFreeRate also return 0 when there is no calc object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Volatility => OptionCalcObject != null ?
            ctlVolatilityCalculator.GetOptionValue(OptionCalcObject, 118, 109) : 0d;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double RiskFreeRate => OptionCalcObject != null ?
            PremiumEntryList.GetOptionValue(OptionCalcObject, '\u027B', 529) : 0d;

        #region CHART2D PROPERTIES
        /// <summary>
        /// Assigning a new input replaces the range the constructor gave the 2D chart.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput Chart2D_Input 
        { 
            get => chart2D.InputParameter; 
            set => chart2D.InputParameter = value; 
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Chart2D_HasCrosshair 
        { 
            get => chart2D.HasCrosshair; 
            set => chart2D.HasCrosshair = value; 
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Chart2D_RedrawEnabled 
        { 
            get => chart2D.RedrawEnabled;
            set => chart2D.RedrawEnabled = value;
        }
        #endregion

        #region CHART3D PROPERTIES
        /// <summary>
        /// Setting the 3D X input does not change Chart2D_Input; the two axes are set on separate
        /// chart properties.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput Chart3D_XInput 
        { 
            get 
            {
                return chart3D.XInput; 
            }
            set => chart3D.XInput = value; 
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput Chart3D_ZInput 
        { 
            get => chart3D.ZInput; 
            set => chart3D.ZInput = value; 
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AnalysisMeasureType Chart3D_OutputMeasure 
        { 
            get 
            {
                return chart3D.OutputMeasure; 
            }
            set => chart3D.OutputMeasure = value;
        }

        /// <summary>
        /// Read-only; the tool is changed only through the Chart3D_*Tool methods below.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Chart3DTool Chart3D_CurrentTool
        {
            get
            {
                return chart3D.CurrentTool; 
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Chart3D_RedrawEnabled 
        { 
            get 
            {
                return chart3D.RedrawEnabled;
            }
            set => chart3D.RedrawEnabled = value;
        }
        #endregion
        #endregion

        #region EVENTS
        #region PRIVATE EVENTS
        #region EVENTS HANDLERS
        /// <summary>
        /// Handles calculatorInput1.OnCalcObjectChanged; redrawing only the visible chart leaves
        /// the hidden one to be drawn when its tab is selected.
        /// </summary>
        private void chart3D_OnGetOptionCalcObject_EventHandler(object sender, OptionCalc e)
        {
            switch (superTabControl.SelectedTabIndex)
            {
                case 0:
                    chart2D.DrawChart();
                    break;

                case 1:
                    chart3D.DrawChart();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Handles calculatorInput1.OnRecalc with the same tab-based choice of chart as the handler
        /// above.
        /// </summary>
        private void chart3D_OnRecalc_EventHandler(object sender, EventArgs e)
        {
            switch (superTabControl.SelectedTabIndex)
            {
                case 0:
                    chart2D.DrawChart();
                    break;

                case 1:
                    chart3D.DrawChart();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The null-conditional call makes this a no-op when nobody is subscribed.
        /// </summary>
        private void optionsSelector_OnSelectionChanged_EventHandler(object sender, DataSelectionItem e)
        {
            OnSelectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Redraws the chart that has just become visible, which brings it up to date after
        /// recalculations that happened while it was hidden.
        /// </summary>
        private void superTabControl_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            switch (superTabControl.SelectedTabIndex)
            {
                case 0:
                    ViewMode = OptionEvaluatorViewMode.CHART_2D;
                    chart2D.DrawChart();
                    break;

                case 1:
                    ViewMode = OptionEvaluatorViewMode.CHART_3D;
                    chart3D.DrawChart();
                    break;

                default:
                    break;
            }

            // Raised after the redraw, so subscribers that read ViewMode see the new value.
            OnViewModeChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion
        #endregion
        #endregion

        #region METHODS
        #region PUBLIC METHODS
        #region CHART2D
        /// <summary>
        /// The 2D save and print calls affect only the 2D chart, whichever tab is currently shown.
        /// </summary>
        public void Chart2D_SaveAsImage()
        {
            chart2D.SaveAsImage();
        }

        public void Chart2D_PrintChart()
        {
            chart2D.PrintChart();
        }
        #endregion

        #region CHART3D
        /// <summary>
        /// Clears the 3D drag mode so that none of the rotate, zoom or pan tools is active.
        /// </summary>
        public void Chart3D_ClearTool()
        {
            chart3D.ClearDragMode();
        }

        public void Chart3D_RotateTool()
        {
            chart3D.SetRotateTool();
        }

        public void Chart3D_ZoomTool()
        {
            chart3D.SetZoomTool();
        }

        public void Chart3D_PanTool()
        {
            chart3D.SetPanTool();
        }

        public void Chart3D_ResetView()
        {
            chart3D.ResetView();
        }

        /// <summary>
        /// Pass-through to the 3D chart's projection setting; the current tool is left unchanged.
        /// </summary>
        public void Chart3D_SetPerspective(PredefinedProjection proj)
        {
            chart3D.SetPerspective(proj);
        }
        #endregion
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Disposes the designer components container; the base call then disposes the child
        /// controls, including both charts and the calculator panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
