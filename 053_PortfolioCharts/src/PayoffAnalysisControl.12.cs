/*
 * A WinForms control that keeps its state in a HedgeSettingsModel object and shows results in a
 * read-only grid. Most public properties read and write that model directly, and the FontSettings
 * setter also re-runs the font handling. The constructor creates the model first, because every
 * later step writes into it. It then builds the layout, makes sure a window handle exists, styles
 * the grid and picks colours from the current canvas brightness. Dispose cancels any pending
 * cancellation source and drops the model's data references.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using beeSettings;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl : UserControl
    {
        #region Static

        static readonly Color DefaultColor;
        static readonly Color HighColor;
        static readonly Color AccentColor;

        #endregion
        #region Members

        /// <summary>
        /// Starts holding null; the control's AnalysisData is kept inside a ThreadSafeObject
        /// wrapper.
        /// </summary>
        readonly ThreadSafeObject<AnalysisData> snapshot;
        /// <summary>
        /// Created as false in the constructor.
        /// </summary>
        readonly ThreadSafeBool busyFlag;
        /// <summary>
        /// Created empty in the constructor, keyed by string; it is a separate dictionary from
        /// settings.OptionInputs.
        /// </summary>
        readonly Dictionary<string, OptionEvaluatorInput> inputsByKey;
        readonly Dictionary<string, PayoffRange> payoffRangesByKey;
        /// <summary>
        /// Starts as the empty string, then ends up holding the CSS-formatted second theme colour
        /// (Red or Coral) built near the end of the constructor.
        /// </summary>
        readonly string inputKey;

        OptionEvaluatorInput evaluatorInput;
        Dictionary<string, List<AnalysisPointData>> analysisPoints;
        List<AnalysisMeasureType> measureTypes;
        /// <summary>
        /// Backs ActiveOptionInput; it is kept on the control itself, apart from OptionInput, which
        /// lives in settings.
        /// </summary>
        OptionEvaluatorInput evaluatorInput2;

        IContainer components;
        beeSuperGrid superGrid;
        PanelEx panel;
        beeTableLayoutPanel layoutPanel;
        Label headerLabel;
        ProgressBarX progressBar;
        Label statusLabel;
        /// <summary>
        /// Shared model behind Portfolio, OptionInput, FontSettings and AxisSettings, and also
        /// holds colours, ranges, the handle and the cancellation source.
        /// </summary>
        IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.HedgeSettingsModel settings;

        #endregion
        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get
            {
                return settings.PortfolioData;
            }
            set
            {
                settings.PortfolioData = value as PortfolioData;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput ActiveOptionInput
        {
            get
            {
                return evaluatorInput2;
            }
            set
            {
                evaluatorInput2 = value;
            }
        }

        /// <summary>
        /// OptionEvaluator Input
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionEvaluatorInput OptionInput
        {
            get
            {
                return settings.OptionEvaluatorInput;
            }
            set
            {
                settings.OptionEvaluatorInput = value as OptionEvaluatorInput;
            }
        }

        /// <summary>
        /// Filled in the constructor from AnalysisPointData.LoadOutputsDefaultConfiguration; the
        /// setter swaps the list reference and does not copy it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<AnalysisMeasureType> MeasureTypes
        {
            get
            {
                return measureTypes;
            }

            set
            {
                measureTypes = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FontData FontSettings
        {
            get
            {
                return settings.FontData;
            }
            set
            {
                settings.FontData = value as FontData;

                // Runs after the new FontData is stored, so ProcessFontSettings works on the new
                // value rather than the old one.
                ProcessFontSettings();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Chart3DAxisInput AxisSettings
        {
            get
            {
                return settings.Chart3DAxisInput;
            }
            set
            {
                // Only stores the value; unlike FontSettings, it triggers no refresh here.
                settings.Chart3DAxisInput = value;
            }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Order matters: settings must exist before any field in it is written, and the handle
        /// must exist before it is stored in settings.Handle.
        /// </summary>
        public PayoffAnalysisControl()
        {
            settings = new IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.HedgeSettingsModel();
            snapshot = new ThreadSafeObject<AnalysisData>(null);
            busyFlag = new ThreadSafeBool(false);
            inputsByKey = new Dictionary<string, OptionEvaluatorInput>();
            settings.OptionInputs = new Dictionary<string, OptionEvaluatorInput>();
            payoffRangesByKey = new Dictionary<string, PayoffRange>();
            // These empty strings are placeholders; the theme-dependent colour strings replace
            // them further down.
            settings.ProfitBackColor = string.Empty;
            inputKey = string.Empty;
            settings.BlackForegroundColor = string.Empty;
            // Price is the default 3D axis until AxisSettings is set.
            settings.Chart3DAxisInput = Chart3DAxisInput.Price;

            // Runs before the grid setup below, which uses superGrid and panel.
            BuildLayout();
            CreateControl();

            // Makes sure a window handle exists before Handle is wrapped in a HandleRef for
            // settings.
            if (!IsHandleCreated)
                CreateHandle();

            settings.Handle = new HandleRef(this, Handle);
            measureTypes = AnalysisPointData.LoadOutputsDefaultConfiguration();

            superGrid.Font = Font;
            superGrid.PrimaryGrid.UseAlternateRowStyle = true;
            superGrid.PrimaryGrid.ShowRowHeaders = false;
            superGrid.PrimaryGrid.ReadOnly = true;
            superGrid.PrimaryGrid.ShowToolTips = true;
            superGrid.AllowDrop = false;
            superGrid.PrimaryGrid.GroupByRow.Visible = false;
            // An empty grid shows no placeholder message.
            superGrid.PrimaryGrid.NoRowsText = "";
            superGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.None;
            superGrid.PrimaryGrid.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.Select;
            // Each of the four selected cell states (read-only or not, with or without mouse-over)
            // gets the base theme colour as border colour with a thickness of 2 but a None
            // pattern, and the canvas colour as a flat two-stop background.
            superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderPattern = new BorderPattern(LinePattern.None);
            superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderColor = new BorderColor(StyleManager.MetroColorGeneratorParameters.BaseColor);
            superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.BorderThickness = new Thickness(2);
            superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.BorderPattern = new BorderPattern(LinePattern.None);
            superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.BorderColor = new BorderColor(StyleManager.MetroColorGeneratorParameters.BaseColor);
            superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.BorderThickness = new Thickness(2);
            superGrid.DefaultVisualStyles.CellStyles.Selected.BorderPattern = new BorderPattern(LinePattern.None);
            superGrid.DefaultVisualStyles.CellStyles.Selected.BorderColor = new BorderColor(StyleManager.MetroColorGeneratorParameters.BaseColor);
            superGrid.DefaultVisualStyles.CellStyles.Selected.BorderThickness = new Thickness(2);
            superGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.BorderPattern = new BorderPattern(LinePattern.None);
            superGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.BorderColor = new BorderColor(StyleManager.MetroColorGeneratorParameters.BaseColor);
            superGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.BorderThickness = new Thickness(2);
            superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.Background.Color1 = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelected.Background.Color2 = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.Background.Color1 = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            superGrid.DefaultVisualStyles.CellStyles.ReadOnlySelectedMouseOver.Background.Color2 = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            superGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1 = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            superGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color2 = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            superGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.Background.Color1 = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            superGrid.DefaultVisualStyles.CellStyles.SelectedMouseOver.Background.Color2 = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            // The panel starts hidden.
            panel.Visible = false;

            Color luminance1;
            Color luminance2;
            Color luminance3;

            // A canvas whose Luminance() exceeds 127 counts as light and gets the darker Green,
            // Red and Black. Otherwise the canvas counts as dark and gets PaleGreen, Coral and
            // White so the text stays readable.
            if (StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
            {
                luminance1 = Color.Green;
                luminance2 = Color.Red;
                luminance3 = Color.Black;
            }
            else
            {
                luminance1 = Color.PaleGreen;
                luminance2 = Color.Coral;
                luminance3 = Color.White;
            }

            // FromArgb(0, c) keeps the RGB channels but sets alpha to 0, so ToArgb returns only
            // the RGB bits. For example, Color.Green (0,128,0) gives 0x00008000, which is 32768,
            // before it is formatted with CSS_COLOR_FORMAT.
            settings.ProfitBackColor = string.Format(DataFeedSettings.CSS_COLOR_FORMAT, Color.FromArgb(0, luminance1).ToArgb());
            inputKey = string.Format(DataFeedSettings.CSS_COLOR_FORMAT, Color.FromArgb(0, luminance2).ToArgb());
            settings.BlackForegroundColor = string.Format(DataFeedSettings.CSS_COLOR_FORMAT, Color.FromArgb(0, luminance3).ToArgb());

            // Runs last, once the grid font and colours are in place.
            ProcessFontSettings();
        }

        #endregion
        #region Protected

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                // Cancels any work tied to the token, then clears the reference so a second
                // Dispose call skips this step.
                if (settings.CancellationTokenSource != null)
                {
                    settings.CancellationTokenSource.Cancel();
                    settings.CancellationTokenSource = null;
                }

                // The list is emptied before the reference is dropped, so any other holder of the
                // same list also sees it empty.
                if (settings.AnalysisPoints != null)
                {
                    settings.AnalysisPoints.Clear();
                    settings.AnalysisPoints = null;
                }

                // Releases the portfolio, the evaluator input and all four ranges held by the
                // model so they are no longer reachable through this control.
                settings.PortfolioData = null;
                evaluatorInput = null;
                settings.EvaluatorInput = null;
                settings.CurrentRange = null;
                settings.LowerRange = null;
                settings.UpperRange = null;
                settings.SelectedRange = null;
            }

            // Always called, whether disposing is true or false.
            base.Dispose(disposing);
        }

        #endregion
    }
}
