/*
 * Builds a Windows Forms user control for a Monte Carlo price simulation and puts it in its
 * starting state. Both constructors follow the same order: they seed simulationState, call
 * InitializeComponent, make sure a window handle exists and wrap it, create the simulator,
 * configure the result grid, fill the inputs, colour the tab strip, fill the result combo box,
 * pair chart series in seriesMap, and wire the chart events. The parameless constructor uses fixed
 * defaults. The other one takes caller values, stores transformed copies of two of them, and runs
 * OnSliderMoved once. Each constructor ends by posting message 1026 to the control's own handle.
 */
using System;

using System.Windows.Forms;

using IxroLio.Tools.Resources;
using System.Collections.Generic;
using IxroLio.Tools.Forms;
using calneVo;
using beeUI;
using PremiumIntelligenceUi;

namespace IxroLio.Tools
{
    public partial class ctlMontecarlo : UserControl
    {

        /// <summary>
        /// Set once in each constructor, after the window handle is known to exist. Because the
        /// HandleRef also holds the control, the control stays reachable while the native
        /// PostMessage call uses the handle.
        /// </summary>
        private readonly System.Runtime.InteropServices.HandleRef nativeHandle;
        /// <summary>
        /// Starts as false for every new instance.
        /// </summary>
        private readonly ThreadSafeBool isRunning = new ThreadSafeBool(false);

        /// <summary>
        /// Both readonly fields are assigned only in the constructors. The parameterless one stores
        /// 20.0 and 5.0. The other one stores the results of PayoffChartPanel.ApplyMathFunction on
        /// historicalVolatility and stddev, not the raw arguments.
        /// </summary>
        private readonly double lowerBound;
        private readonly double StdDev;
        /// <summary>
        /// Stays NaN unless the parameterized constructor assigns trend. NaN compares false with
        /// every number, including itself, so any test on it needs double.IsNaN.
        /// </summary>
        private readonly double upperBound = double.NaN;

        /// <summary>
        /// Filled in both directions for the pairs of ResultChart series 2–3, 4–5 and 6–7, so
        /// looking up either series of a pair returns the other one.
        /// </summary>
        private readonly Dictionary<System.Windows.Forms.DataVisualization.Charting.Series, System.Windows.Forms.DataVisualization.Charting.Series> seriesMap = new Dictionary<System.Windows.Forms.DataVisualization.Charting.Series, System.Windows.Forms.DataVisualization.Charting.Series>();

        private double CachedValue;
        /// <summary>
        /// Holds the raw volatility: 20.0 by default, or historicalVolatility as passed.
        /// </summary>
        private double Volatility;
        /// <summary>
        /// A new simulator is created in each constructor once the handle exists.
        /// </summary>
        private Montecarlo.Montecarlo simulator;

        /// <summary>
        /// Designer fields, assigned by InitializeComponent, so no constructor step touches them
        /// before that call.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label TitleLabel;
        private Label SubtitleLabel;
        private Label StatusLabel;
        private DevComponents.DotNetBar.ButtonX runButton;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanel;
        private DevComponents.DotNetBar.SuperTabItem SimulationTab;
        private beeTableLayoutPanel InputLayout;
        private Label PriceLabel;
        private Label VolatilityLabel;
        private Label TrendLabel;
        private Label DaysLabel;
        private Label DigitsLabel;
        private Label DownsideLabel;
        private Label UpsideLabel;
        private Label progressLabel;
        private Label MeanLabel;
        private Label MedianLabel;
        private Label ResultLabel;
        private Label statusLabel;
        private Label ChartNoteLabel;
        private System.Windows.Forms.DataVisualization.Charting.Chart priceChart;
        private beeTableLayoutPanel ChartLayout;
        private Label HeaderLabel;
        private Label ValueLabel;
        private Label NoteLabel;
        private DevComponents.DotNetBar.PanelEx chartPanel;
        private DevComponents.DotNetBar.Controls.GroupPanel OptionsGroup;
        private DevComponents.DotNetBar.PanelEx ChartPanel;
        private DevComponents.DotNetBar.Controls.Slider volatilitySlider;
        private ContextMenuStrip ChartContextMenu;
        private ToolStripMenuItem CopyMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private beeTableLayoutPanel layoutPanel;
        private Label ProbabilityValueLabel;
        private Label RangeLabel;
        private Label StatsLabel;
        private Label CountLabel;
        private beeDoubleInput StdDevInput;
        private beeDoubleInput DownsideBepInput;
        /// <summary>
        /// Holds the result grid, charts, inputs, tabs and combo box used throughout both
        /// constructors. Its row, column and colour settings are written before InitializeComponent
        /// runs.
        /// </summary>
        private LongShortPremiumIntelligence.SerializationSupport.ChartFormState simulationState;

        /// <summary>
        /// Starts the control with fixed defaults: StrikeInput 100.0, StrikeCountInput 30, a
        /// standard deviation of 5.0, VolatilityInput 110.0, DownsideBepInput 90.0 and a count of
        /// 3000.
        /// </summary>
        public ctlMontecarlo()
        {
            // RowCount -1 and ColumnCount 4 are seeded before InitializeComponent.
            simulationState.RowCount = -1;
            simulationState.ColumnCount = 4;
            simulationState.PrimaryColor = LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.ResolveStatusColor(944, 1020);
            simulationState.SecondaryColor = CtlAnalysisChartSettingsAxis.PickColor('Ń', 262);

            InitializeComponent();

            LongShortPremiumIntelligence.SerializationSupport.InitializeControl(this, 422, 'Ƴ');
            // If FocusIfReady returns false, CreateHandle forces the window to be created. Reading
            // Handle on the next line would also create a missing handle, so nativeHandle always
            // wraps a real window.
            if (!LongShortPremiumIntelligence.PremiumIntelligenceData.FocusIfReady(this, 193, 'Ò'))
                this.CreateHandle();

            nativeHandle = new System.Runtime.InteropServices.HandleRef(this, Handle);

            // Only this constructor calls InitializeChart on ResultChart and priceChart.
            frmOptionEvaluator.InitializeChart(simulationState.ResultChart, 356, 339);
            frmOptionEvaluator.InitializeChart(priceChart, 1020, 971);

            simulator = new Montecarlo.Montecarlo();
            // Progress is reported through PostVerticalScroll here and through
            // PostHorizontalScroll in the other constructor.
            simulationState.ProgressCallback = PostVerticalScroll;

            // Configures the result grid in a fixed sequence. Each call fetches the primary grid
            // again through PayoffChartPanel.GetPrimaryGrid instead of keeping a reference to it.
            CtlAnalysisChartSettingsAxis.SetControlFont(simulationState.ResultGrid, FrmExportSettings.GetControlFont(this, 802, 866), 910, 915);
            DpdCalculator.SetRowHeaders(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 287, 370), true, '\b', 86);
            Properties.Resources.ApplyGridPanelFlags(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 147, 254), false, 'ʐ', 670);
            ctlVolatilityCalculator.SetGridReadOnly(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 120, 21), true, '̎', 'Ϳ');
            Resources.ctlMarketStrategy.ApplyGridPanelFilterSettings(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 813, 832), false, 295, 'ű');
            LongShortPremiumIntelligence.SerializationSupport.SetControlVisibility(simulationState.ResultGrid, false, 741, 711);
            SerializationSupport.SetVisible(LongShortPremiumIntelligence.SymbolDefinitionList.GetGroupByRow(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 780, 865), 714, '˿'), false, '˞', 671);
            LongShortPremiumIntelligence.PremiumIntelligenceData.SetRowMetrics(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 326, 299), 1, 152, 'å');
            SetNoRowsText(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 703, 722), frmVolatilityCalculator.LookupString(typeof(AnalysisGridPanel.DelegateCache), 0, 518044670), 609, 607);
            ctlVolatilityCalculator.ClearGridSorting(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 646, 747), 936, 1016);

            // With these defaults, MaximumValue becomes 5.0 and Volatility becomes 20.0 on the
            // next two lines.
            StdDev = 5.0;
            lowerBound = 20.0;

            simulationState.MaximumValue = StdDev;
            Volatility = lowerBound;

            ctlOptionEvaluatorChart3D.SetDoubleInputValue(simulationState.StrikeInput, 100.0, 749, 748);
            ProbabilityMapCalculator.SetIntegerValue(simulationState.StrikeCountInput, 30, 675, 746);

            ctlOptionEvaluatorChart3D.SetDoubleInputValue(StdDevInput, StdDev, 234, 235);
            ctlOptionEvaluatorChart3D.SetDoubleInputValue(simulationState.VolatilityInput, 110.0, 825, 824);

            ctlOptionEvaluatorChart3D.SetDoubleInputValue(DownsideBepInput, 90.0, 868, 869);

            // Only the parameterless constructor applies ApplyNumericLock to VolatilityInput and
            // DownsideBepInput.
            Properties.Resources.ApplyNumericLock(simulationState.VolatilityInput, true, 'ř', 290);
            Properties.Resources.ApplyNumericLock(DownsideBepInput, true, '\u0011', 106);

            ProbabilityMapCalculator.SetIntegerValue(simulationState.VolatilityCountInput, 3000, 490, 419);

            // Starts the volatility slider at 500.
            LongShortPremiumIntelligence.SymbolDefinitionList.SetSliderValue(volatilitySlider, 500, 287, 'ş');

            // Derives the tab gradient from the tab strip's colour and passes SetColors a
            // one-element array holding the generated base colour.
            var tabGradient = ctlVolatilityCalculator.GetSuperTabGradient(
                LongShortPremiumIntelligence.SymbolDefinitionList.GetTabStripColor(simulationState.MainTabs, 768, '̊'), '̅', '̫');
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = PayoffChartPanel.GetMetroColorParameters('Ƭ', 472);
            ctlOptionEvaluatorChart2D.SetColors(
                tabGradient,
                new[]
                {
                    ctlOptionEvaluator.GetBaseColor(ref colorParameters, 'ʵ', 650)
                },
                'M', '\u0014');
            var controlBoxColors = LongShortPremiumIntelligence.PremiumIntelligenceData.GetControlBoxColors(
                LongShortPremiumIntelligence.SymbolDefinitionList.GetTabStripColor(simulationState.MainTabs, 456, 'ǂ'), 844, 806);
            colorParameters = PayoffChartPanel.GetMetroColorParameters('ū', 287);
            // Chooses the control-box colour from the luminance of a second base colour. A
            // luminance above 127, such as 200, selects BuildColor; 127 or below, such as 100,
            // selects PickColor.
            PremiumEntryList.SetTabBoxImage(
                controlBoxColors,
                PremiumEntryList.GetColorLuminance(ctlOptionEvaluator.GetBaseColor(ref colorParameters, '̮', 785), 544, 'Ȁ') > 127
                    ? ctlVolatilityCalculator.BuildColor(685, 735)
                    : CtlAnalysisChartSettingsAxis.PickColor('Ǭ', 425),
                'û',
                'Ò');

            // Clearing the combo box before adding the two resource texts leaves exactly two
            // entries, whatever the designer put there, so SelectedIndex 0 selects the first of
            // them.
            CtlAnalysisChartSettingsAxis.SetSelectedTabIndex(simulationState.MainTabs, 0, 1019, 'ζ');
            Resources.ctlStrategyEvaluator.GetComboItems(simulationState.ResultComboBox, 2, 69).Clear();
            Resources.ctlStrategyEvaluator.GetComboItems(simulationState.ResultComboBox, 922, 989).Add(Resources.ctlMontecarlo.LookupResourceText());
            Resources.ctlStrategyEvaluator.GetComboItems(simulationState.ResultComboBox, 816, 887).Add(Resources.ctlMontecarlo.LookupResourceAlternate());
            simulationState.ResultComboBox.SelectedIndex = 0;

            // Dictionary.Add throws ArgumentException on a repeated key, so each pair must be
            // added only once per instance. ResultChart must also have series up to index 7, or
            // the indexer throws.
            seriesMap.Add(simulationState.ResultChart.Series[3], simulationState.ResultChart.Series[2]);
            seriesMap.Add(simulationState.ResultChart.Series[2], simulationState.ResultChart.Series[3]);

            seriesMap.Add(simulationState.ResultChart.Series[5], simulationState.ResultChart.Series[4]);
            seriesMap.Add(simulationState.ResultChart.Series[4], simulationState.ResultChart.Series[5]);

            seriesMap.Add(simulationState.ResultChart.Series[7], simulationState.ResultChart.Series[6]);
            seriesMap.Add(simulationState.ResultChart.Series[6], simulationState.ResultChart.Series[7]);

            // Each handler is attached exactly once. Attaching one again would make it run twice
            // for each event.
            simulationState.ResultChart.MouseLeave += OnResetClicked;
            simulationState.ResultChart.MouseMove += OnMouseDownTrend;

            simulationState.ResultChart.PrePaint += OnChartPaint;
            simulationState.ResultChart.CustomizeLegend += OnCustomizeLegend;

            simulationState.ResultChart.MouseUp += ChartMouseClick;

            // Runs only after the handlers are attached and seriesMap is filled.
            InitializeChartSeries();

            // PostMessage puts the message on the control's queue and returns at once. It is
            // handled by the window procedure only after the constructor and the current message
            // have finished, so the control is fully built by then.
            UIExtensions.PostMessage(nativeHandle, 1026, System.IntPtr.Zero, System.IntPtr.Zero);
        }

        /// <summary>
        /// Starts the control from caller values: the price, the standard deviation, the historical
        /// volatility, both break-even points, the day count, the trend and the digit count.
        /// </summary>
        public ctlMontecarlo(double initialPrice, double stddev, double historicalVolatility, double downsideBEP, double upsideBEP, int days, double trend, int digits)
        {
            simulationState.RowCount = -1;
            simulationState.ColumnCount = 4;
            simulationState.PrimaryColor = LongShortPremiumIntelligence.AddOptionToStrategyEventArgs.ResolveStatusColor(175, 227);
            simulationState.SecondaryColor = CtlAnalysisChartSettingsAxis.PickColor('̂', 839);

            InitializeComponent();

            LongShortPremiumIntelligence.SerializationSupport.InitializeControl(this, 346, 'ŏ');
            if (!LongShortPremiumIntelligence.PremiumIntelligenceData.FocusIfReady(this, 440, 'ƫ'))
                this.CreateHandle();

            nativeHandle = new System.Runtime.InteropServices.HandleRef(this, Handle);

            simulator = new Montecarlo.Montecarlo();
            // Progress is reported through PostHorizontalScroll here.
            simulationState.ProgressCallback = PostHorizontalScroll;

            CtlAnalysisChartSettingsAxis.SetControlFont(simulationState.ResultGrid, FrmExportSettings.GetControlFont(this, 960, 896), 36, 57);
            DpdCalculator.SetRowHeaders(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 948, 985), true, 'x', 38);
            Properties.Resources.ApplyGridPanelFlags(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 796, 881), false, 'Ň', 329);
            ctlVolatilityCalculator.SetGridReadOnly(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 954, 983), true, 'ȓ', 'ɢ');
            Resources.ctlMarketStrategy.ApplyGridPanelFilterSettings(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 629, 536), false, 737, 'ʷ');
            LongShortPremiumIntelligence.SerializationSupport.SetControlVisibility(simulationState.ResultGrid, false, 987, 1017);
            SerializationSupport.SetVisible(LongShortPremiumIntelligence.SymbolDefinitionList.GetGroupByRow(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 382, 275), 494, 'Ǜ'), false, 'Ɣ', 469);
            LongShortPremiumIntelligence.PremiumIntelligenceData.SetRowMetrics(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 236, 129), 1, 641, '˼');
            SetNoRowsText(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 86, 59), frmVolatilityCalculator.LookupString(typeof(AnalysisExportControl.PointSelectors), 2, 518044668), 479, 481);
            ctlVolatilityCalculator.ClearGridSorting(PayoffChartPanel.GetPrimaryGrid(simulationState.ResultGrid, 12, 97), 395, 475);

            // The digit count replaces the ColumnCount of 4 set at the start. MaximumValue and
            // Volatility take the raw arguments, while StdDev and lowerBound take transformed
            // ones. For example, stddev 2.5 puts 2.5 in MaximumValue and StdDevInput, and
            // ApplyMathFunction(2.5) in StdDev.
            simulationState.ColumnCount = digits;
            simulationState.MaximumValue = stddev;
            Volatility = historicalVolatility;
            StdDev = PayoffChartPanel.ApplyMathFunction(stddev, 532, 639);
            lowerBound = PayoffChartPanel.ApplyMathFunction(historicalVolatility, 17, 122);

            ctlOptionEvaluatorChart3D.SetDoubleInputValue(simulationState.StrikeInput, initialPrice, 432, 433);
            ProbabilityMapCalculator.SetIntegerValue(simulationState.StrikeCountInput, days, 820, 893);
            ctlOptionEvaluatorChart3D.SetDoubleInputValue(StdDevInput, stddev, 213, 212);

            // The break-even values go through the DownsideBEP and UpsideBEP property setters; the
            // input locking of the other constructor is not applied.
            this.DownsideBEP = downsideBEP;
            this.UpsideBEP = upsideBEP;
            ProbabilityMapCalculator.SetIntegerValue(simulationState.VolatilityCountInput, 3000, 182, 255);

            // Replaces upperBound's NaN default with the caller's trend.
            upperBound = trend;

            // Calls OnSliderMoved directly, after the price, days, deviation and break-even values
            // are set and before the tabs are styled. This constructor never sets the slider value
            // itself.
            OnSliderMoved(this, EventArgs.Empty);

            var tabGradient = ctlVolatilityCalculator.GetSuperTabGradient(
                LongShortPremiumIntelligence.SymbolDefinitionList.GetTabStripColor(simulationState.MainTabs, 813, '̧'), 'Ⱦ', 'Ȑ');
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = PayoffChartPanel.GetMetroColorParameters('d', 16);
            ctlOptionEvaluatorChart2D.SetColors(
                tabGradient,
                new[]
                {
                    ctlOptionEvaluator.GetBaseColor(ref colorParameters, 'Ȫ', 533)
                },
                'ʝ', '˄');
            var controlBoxColors = LongShortPremiumIntelligence.PremiumIntelligenceData.GetControlBoxColors(
                LongShortPremiumIntelligence.SymbolDefinitionList.GetTabStripColor(simulationState.MainTabs, 558, 'Ȥ'), 450, 424);
            colorParameters = PayoffChartPanel.GetMetroColorParameters('U', 33);
            PremiumEntryList.SetTabBoxImage(
                controlBoxColors,
                PremiumEntryList.GetColorLuminance(ctlOptionEvaluator.GetBaseColor(ref colorParameters, 'ȗ', 552), 667, 'ʻ') > 127
                    ? ctlVolatilityCalculator.BuildColor(731, 681)
                    : CtlAnalysisChartSettingsAxis.PickColor('ʁ', 708),
                'Ǚ',
                'ǰ');

            CtlAnalysisChartSettingsAxis.SetSelectedTabIndex(simulationState.MainTabs, 0, 3, 'N');
            Resources.ctlStrategyEvaluator.GetComboItems(simulationState.ResultComboBox, 215, 144).Clear();
            Resources.ctlStrategyEvaluator.GetComboItems(simulationState.ResultComboBox, 36, 99).Add(Resources.ctlMontecarlo.LookupResourceText());
            Resources.ctlStrategyEvaluator.GetComboItems(simulationState.ResultComboBox, 920, 991).Add(Resources.ctlMontecarlo.LookupResourceAlternate());
            // Selects the first combo entry through a helper rather than by setting SelectedIndex
            // directly.
            Resources.ctlMarketStrategy.SetSelectedIndex(simulationState.ResultComboBox, 0, 444, 458);

            // Same three two-way series pairs as in the parameterless constructor, with the same
            // single-add rule.
            seriesMap.Add(simulationState.ResultChart.Series[3], simulationState.ResultChart.Series[2]);
            seriesMap.Add(simulationState.ResultChart.Series[2], simulationState.ResultChart.Series[3]);

            seriesMap.Add(simulationState.ResultChart.Series[5], simulationState.ResultChart.Series[4]);
            seriesMap.Add(simulationState.ResultChart.Series[4], simulationState.ResultChart.Series[5]);

            seriesMap.Add(simulationState.ResultChart.Series[7], simulationState.ResultChart.Series[6]);
            seriesMap.Add(simulationState.ResultChart.Series[6], simulationState.ResultChart.Series[7]);

            // Attaches the same five chart handlers as the parameterless constructor, each exactly
            // once.
            simulationState.ResultChart.MouseLeave += OnResetClicked;
            simulationState.ResultChart.MouseMove += OnMouseDownTrend;

            simulationState.ResultChart.PrePaint += OnChartPaint;
            simulationState.ResultChart.CustomizeLegend += OnCustomizeLegend;

            simulationState.ResultChart.MouseUp += ChartMouseClick;

            InitializeChartSeries();

            // As in the parameterless constructor, posts message 1026 last, so it is handled only
            // after construction has finished.
            UIExtensions.PostMessage(nativeHandle, 1026, System.IntPtr.Zero, System.IntPtr.Zero);
        }

    }
}
