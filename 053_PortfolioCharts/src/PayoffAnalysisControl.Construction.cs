/*
 * Sets up a control that pairs a styled grid with a hidden chart panel, and releases its resources
 * on dispose. Most public properties pass straight through to the chartHost view state. The
 * constructor fills that state with empty defaults, builds the designer components, then styles
 * the grid and sets chart label colours that suit the current canvas colour. Its last step is
 * ConfigureChart, which the FontSettings setter also calls again after any later font change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Portfolio.Import;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    using galdaLio.Analysis;
    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        /// <summary>
        /// Pairs this control with its window handle; it is set once in the constructor, after the
        /// handle has been created.
        /// </summary>
        private readonly HandleRef ChartHandle;

        /// <summary>
        /// Guards the shared analysis inputs; it starts out holding null.
        /// </summary>
        private readonly ThreadSafeObject<AnalysisInputs> threadSafeState;

        private static readonly Color ActiveColor;

        private static readonly Color GridColor;

        private static readonly Color FallbackColor;

        /// <summary>
        /// Cleared and released in Dispose; it stays null until other code assigns it.
        /// </summary>
        private List<AnalysisPointData> analysisPoints;

        private OptionEvaluatorInput optionInput;

        private Dictionary<string, OptionEvaluatorInput> optionInputsByName;

        private Dictionary<string, OptionEvaluatorInput> optionInputCache;

        private Dictionary<string, PayoffRange> payoffRanges;

        private PayoffRange currentPayoff;

        /// <summary>
        /// Holds the target ("Bersaglio") label built in the constructor; the empty value set
        /// earlier is replaced there.
        /// </summary>
        private string fallbackText;

        /// <summary>
        /// Disposed and set to null in Dispose, so a later null check there skips it.
        /// </summary>
        private CancellationTokenSource cancelSource;

        private FontData axisFont;

        private OptionEvaluatorInput evaluatorInput;

        private beeSuperGrid superGrid;

        private PanelEx chartPanel;

        private Label statusLabel;

        private BloombergImportForm.ViewState chartHost;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            // Reads and writes go straight to chartHost, so this control keeps no copy of its own.
            get => chartHost.Portfolio;
            set => chartHost.Portfolio = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput SelectedOption
        {
            // Stored in its own field, separate from chartHost.EvaluatorInput; Dispose clears only
            // the chartHost one.
            get => evaluatorInput;
            set => evaluatorInput = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public OptionEvaluatorInput OptionInput
        {
            get => chartHost.OptionInput;
            set => chartHost.OptionInput = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<AnalysisMeasureType> MeasureTypes
        {
            get => chartHost.MeasureTypes;
            set => chartHost.MeasureTypes = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FontData FontSettings
        {
            get => axisFont;
            // Every assignment reconfigures the chart at once, even if the same font is assigned
            // again.
            set
            {
                axisFont = value;
                ConfigureChart();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Chart3DAxisInput AxisInput
        {
            get => chartHost.AxisInput;
            set => chartHost.AxisInput = value;
        }

        public PayoffAnalysisControl()
        {
            // These defaults are set before InitializeComponent, so they are in place before the
            // designer components exist.
            this.threadSafeState = new ThreadSafeObject<AnalysisInputs>(null);
            this.chartHost.IsRunning = new ThreadSafeBool(false);

            this.optionInputsByName = new Dictionary<string, OptionEvaluatorInput>();
            this.optionInputCache = new Dictionary<string, OptionEvaluatorInput>();
            this.payoffRanges = new Dictionary<string, PayoffRange>();
            this.chartHost.SelectedName = string.Empty;
            this.fallbackText = string.Empty;
            this.chartHost.Title = string.Empty;
            this.chartHost.AxisInput = Chart3DAxisInput.Spot;

            // Creates superGrid and chartPanel; every grid and panel step below depends on this
            // call coming first.
            this.InitializeComponent();
            ChartHelper.ApplyDefaultStyle<Control>(this, 'Ŝ', 381);
            // The handle must exist before the HandleRef is built from base.Handle below.
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }

            this.ChartHandle = new HandleRef(this, base.Handle);
            // Replaces any measure list with the default configuration each time a control is
            // built.
            this.chartHost.MeasureTypes = AnalysisPointData.LoadOutputsDefaultConfiguration();

            // Makes the grid use the same font as the control.
            this.superGrid.Font = this.Font;
            HedgeSettingsForm.ApplyGridPanelOptions(this.superGrid.PrimaryGrid, true, 649, 679);
            HedgeSettingsForm.ApplyGridPanelOptions(this.superGrid.PrimaryGrid, false, 917, 954);
            ChartHelper.SetContainerFlag<GridContainer>(this.superGrid.PrimaryGrid, true, 193, '¨');
            GallalorImportPhysical.SetPanelFlag<GridPanel>(this.superGrid.PrimaryGrid, true, 481, 445);
            IxroLio.Portfolio.Properties.Resources.SetControlFlag<Control>(this.superGrid, false, 501, 506);
            VarSettingsControl.SetElementFlag<GridElement>(this.superGrid.PrimaryGrid.GroupByRow, false, 812, 851);
            PortfolioSettingsPanel3.GridPanelHelper(this.superGrid.PrimaryGrid,
                IxroLio.Portfolio.Properties.Resources.DecodeString(5, 1854806366, 1L), '˪', 715);
            // Turns off automatic column sizing, and a header click selects instead of using the
            // grid's default behaviour.
            this.superGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.None;
            this.superGrid.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.Select;

            // The four selected states (read-only or not, with or without mouse-over) all get the
            // same border: base colour, LinePattern.None and thickness 2.
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderColor = new BorderColor(StyleManager.MetroColorGeneratorParameters.BaseColor);
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderPattern = new BorderPattern(LinePattern.None);
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderThickness = new Thickness(2);

            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.BorderColor = new BorderColor(StyleManager.MetroColorGeneratorParameters.BaseColor);
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.BorderPattern = new BorderPattern(LinePattern.None);
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.BorderThickness = new Thickness(2);

            this.superGrid.DefaultVisualStyles.CellStyles.Selected.BorderColor = new BorderColor(StyleManager.MetroColorGeneratorParameters.BaseColor);
            this.superGrid.DefaultVisualStyles.CellStyles.Selected.BorderPattern = new BorderPattern(LinePattern.None);
            this.superGrid.DefaultVisualStyles.CellStyles.Selected.BorderThickness = new Thickness(2);

            this.superGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.BorderColor = new BorderColor(StyleManager.MetroColorGeneratorParameters.BaseColor);
            this.superGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.BorderPattern = new BorderPattern(LinePattern.None);
            this.superGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.BorderThickness = new Thickness(2);

            // Both gradient colours of each selected state are set to the canvas colour, so a
            // selected cell is filled with one flat canvas colour and no gradient.
            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.Background.Color1 =
                StyleManager.MetroColorGeneratorParameters.CanvasColor;

            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.Background.Color2 =
                StyleManager.MetroColorGeneratorParameters.CanvasColor;

            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.Background.Color1 =
                StyleManager.MetroColorGeneratorParameters.CanvasColor;

            this.superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.Background.Color2 =
                StyleManager.MetroColorGeneratorParameters.CanvasColor;

            this.superGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1 =
                StyleManager.MetroColorGeneratorParameters.CanvasColor;

            this.superGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color2 =
                StyleManager.MetroColorGeneratorParameters.CanvasColor;

            this.superGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.Background.Color1 =
                StyleManager.MetroColorGeneratorParameters.CanvasColor;

            this.superGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.Background.Color2 =
                StyleManager.MetroColorGeneratorParameters.CanvasColor;

            // The chart panel starts hidden and is shown only by code outside this constructor.
            this.chartPanel.Visible = false;

            Color portfolioColor;
            Color targetColor;
            Color curveColor;
            Color canvasColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // A canvas luminance above 127 counts as light and gets dark label colours (Green,
            // Red, Black); otherwise the light set (PaleGreen, Coral, White) is used, so the
            // labels stay readable.
            if (canvasColor.Luminance() > 127)
            {
                portfolioColor = Color.Green;
                targetColor = Color.Red;
                curveColor = Color.Black;
            }
            else
            {
                portfolioColor = Color.PaleGreen;
                targetColor = Color.Coral;
                curveColor = Color.White;
            }

            // FromArgb with alpha 0 leaves only the RGB bits in ToArgb; for example, Color.Green
            // (0,128,0) gives 0x00008000, which is 32768. That number is formatted into the label
            // and replaces the empty SelectedName set earlier.
            this.chartHost.SelectedName = string.Format("red(Portafoglio)=#{0}",
                Color.FromArgb(0, portfolioColor).ToArgb().ToString(ChartPartControl2.DecodeString(0, 1813050187, typeof(RegionCodeMap.Selectors), 4L)));
            this.fallbackText = string.Format("red(Bersaglio)=#{0}",
                Color.FromArgb(0, targetColor).ToArgb().ToString(ChartPartControl2.DecodeString(4, 1813050191, typeof(CorrelationSettingsControl), 6L)));
            // The volatility-curve label goes into chartHost.Title in the same way, replacing the
            // empty title set earlier.
            this.chartHost.Title = string.Format("red(Curva volatilità)=#{0}",
                Color.FromArgb(0, curveColor).ToArgb().ToString(ChartPartControl2.DecodeString(5, 1813050190, typeof(PortfolioChartControl2.DateFilter), 2L)));

            // Runs after all three label strings are built, so the chart is configured with the
            // final labels and colours.
            this.ConfigureChart();
        }

        /// <summary>
        /// Managed resources are freed only when disposing is true; base.Dispose runs in both
        /// cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each release is guarded by a null check and then set to null, so a second
                // Dispose call skips what was already released.
                if (this.chartHost.Components != null)
                {
                    this.chartHost.Components.Dispose();
                    this.chartHost.Components = null;
                }

                if (this.cancelSource != null)
                {
                    this.cancelSource.Dispose();
                    this.cancelSource = null;
                }

                if (this.analysisPoints != null)
                {
                    this.analysisPoints.Clear();
                    this.analysisPoints = null;
                }

                // Drops references to the portfolio, inputs and payoff ranges so they are no
                // longer held through this control.
                this.chartHost.Portfolio = null;
                this.optionInput = null;
                this.chartHost.EvaluatorInput = null;
                this.chartHost.PrimaryPayoffRange = null;
                this.chartHost.SecondaryPayoffRange = null;
                this.currentPayoff = null;
                this.chartHost.TertiaryPayoffRange = null;
            }

            base.Dispose(disposing);
        }
    }
}
