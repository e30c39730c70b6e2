/*
 * Edits the colour, transparency and zero-strategy options of a portfolio's margins histogram
 * view. The constructor builds the controls, reads the current values from the portfolio's view
 * settings, and only then hooks the transparency inputs' change events. SaveSettings writes the
 * control values back into the settings object. Loading and saving both stop quietly when the
 * portfolio, its view settings or the histogram settings are null. The static members after the
 * event handlers are one-line generic wrappers around a single property access or framework call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using galdaLio;
using galdaLio.BloombergImport;
using galdaLio.Portfolio;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioMarginsSettingsControl : UserControl
    {
        /// <summary>
        /// Source of the settings being edited. While null, LoadSettings and SaveSettings do
        /// nothing, and Dispose clears it.
        /// </summary>
        protected PortfolioData Portfolio;
        private IContainer components;
        /// <summary>
        /// Grid holding every label and editor. InitializeComponent adds each control with two
        /// indices: labels use 1 as the first index, colour pickers 2 and transparency inputs 3.
        /// The second index runs from 1 (headers) to 9 (the exclude-zero checkbox).
        /// </summary>
        private beeUI.beeTableLayoutPanel layoutPanel;
        private Label colorHeaderLabel;
        private Label transparencyHeaderLabel;
        private Label marginsTopLabel;
        private Label marginsBackgroundLabel;
        private Label row4Label;
        private Label row5Label;
        private Label theoreticalLabel;
        private Label strategyAdjustedLabel;
        private Label portfolioAdjustedLabel;
        private Label excludeZeroStrategiesLabel;
        private CheckBoxX excludeZeroStrategiesCheckBox;
        private ColorPickerButton marginsTopColorPicker;
        private ColorPickerButton marginsBackgroundColorPicker;
        private ColorPickerButton row4ColorPicker;
        private ColorPickerButton row5ColorPicker;
        private ColorPickerButton theoreticalColorPicker;
        private ColorPickerButton strategyAdjustedColorPicker;
        private ColorPickerButton portfolioAdjustedColorPicker;
        /// <summary>
        /// Only the theoretical, strategy-adjusted and portfolio-adjusted rows have a transparency
        /// input. InitializeComponent limits each input to 0..255 and starts it at 255.
        /// </summary>
        private IntegerInput theoreticalTransparencyInput;
        private IntegerInput strategyAdjustedTransparencyInput;
        private IntegerInput portfolioAdjustedTransparencyInput;
        private PanelEx mainPanel;

        /// <summary>
        /// Hidden from designer serialization and the property grid, so the designer never stores a
        /// portfolio. Assigning a value reloads every control from the new portfolio.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Data
        {
            get
            {
                return this.Portfolio;
            }
            set
            {
                this.Portfolio = value;
                this.LoadSettings();
            }
        }

        /// <summary>
        /// InitializeComponent must run first because LoadSettings writes into the controls it
        /// creates. The change handlers are attached after the first load, so that load does not
        /// raise them. Later loads through Data do.
        /// </summary>
        public PortfolioMarginsSettingsControl(PortfolioData portfolio)
        {
            this.InitializeComponent();
            this.Portfolio = portfolio;
            this.LoadSettings();
            TextBuilder.SetValueChangedTrigger<NumericInputBase>(this.theoreticalTransparencyInput, eTriggerType.ValueChange, '\u0357', 820);
            SecurityImporterBase.ႤႤ<EventHandler, NumericInputBase>(this.theoreticalTransparencyInput, new EventHandler(this.OnTheoreticalTransparencyChanged), 381, 378);
            TextBuilder.SetValueChangedTrigger<NumericInputBase>(this.strategyAdjustedTransparencyInput, eTriggerType.ValueChange, ';', 797);
            SecurityImporterBase.ႤႤ<EventHandler, NumericInputBase>(this.strategyAdjustedTransparencyInput, new EventHandler(this.OnStrategyAdjustedTransparencyChanged), 994, 997);
            // The trigger is set to ValueChange before subscribing, so the handler runs as the
            // value changes.
            this.portfolioAdjustedTransparencyInput.ValueChangedTrigger = eTriggerType.ValueChange;
            this.portfolioAdjustedTransparencyInput.ValueChanged += new EventHandler(this.OnPortfolioAdjustedTransparencyChanged);
        }

        /// <summary>
        /// Disposes the designer container and drops the portfolio reference. The base control is
        /// disposed in both the disposing and finalizer paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                this.components = null;
                this.Portfolio = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies each stored histogram setting into its editor: seven colours, three
        /// transparencies and the checkbox. Five colours go through helper calls and two are
        /// assigned directly. If any lookup is null, the controls keep their current values, which
        /// after construction are the designer defaults.
        /// </summary>
        private void LoadSettings()
        {
            if (this.Portfolio == null)
            {
                return;
            }
            // The view settings are fetched here only to test for null. The next line fetches them
            // again to read the histogram settings.
            if (StrategyHedgeForm.GetViewSettings<PortfolioData>(this.Portfolio, 204, 252) == null)
            {
                return;
            }
            PortfolioViewMarginsHistogramSettings settings = BloombergStrategyImporter.GetMarginsHistogram<PortfolioViewSettings>(StrategyHedgeForm.GetViewSettings<PortfolioData>(this.Portfolio, 682, 666), '.', 25);
            // A portfolio with view settings but no histogram settings leaves every control
            // unchanged.
            if (settings != null)
            {
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor<ColorPickerButton>(this.marginsTopColorPicker, PortfolioSettingsControl2.ႨႭ<PortfolioViewMarginsHistogramSettings>(settings, 224, 160), 'ϭ', 900);
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor<ColorPickerButton>(this.marginsBackgroundColorPicker, AxisAccessor.ႳႷ<PortfolioViewMarginsHistogramSettings>(settings, 966, 918), 'ȅ', 620);
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor<ColorPickerButton>(this.row4ColorPicker, HedgeSettingsControl.GetForegroundColor<PortfolioViewMarginsHistogramSettings>(settings, 249, 200), 'ɍ', 548);
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor<ColorPickerButton>(this.row5ColorPicker, AxisAccessor.ႥႷ<PortfolioViewMarginsHistogramSettings>(settings, 'Ǿ', 'Ǭ'), 'ʐ', 761);
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetSelectedColor<ColorPickerButton>(this.theoreticalColorPicker, ControlHelper2.ႭႳ<PortfolioViewMarginsHistogramSettings>(settings, '˞', '˘'), 'Z', 51);
                this.strategyAdjustedColorPicker.SelectedColor = settings.StrategyAdjustedColor;
                this.portfolioAdjustedColorPicker.SelectedColor = settings.PortfolioAdjustedColor;
                // Assigning a value here raises ValueChanged once the handlers are attached, that
                // is, on reloads through Data.
                this.theoreticalTransparencyInput.Value = settings.TheoreticalTransparency;
                this.strategyAdjustedTransparencyInput.Value = settings.StrategyAdjustedTransparency;
                this.portfolioAdjustedTransparencyInput.Value = settings.PortfolioAdjustedTransparency;
                this.excludeZeroStrategiesCheckBox.Checked = settings.ExcludeZeroStrategies;
            }
        }

        /// <summary>
        /// Mirrors LoadSettings in reverse, writing each control's current value into the histogram
        /// settings returned by the same lookups. Nothing is written to the settings until this is
        /// called. It is a no-op under the same null conditions as loading.
        /// </summary>
        public void SaveSettings()
        {
            if (this.Portfolio == null)
            {
                return;
            }
            if (StrategyHedgeForm.GetViewSettings<PortfolioData>(this.Portfolio, 396, 444) == null)
            {
                return;
            }
            PortfolioViewMarginsHistogramSettings settings = BloombergStrategyImporter.GetMarginsHistogram<PortfolioViewSettings>(StrategyHedgeForm.GetViewSettings<PortfolioData>(this.Portfolio, 143, 191), 'Ϫ', 989);
            if (settings != null)
            {
                PortfolioAnalysisControl.ApplyMarginsTopColor<PortfolioViewMarginsHistogramSettings>(settings, ControlHelper2.GetSelectedColor<ColorPickerButton>(this.marginsTopColorPicker, '\u0302', 882), 'ˤ', 679);
                CurrencyRateEditor.SetMarginsBackgroundColor<PortfolioViewMarginsHistogramSettings>(settings, ControlHelper2.GetSelectedColor<ColorPickerButton>(this.marginsBackgroundColorPicker, 'Ⱦ', 590), 'Ϧ', 902);
                JsonRestSerializer.SetColors<PortfolioViewMarginsHistogramSettings>(settings, ControlHelper2.GetSelectedColor<ColorPickerButton>(this.row4ColorPicker, 'ͷ', 775), 'Y', 60);
                JsonRestSerializer.SetColors<PortfolioViewMarginsHistogramSettings>(settings, ControlHelper2.GetSelectedColor<ColorPickerButton>(this.row5ColorPicker, 'ƻ', 459), 'Ë', 173);
                PortfolioGridControl.SetTheoreticalColor<PortfolioViewMarginsHistogramSettings>(settings, ControlHelper2.GetSelectedColor<ColorPickerButton>(this.theoreticalColorPicker, 'Ł', 305), 856, 829);
                settings.StrategyAdjustedColor = this.strategyAdjustedColorPicker.SelectedColor;
                settings.PortfolioAdjustedColor = this.portfolioAdjustedColorPicker.SelectedColor;
                // The input's bounds keep these values within 0..255.
                settings.TheoreticalTransparency = this.theoreticalTransparencyInput.Value;
                settings.StrategyAdjustedTransparency = this.strategyAdjustedTransparencyInput.Value;
                settings.PortfolioAdjustedTransparency = this.portfolioAdjustedTransparencyInput.Value;
                settings.ExcludeZeroStrategies = this.excludeZeroStrategiesCheckBox.Checked;
            }
        }

        /// <summary>
        /// Creates every control and places it in the grid. Each colour picker gets a 12x12 swatch
        /// at offset 2,2 and the style-manager look. The three transparency inputs get a 0..255
        /// range with up/down buttons, starting at 255. Layout is suspended during setup and
        /// resumed at the end, so the grid is laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioMarginsSettingsControl));
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.colorHeaderLabel = new Label();
            this.transparencyHeaderLabel = new Label();
            this.marginsTopLabel = new Label();
            this.marginsBackgroundLabel = new Label();
            this.row4Label = new Label();
            this.row5Label = new Label();
            this.theoreticalLabel = new Label();
            this.strategyAdjustedLabel = new Label();
            this.portfolioAdjustedLabel = new Label();
            this.excludeZeroStrategiesLabel = new Label();
            this.excludeZeroStrategiesCheckBox = new CheckBoxX();
            this.marginsTopColorPicker = new ColorPickerButton();
            this.marginsBackgroundColorPicker = new ColorPickerButton();
            this.row4ColorPicker = new ColorPickerButton();
            this.row5ColorPicker = new ColorPickerButton();
            this.theoreticalColorPicker = new ColorPickerButton();
            this.strategyAdjustedColorPicker = new ColorPickerButton();
            this.portfolioAdjustedColorPicker = new ColorPickerButton();
            this.theoreticalTransparencyInput = new IntegerInput();
            this.strategyAdjustedTransparencyInput = new IntegerInput();
            this.portfolioAdjustedTransparencyInput = new IntegerInput();
            this.mainPanel = new PanelEx();
            PortfolioTabView.ႨႰ<Control>(this.layoutPanel, 'Ć', 284);
            ((ISupportInitialize)this.theoreticalTransparencyInput).BeginInit();
            ((ISupportInitialize)this.strategyAdjustedTransparencyInput).BeginInit();
            ((ISupportInitialize)this.portfolioAdjustedTransparencyInput).BeginInit();
            PortfolioTabView.ႨႰ<Control>(this.mainPanel, 'ˇ', 733);
            IxroLio.Portfolio.Resources.Import.SuspendLayout<Control>(this, 556, 'ə');
            CashFlowSettingsControl.SetBackColor<Control>(this.layoutPanel, PortfolioChartControl3.PickColor(546, 560), 'ί', 'Ο');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.layoutPanel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(1, 205945803, 14), 'ʻ', 'ʈ');
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, 'ĝ', 281), this.colorHeaderLabel, 2, 1, 'ˮ', 688);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, '\u0014', 16), this.transparencyHeaderLabel, 3, 1, 'ʡ', 767);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, 'ĥ', 289), this.marginsTopLabel, 1, 2, '2', 108);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, 'Χ', 931), this.marginsBackgroundLabel, 1, 3, '\u034F', 785);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, 'ŧ', 355), this.row4Label, 1, 4, 'ϳ', 941);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, '6', 50), this.row5Label, 1, 5, '\u0311', 847);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, 'Ȃ', 518), this.theoreticalLabel, 1, 6, 'ŝ', 259);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, 'Ε', 913), this.strategyAdjustedLabel, 1, 7, 'ɚ', 516);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, 'ː', 724), this.portfolioAdjustedLabel, 1, 8, 'ƒ', 460);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, '\u0006', 2), this.excludeZeroStrategiesLabel, 1, 9, 'Ǳ', 431);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, '\u0300', 772), this.excludeZeroStrategiesCheckBox, 2, 9, 'Ω', 1015);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, 'ĭ', 297), this.marginsTopColorPicker, 2, 2, 'ɱ', 559);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, 'ĳ', 311), this.marginsBackgroundColorPicker, 2, 3, 'Ƒ', 463);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, 'ϫ', 1007), this.row4ColorPicker, 2, 4, 'ϐ', 910);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, 'ϥ', 993), this.row5ColorPicker, 2, 5, '¬', 242);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, '\u0357', 851), this.theoreticalColorPicker, 2, 6, 'W', 9);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, '2', 54), this.strategyAdjustedColorPicker, 2, 7, 'Ƴ', 493);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, '\u009E', 154), this.portfolioAdjustedColorPicker, 2, 8, 'ÿ', 161);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, '\u0098', 156), this.theoreticalTransparencyInput, 3, 6, 'ʟ', 705);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, '\u0348', 844), this.strategyAdjustedTransparencyInput, 3, 7, '\u0353', 781);
            ChartPartControl.AddControlToLayout<TableLayoutControlCollection, Control>(PortfolioSettingsControl2.GetControls<TableLayoutPanel>(this.layoutPanel, '΅', 897), this.portfolioAdjustedTransparencyInput, 3, 8, '\u0304', 858);
            ControlHelper2.ႷႤ<string, Control>(this.layoutPanel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(5, 205945807, 0), '¯', 'Ô');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.colorHeaderLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295505, null, 4, typeof(StrategyHedgeForm)), 'Ϝ', 'ϯ');
            ControlHelper2.ႷႤ<string, Control>(this.colorHeaderLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295511, null, 2, typeof(PortfolioGridControl2.AlertGridPanel.ActionHolder)), 'Ņ', 'ľ');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.transparencyHeaderLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(2, 205945643, 7), '\u0301', '\u0332');
            ControlHelper2.ႷႤ<string, Control>(this.transparencyHeaderLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(7, 205945646, 10), 'w', '\u000C');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.marginsTopLabel, TextBuilder.ႨႨ(1, 3L, 1, 1133357058), 'Ù', 'ê');
            ControlHelper2.ႷႤ<string, Control>(this.marginsTopLabel, TextBuilder.ႨႨ(5, 0L, 8, 1133357062), 'θ', 'σ');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.marginsBackgroundLabel, PortfolioChartControl2.DecodeText(7, 975719913, null), 'ʟ', 'ʬ');
            ControlHelper2.ႷႤ<string, Control>(this.marginsBackgroundLabel, PortfolioChartControl2.DecodeText(8, 975719910, null), 'Ό', 'Ϸ');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.row4Label, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 2, 375084468, null), 'ô', 'Ç');
            ControlHelper2.ႷႤ<string, Control>(this.row4Label, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 0, 375084470, null), 'ɑ', 'Ȫ');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.row5Label, AxisScaleHelper.Ⴐ(424911481, 4L, 4), 'Ɲ', 'Ʈ');
            ControlHelper2.ႷႤ<string, Control>(this.row5Label, AxisScaleHelper.Ⴐ(424911483, 15L, 6), 'ϳ', 'Έ');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.theoreticalLabel, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196759, 3, 7, 10), 'ŀ', 'ų');
            ControlHelper2.ႷႤ<string, Control>(this.theoreticalLabel, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196759, 3, 2, 3), 'ƻ', 'ǀ');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.strategyAdjustedLabel, PortfolioTabView2.LookupString(1879563332, typeof(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ႠႤႼႠ), 4, '\t'), 'Ɛ', 'ƣ');
            ControlHelper2.ႷႤ<string, Control>(this.strategyAdjustedLabel, PortfolioTabView2.LookupString(1879563336, typeof(IxroLio.Portfolio.Properties.Resources), 8, '\''), 'Ė', 'ŭ');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.portfolioAdjustedLabel, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 4, 375084283, null), 'Χ', 'Δ');
            ControlHelper2.ႷႤ<string, Control>(this.portfolioAdjustedLabel, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 7, 375084280, null), '=', 'F');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.excludeZeroStrategiesLabel, PortfolioChartControl2.DecodeText(7, 975719551, null), 'Ϥ', 'ϗ');
            ControlHelper2.ႷႤ<string, Control>(this.excludeZeroStrategiesLabel, PortfolioChartControl2.DecodeText(5, 975719549, null), '\u0311', '\u036A');
            PortfolioSettingsControl2.ႭႣ<ElementStyle>(PortfolioColorPanel.GetBackgroundStyle<BaseItemControl>(this.excludeZeroStrategiesCheckBox, 'º', 192), eCornerType.Square, 142, '\u009C');
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.excludeZeroStrategiesCheckBox, TextBuilder.ႨႨ(7, 15L, 13, 1133357939), 'Ϭ', 'ϟ');
            ControlHelper2.ႷႤ<string, Control>(this.excludeZeroStrategiesCheckBox, TextBuilder.ႨႨ(6, 4L, 7, 1133357938), 'ʤ', '˟');
            HedgeColorSettingsControl.SetItemStyle<BaseItemControl>(this.excludeZeroStrategiesCheckBox, eDotNetBarStyle.StyleManagerControlled, 117, 78);
            IxroLio.Portfolio.Import.GallalorImport.SetAccessibleRole<Control>(this.marginsTopColorPicker, AccessibleRole.PushButton, 170, 191);
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.marginsTopColorPicker, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295301, null, 8, typeof(BloombergStrategyImporter2)), 'ʦ', 'ʕ');
            IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SetImage<Image, ButtonX>(this.marginsTopColorPicker, (Image)ContextResolver.GetObject<System.Resources.ResourceManager, string>(resources, TextBuilder.ႨႨ(5, 15L, 8, 1133358414), 'ǁ', 416), 63, 48);
            ControlHelper2.ႷႤ<string, Control>(this.marginsTopColorPicker, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႳႨ(1085295308, null, 1, typeof(PayoffSettingsPanel)), 'Ȳ', 'ɉ');
            DoubleComparer.SetSelectedColorImageRectangle<ColorPickerButton>(this.marginsTopColorPicker, new Rectangle(2, 2, 12, 12), 207, '²');
            PortfolioSettingsPanel2.SetPopupStyle<PopupItemControl>(this.marginsTopColorPicker, eDotNetBarStyle.StyleManagerControlled, 565, 620);
            IxroLio.Portfolio.Import.GallalorImport.SetAccessibleRole<Control>(this.marginsBackgroundColorPicker, AccessibleRole.PushButton, 1006, 1019);
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.marginsBackgroundColorPicker, PortfolioTabView2.LookupString(1879563523, typeof(IxroLio.Portfolio.Forms.FrmPortfolioSettings), 0, 'F'), '˦', '˕');
            IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SetImage<Image, ButtonX>(this.marginsBackgroundColorPicker, (Image)ContextResolver.GetObject<System.Resources.ResourceManager, string>(resources, PortfolioChartControl2.DecodeText(3, 975718833, null), 'Ľ', 348), 316, 307);
            ControlHelper2.ႷႤ<string, Control>(this.marginsBackgroundColorPicker, PortfolioTabView2.LookupString(1879563527, typeof(PortfolioAnalysisControl.ChartState), 4, 'Î'), 'ɺ', 'ȁ');
            DoubleComparer.SetSelectedColorImageRectangle<ColorPickerButton>(this.marginsBackgroundColorPicker, new Rectangle(2, 2, 12, 12), 505, 'Ƅ');
            PortfolioSettingsPanel2.SetPopupStyle<PopupItemControl>(this.marginsBackgroundColorPicker, eDotNetBarStyle.StyleManagerControlled, 857, 768);
            IxroLio.Portfolio.Import.GallalorImport.SetAccessibleRole<Control>(this.row4ColorPicker, AccessibleRole.PushButton, 25, 12);
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.row4ColorPicker, TextBuilder.ႨႨ(8, 13L, 5, 1133357746), 'ċ', 'ĸ');
            IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SetImage<Image, ButtonX>(this.row4ColorPicker, (Image)ContextResolver.GetObject<System.Resources.ResourceManager, string>(resources, IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 5, 375083410, null), 'µ', 212), 671, 656);
            ControlHelper2.ႷႤ<string, Control>(this.row4ColorPicker, TextBuilder.ႨႨ(1, 1L, 2, 1133357755), 'ɖ', 'ȭ');
            DoubleComparer.SetSelectedColorImageRectangle<ColorPickerButton>(this.row4ColorPicker, new Rectangle(2, 2, 12, 12), 761, 'ʄ');
            PortfolioSettingsPanel2.SetPopupStyle<PopupItemControl>(this.row4ColorPicker, eDotNetBarStyle.StyleManagerControlled, 626, 555);
            IxroLio.Portfolio.Import.GallalorImport.SetAccessibleRole<Control>(this.row5ColorPicker, AccessibleRole.PushButton, 831, 810);
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.row5ColorPicker, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660928, 1, null), '\u030D', '\u033E');
            IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SetImage<Image, ButtonX>(this.row5ColorPicker, (Image)ContextResolver.GetObject<System.Resources.ResourceManager, string>(resources, PortfolioChartControl2.DecodeText(3, 975718830, null), '˴', 661), 317, 306);
            ControlHelper2.ႷႤ<string, Control>(this.row5ColorPicker, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660934, 7, null), 'Ϗ', 'δ');
            DoubleComparer.SetSelectedColorImageRectangle<ColorPickerButton>(this.row5ColorPicker, new Rectangle(2, 2, 12, 12), 881, '\u030C');
            PortfolioSettingsPanel2.SetPopupStyle<PopupItemControl>(this.row5ColorPicker, eDotNetBarStyle.StyleManagerControlled, 1012, 941);
            IxroLio.Portfolio.Import.GallalorImport.SetAccessibleRole<Control>(this.theoreticalColorPicker, AccessibleRole.PushButton, 911, 922);
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.theoreticalColorPicker, PortfolioChartControl2.DecodeText(0, 975719768, null), '*', '\u0019');
            IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SetImage<Image, ButtonX>(this.theoreticalColorPicker, (Image)ContextResolver.GetObject<System.Resources.ResourceManager, string>(resources, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864662932, 8, null), '\u0353', 818), 336, 351);
            ControlHelper2.ႷႤ<string, Control>(this.theoreticalColorPicker, PortfolioChartControl2.DecodeText(1, 975719769, null), '(', 'S');
            DoubleComparer.SetSelectedColorImageRectangle<ColorPickerButton>(this.theoreticalColorPicker, new Rectangle(2, 2, 12, 12), 963, 'ξ');
            PortfolioSettingsPanel2.SetPopupStyle<PopupItemControl>(this.theoreticalColorPicker, eDotNetBarStyle.StyleManagerControlled, 114, 43);
            IxroLio.Portfolio.Import.GallalorImport.SetAccessibleRole<Control>(this.strategyAdjustedColorPicker, AccessibleRole.PushButton, 312, 301);
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.strategyAdjustedColorPicker, FontFactory.ႨႨ(5, 141280535, 5), 'Ù', 'ê');
            IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.SetImage<Image, ButtonX>(this.strategyAdjustedColorPicker, (Image)ContextResolver.GetObject<System.Resources.ResourceManager, string>(resources, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864662931, 4, null), 'χ', 934), 626, 637);
            ControlHelper2.ႷႤ<string, Control>(this.strategyAdjustedColorPicker, FontFactory.ႨႨ(31, 141280534, 4), 'Č', 'ŷ');
            DoubleComparer.SetSelectedColorImageRectangle<ColorPickerButton>(this.strategyAdjustedColorPicker, new Rectangle(2, 2, 12, 12), 831, '\u0342');
            PortfolioSettingsPanel2.SetPopupStyle<PopupItemControl>(this.strategyAdjustedColorPicker, eDotNetBarStyle.StyleManagerControlled, 981, 908);
            IxroLio.Portfolio.Import.GallalorImport.SetAccessibleRole<Control>(this.portfolioAdjustedColorPicker, AccessibleRole.PushButton, 651, 670);
            SecurityImporterBase.ApplyResourceStrings<ComponentResourceManager, object, string>(resources, this.portfolioAdjustedColorPicker, FontFactory.ႨႨ(30, 141280302, 6), '°', '\u0083');
            this.portfolioAdjustedColorPicker.Image = (Image)ContextResolver.GetObject<System.Resources.ResourceManager, string>(resources, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864662895, 5, null), 'p', 17);
            this.portfolioAdjustedColorPicker.Name = FontFactory.ႨႨ(25, 141280298, 2);
            this.portfolioAdjustedColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            this.portfolioAdjustedColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            this.theoreticalTransparencyInput.BackgroundStyle.Class = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196451, 1, 10, 4);
            this.theoreticalTransparencyInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.theoreticalTransparencyInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.theoreticalTransparencyInput, TextBuilder.ႨႨ(5, 14L, 9, 1133357096));
            this.theoreticalTransparencyInput.MaxValue = 255;
            this.theoreticalTransparencyInput.MinValue = 0;
            this.theoreticalTransparencyInput.Name = TextBuilder.ႨႨ(8, 12L, 15, 1133357093);
            this.theoreticalTransparencyInput.ShowUpDown = true;
            this.theoreticalTransparencyInput.Value = 255;
            this.strategyAdjustedTransparencyInput.BackgroundStyle.Class = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196458, 8, 15, 10);
            this.strategyAdjustedTransparencyInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.strategyAdjustedTransparencyInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.strategyAdjustedTransparencyInput, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660163, 0, null));
            this.strategyAdjustedTransparencyInput.MaxValue = 255;
            this.strategyAdjustedTransparencyInput.MinValue = 0;
            this.strategyAdjustedTransparencyInput.Name = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660165, 6, null);
            this.strategyAdjustedTransparencyInput.ShowUpDown = true;
            this.strategyAdjustedTransparencyInput.Value = 255;
            this.portfolioAdjustedTransparencyInput.BackgroundStyle.Class = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.Ⴓ(634196451, 1, 7, 3);
            this.portfolioAdjustedTransparencyInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.portfolioAdjustedTransparencyInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(this.portfolioAdjustedTransparencyInput, FontFactory.ႨႨ(25, 141280720, 2));
            this.portfolioAdjustedTransparencyInput.MaxValue = 255;
            this.portfolioAdjustedTransparencyInput.MinValue = 0;
            this.portfolioAdjustedTransparencyInput.Name = FontFactory.ႨႨ(24, 141280730, 8);
            this.portfolioAdjustedTransparencyInput.ShowUpDown = true;
            this.portfolioAdjustedTransparencyInput.Value = 255;
            this.mainPanel.CanvasColor = Color.Empty;
            this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.layoutPanel);
            this.mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.mainPanel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(7, 205945226, 9));
            this.mainPanel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.Ⴈ(8, 205945221, 13);
            this.mainPanel.Style.Alignment = StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.mainPanel.Style.Border = eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660873, 8, null));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.mainPanel);
            base.Name = PortfolioChartControl2.DecodeText(7, 975718944, null);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            ((ISupportInitialize)this.theoreticalTransparencyInput).EndInit();
            ((ISupportInitialize)this.strategyAdjustedTransparencyInput).EndInit();
            ((ISupportInitialize)this.portfolioAdjustedTransparencyInput).EndInit();
            this.mainPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Each of the three transparency handlers passes only its own input to the shared helper.
        /// They do not touch the settings object; new values reach it only through SaveSettings.
        /// </summary>
        private void OnTheoreticalTransparencyChanged(object sender, EventArgs e)
        {
            BloombergStrategyImporter.ResetInputPositions<VisualControlBase>(this.theoreticalTransparencyInput, 114, 90);
        }

        private void OnStrategyAdjustedTransparencyChanged(object sender, EventArgs e)
        {
            BloombergStrategyImporter.ResetInputPositions<VisualControlBase>(this.strategyAdjustedTransparencyInput, 523, 547);
        }

        private void OnPortfolioAdjustedTransparencyChanged(object sender, EventArgs e)
        {
            BloombergStrategyImporter.ResetInputPositions<VisualControlBase>(this.portfolioAdjustedTransparencyInput, 445, 405);
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static PortfolioMarginsSettingsControl()
        {
            ChartPartControl.AttachResourceResolver();
        }

        /// <summary>
        /// Sets the step count on the given range.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetNumSteps<T0>(T0 range, int numSteps, int unused1, short unused2) where T0 : PayoffRange
        {
            range.NumSteps = numSteps;
        }

        /// <summary>
        /// The generic argument is cast to string, so any other type throws InvalidCastException.
        /// File.Delete does not throw when the file is already absent.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void DeleteFile<T0>(T0 path, short unused1, int unused2) where T0 : class
        {
            File.Delete((string)(object)path);
        }

        /// <summary>
        /// CreateControl creates the handle and child controls only if they are not created yet and
        /// the control is visible.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void EnsureCreated<T0>(T0 control, short unused1, int unused2) where T0 : Control
        {
            control.CreateControl();
        }

        /// <summary>
        /// Returns the live rows collection of the grid container, not a snapshot.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static GridItemsCollection GetRows<T0>(T0 container, short unused1, short unused2) where T0 : GridContainer
        {
            return container.Rows;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetElementName<T0>(T0 element, int unused1, char unused2) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartNamedElement
        {
            return element.Name;
        }

        /// <summary>
        /// Form.ActiveForm is null when no form of this application is active, so callers must
        /// handle null.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Form GetActiveForm(int unused1, short unused2)
        {
            return Form.ActiveForm;
        }

        /// <summary>
        /// The value is passed by reference but only read, and formats with the current culture.
        /// For example, 1234.5 with "N2" gives "1,234.50" under an English (US) culture. A null
        /// format behaves like "G".
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string FormatValue<T0>(ref double value, T0 format, short unused1, short unused2) where T0 : class
        {
            return value.ToString((string)(object)format);
        }

        [System.Security.SecuritySafeCritical]
        internal static Color GetBreakdownColor<T0>(T0 settings, char unused1, short unused2) where T0 : PortfolioViewBreakDownSettings
        {
            return settings.AvailableColor;
        }

        /// <summary>
        /// Reads the same flag that LoadSettings shows in the checkbox.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static bool GetExcludeZeroStrategies<T0>(T0 settings, short unused1, char unused2) where T0 : PortfolioViewMarginsHistogramSettings
        {
            return settings.ExcludeZeroStrategies;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTitleVisible<T0>(T0 title, bool visible, char unused1, int unused2) where T0 : System.Windows.Forms.DataVisualization.Charting.Title
        {
            title.Visible = visible;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetHedgeDeltaCorrection<T0>(T0 portfolio, char unused1, char unused2) where T0 : PortfolioData
        {
            return portfolio.HedgeDeltaCorrection;
        }

        [System.Security.SecuritySafeCritical]
        internal static ElementStyle GetHeaderStyle<T0>(T0 wizard, int unused1, int unused2) where T0 : Wizard
        {
            return wizard.HeaderStyle;
        }

        /// <summary>
        /// BeginUpdate stops repainting until a matching EndUpdate, so every call needs a pairing.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void BeginComboUpdate<T0>(T0 comboBox, char unused1, int unused2) where T0 : ComboBox
        {
            comboBox.BeginUpdate();
        }

        /// <summary>
        /// Writes the premium convention straight onto the security object.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetOptionPremiumConvention<T0>(T0 security, FXPremiumConvention convention, char unused1, int unused2) where T0 : galdaLio.Security
        {
            security.OptionPremiumConvention = convention;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetShowUpDown<T0>(T0 input, bool show, char unused1, int unused2) where T0 : NumericInputBase
        {
            input.ShowUpDown = show;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetMontecarloDeviations<T0>(T0 settings, double deviations, int unused1, int unused2) where T0 : StrategySettings
        {
            settings.MontecarloStandardDeviations = deviations;
        }

        [System.Security.SecuritySafeCritical]
        internal static DbBloombergAnalysis[] GetBloombergAnalyses<T0>(T0 data, short unused1, int unused2) where T0 : DbBloombergData
        {
            return data.BloombergAnalysis;
        }

        /// <summary>
        /// Changes the portfolio's value-at-risk confidence level in place.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void SetValueAtRiskConfidence<T0>(T0 portfolio, VARConfidenceLevel level, short unused1, int unused2) where T0 : PortfolioData
        {
            portfolio.ValueAtRiskConfidenceLevel = level;
        }

        /// <summary>
        /// Both generic arguments are cast to string. With SearchOption.AllDirectories the search
        /// includes every subfolder. Directory.GetFiles throws if the path does not exist.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string[] FindFiles<T0, T1>(T0 path, T1 searchPattern, SearchOption option, int unused1, short unused2) where T0 : class where T1 : class
        {
            return Directory.GetFiles((string)(object)path, (string)(object)searchPattern, option);
        }

        /// <summary>
        /// Returns the context's current redraw mode without changing it.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static StrategyRedrawMode GetRedrawMode<T0>(T0 context, short unused1, char unused2) where T0 : StrategyContext
        {
            return context.RedrawMode;
        }
    }
}
