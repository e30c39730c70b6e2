/*
 * A WinForms part control that shows analysis results in a read-only grid alongside a chart work
 * state, and sets up the grid's look and its coloured label texts in its constructor. Evaluator
 * inputs and font data live in this control's own fields, while measure types and the axis input
 * pass straight through to the chart work state. A pending analysis state sits in a thread-safe
 * holder until a custom window message takes it out and renders it on the window's thread. A
 * second message drives the progress bar, and Dispose drops the chart work state's data and ranges
 * before the base class runs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using galdaLio.Analysis;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Tools;
using IxroLio.Tools.LongShortPremiumIntelligence;
using IxroLio.UI;

namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisExportControl : AbstractPartControl
    {
        /// <summary>
        /// Pending state shared between threads; WndProc swaps it for null when it renders it, so
        /// the same state is not rendered twice.
        /// </summary>
        private readonly ThreadSafeObject<AnalysisState> analysisState;
        private static readonly Color highlightColor;
        private static readonly Color borderColor;
        private static readonly Color headerColor;
        private readonly ThreadSafeBool isRunning;
        private PayoffRange payoffRange;
        /// <summary>
        /// These three texts start empty and are replaced in the constructor with format strings
        /// filled with a colour chosen for the current theme.
        /// </summary>
        private readonly string bullishText;
        private readonly string bearishText;
        private readonly string displayName;
        private OptionEvaluatorInput evaluatorInput2;
        private OptionEvaluatorInput evaluatorInput;
        private FontData fontData;
        private IContainer components;
        private beeSuperGrid superGrid;
        private DevComponents.DotNetBar.PanelEx busyPanel;
        private beeTableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label titleLabel;
        private CtlPremiumIntelligence.ChartWorkState premiumControl;

        /// <summary>
        /// Browsable(false) with Hidden serialization keeps these runtime-only properties out of
        /// the designer's property grid and out of generated designer code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput EvaluatorInput
        {
            get
            {
                // This property is backed by evaluatorInput2, while SecondaryEvaluatorInput is
                // backed by evaluatorInput, so the field names do not match the property names.
                return this.evaluatorInput2;
            }
            set
            {
                this.evaluatorInput2 = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput SecondaryEvaluatorInput
        {
            get
            {
                return this.evaluatorInput;
            }
            set
            {
                this.evaluatorInput = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<AnalysisMeasureType> MeasureTypes
        {
            get
            {
                // No local copy is kept; reads and writes go straight to the chart work state.
                return this.premiumControl.MeasureTypes;
            }
            set
            {
                this.premiumControl.MeasureTypes = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FontData FontSettings
        {
            get
            {
                return this.fontData;
            }
            set
            {
                this.fontData = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Chart3DAxisInput AxisInput
        {
            get
            {
                // Like MeasureTypes, this forwards to the chart work state rather than storing a
                // value here.
                return this.premiumControl.AxisInput;
            }
            set
            {
                this.premiumControl.AxisInput = value;
            }
        }

        public AnalysisExportControl()
        {
            this.analysisState = new ThreadSafeObject<AnalysisState>(null);
            this.isRunning = new ThreadSafeBool(false);
            this.bullishText = string.Empty;
            this.bearishText = string.Empty;
            this.displayName = string.Empty;
            // The axis input is set to Spot before InitializeComponent runs.
            this.premiumControl.AxisInput = Chart3DAxisInput.Spot;
            this.InitializeComponent();
            this.DoubleBuffered = true;
            // Forcing the handle to exist makes sure the window can receive messages, such as
            // those handled in WndProc, even before the control is shown.
            if (!this.IsHandleCreated)
            {
                this.CreateHandle();
            }
            // The measure types start from the default output configuration, and the setter passes
            // them on to the chart work state.
            this.MeasureTypes = AnalysisPointData.LoadOutputsDefaultConfiguration();
            this.superGrid.Font = this.Font;
            DpdCalculator.SetRowHeaders(this.superGrid.PrimaryGrid, true, 'Ǧ', 440);
            IxroLio.Tools.Properties.Resources.ApplyGridPanelFlags(this.superGrid.PrimaryGrid, false, 'á', 239);
            // The grid is read-only, which is why the ReadOnlySelected styles below govern how a
            // selected cell looks.
            this.superGrid.PrimaryGrid.ReadOnly = true;
            IxroLio.Tools.Resources.ctlMarketStrategy.ApplyGridPanelFilterSettings(this.superGrid.PrimaryGrid, true, 972, 'Κ');
            // The grid and the busy panel both start hidden, and RefreshView at the end of the
            // constructor updates the view from this starting state.
            this.superGrid.Visible = false;
            this.superGrid.PrimaryGrid.GroupByRow.Visible = false;
            this.superGrid.PrimaryGrid.NoRowsText = ctlMontecarlo.GetCachedString(5, 27, 300328066);
            this.superGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.None;
            this.superGrid.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.Select;
            VisualStyles<CellVisualStyle> cellStyles = this.superGrid.DefaultVisualStyles.CellStyles;
            // The four selected styles all get a solid 2-pixel border in the theme's base colour.
            // Their backgrounds are set to the canvas colour, so a selected cell differs from its
            // neighbours only by that border.
            cellStyles.ReadOnlySelected.BorderColor = new BorderColor(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor);
            cellStyles.ReadOnlySelected.BorderPattern = new BorderPattern(LinePattern.None);
            cellStyles.ReadOnlySelected.BorderThickness = new Thickness(2);
            cellStyles.ReadOnlySelectedMouseOver.BorderColor = new BorderColor(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor);
            cellStyles.ReadOnlySelectedMouseOver.BorderPattern = new BorderPattern(LinePattern.None);
            cellStyles.ReadOnlySelectedMouseOver.BorderThickness = new Thickness(2);
            cellStyles.Selected.BorderColor = new BorderColor(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor);
            cellStyles.Selected.BorderPattern = new BorderPattern(LinePattern.None);
            cellStyles.Selected.BorderThickness = new Thickness(2);
            cellStyles.SelectedMouseOver.BorderColor = new BorderColor(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor);
            cellStyles.SelectedMouseOver.BorderPattern = new BorderPattern(LinePattern.None);
            cellStyles.SelectedMouseOver.BorderThickness = new Thickness(2);
            cellStyles.ReadOnlySelected.Background.Color1 = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            cellStyles.ReadOnlySelected.Background.Color2 = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            cellStyles.ReadOnlySelectedMouseOver.Background.Color1 = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            cellStyles.ReadOnlySelectedMouseOver.Background.Color2 = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            cellStyles.Selected.Background.Color1 = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            cellStyles.Selected.Background.Color2 = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            cellStyles.SelectedMouseOver.Background.Color1 = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            cellStyles.SelectedMouseOver.Background.Color2 = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.busyPanel.Visible = false;
            Color color;
            Color color2;
            Color color3;
            // A canvas luminance above 127 means a light theme, so darker text colours are picked;
            // on a dark canvas the lighter PaleGreen, Coral and White are used.
            if (DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
            {
                color = Color.Green;
                color2 = Color.Red;
                color3 = Color.Black;
            }
            else
            {
                color = Color.PaleGreen;
                color2 = Color.Coral;
                color3 = Color.White;
            }
            // FromArgb(0, color) zeroes the alpha, so ToArgb yields just the RGB value. For
            // example, Color.Green (0, 128, 0) becomes 0x00008000, which is 32768, and that value
            // is then formatted into the text.
            this.bullishText = string.Format(PremiumIntelligenceData.LookupString(18, 5, 2000926518), Color.FromArgb(0, color).ToArgb().ToString(SymbolGridControl.DecodeString(151284032, 8, 6)));
            this.bearishText = string.Format(PremiumIntelligenceData.LookupString(28, 6, 2000926517), Color.FromArgb(0, color2).ToArgb().ToString(SymbolGridControl.DecodeString(151284041, 1, 14)));
            this.displayName = string.Format(PremiumIntelligenceData.LookupString(3, 5, 2000926518), Color.FromArgb(0, color3).ToArgb().ToString(SymbolGridControl.DecodeString(151284046, 6, 4)));
            this.RefreshView();
        }

        protected override void Dispose(bool disposing)
        {
            // Components and the point data are released only on an explicit dispose. Clearing the
            // list before nulling it also empties it for anyone else still holding a reference.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
                if (this.premiumControl.PointData != null)
                {
                    this.premiumControl.PointData.Clear();
                    this.premiumControl.PointData = null;
                }
                this.premiumControl.FirstInput = null;
                this.premiumControl.SecondInput = null;
                this.premiumControl.FirstRange = null;
                this.premiumControl.SecondRange = null;
            }
            // These two references are cleared whether or not the call came from an explicit
            // dispose.
            this.premiumControl.ThirdRange = null;
            this.payoffRange = null;
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // 1025 and 1026 lie just above WM_USER (1024), in the range set aside for
            // application-defined messages.
            if (m.Msg == 1025)
            {
                // WParam carries the value passed to ConfigureProgressBar and LParam carries the
                // progress bar's new value.
                IxroLio.Tools.SerializationSupport.ConfigureProgressBar(this.premiumControl.ProgressBar, m.WParam.ToInt32(), 837, '̓');
                this.premiumControl.ProgressBar.Value = m.LParam.ToInt32();
            }
            else if (m.Msg == 1026)
            {
                // Set(null) empties the shared holder, and its return value is what RenderState
                // renders.
                this.RenderState(this.analysisState.Set(null));
            }
            else
            {
                // Every other message goes to the base handler, so normal window behaviour still
                // works.
                base.WndProc(ref m);
            }
        }
    }
}
