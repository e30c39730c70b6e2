/*
 * Edits the payoff chart's display settings of a PortfolioData through a grid of labels, color
 * pickers, dash-style combos and width inputs. The constructor builds the controls, fills the four
 * style combos, then copies the current payoff settings into the controls with LoadSettings.
 * Assigning PortfolioContext repeats that copy for a new portfolio. Edits stay in the controls
 * until the owner calls SaveSettings, which writes every value back into
 * Portfolio.ChartsViewSettings.Payoff. Both directions do nothing when the portfolio, its chart
 * settings or its payoff settings are null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using galdaLio;
using beeUI;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using galdaLio.Portfolio;

namespace PortfolioCharts
{

    /// <summary>
    /// Chart settings user control for payoff.
    /// </summary>
    internal sealed partial class PayoffSettingsPanel : UserControl
    {
        /// <summary>
        /// Portfolio data.
        /// </summary>
        protected PortfolioData Portfolio;

        private IContainer components;
        /// <summary>
        /// Grid layout: column 1 holds the row labels, column 2 the color pickers, column 3 the
        /// dash-style combos and column 4 the width inputs. Row 1 holds the three column headers
        /// and rows 2 to 12 one setting each. The single-strategy row has a style and a width but
        /// no color picker.
        /// </summary>
        private beeTableLayoutPanel layoutPanel;
        /// <summary>
        /// The style combos carry integer item values that LoadSettings and SaveSettings convert to
        /// and from DashStyle.
        /// </summary>
        private ComboBoxEx atExpiryStyleCombo;
        private ComboBoxEx atNowStyleCombo;
        private ComboBoxEx singleStrategyStyleCombo;
        private ComboBoxEx centerLineStyleCombo;
        private Label colorHeaderLabel;
        private Label styleHeaderLabel;
        private Label widthHeaderLabel;
        private Label backgroundTopLabel;
        private Label backgroundBottomLabel;
        private Label foregroundLabel;
        private Label gridLabel;
        private Label atExpiryLabel;
        private Label atNowLabel;
        private Label singleStrategyLabel;
        private Label centerLineLabel;
        private Label positiveValueLabel;
        private Label negativeValueLabel;
        private Label disabledLabel;
        private PanelEx mainPanel;
        /// <summary>
        /// Each color picker maps to exactly one color property of the payoff settings, in both
        /// LoadSettings and SaveSettings.
        /// </summary>
        private ColorPickerButton backgroundTopColorPicker;
        private ColorPickerButton backgroundBottomColorPicker;
        private ColorPickerButton foregroundColorPicker;
        private ColorPickerButton gridColorPicker;
        private ColorPickerButton atExpiryColorPicker;
        private ColorPickerButton atNowColorPicker;
        private ColorPickerButton centerLineColorPicker;
        private ColorPickerButton positiveValueColorPicker;
        private ColorPickerButton negativeValueColorPicker;
        private ColorPickerButton disabledColorPicker;
        /// <summary>
        /// The width inputs accept 1 to 100, as set in InitializeComponent, and start at 1 until
        /// LoadSettings overwrites them.
        /// </summary>
        private IntegerInput atExpiryWidthInput;
        private IntegerInput atNowWidthInput;
        private IntegerInput singleStrategyWidthInput;
        private IntegerInput centerLineWidthInput;

        #region Properties

        /// <summary>
        /// Gets or sets the portfolio data.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData PortfolioContext
        {
            get { return Portfolio; }
            // Setting the portfolio immediately overwrites every control with the new portfolio's
            // settings, so unsaved edits in the panel are lost; call SaveSettings first to keep
            // them. When value is null, LoadSettings returns and the controls keep their previous
            // values.
            set
            {
                Portfolio = value;
                LoadSettings();
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PayoffSettingsPanel"/> class.
        /// </summary>
        /// <param name="portfolio">The portfolio data.</param>
        public PayoffSettingsPanel(PortfolioData portfolio)
        {
            // Must run first, because every control used below is created here.
            InitializeComponent();
            // Assigned to the field rather than to PortfolioContext so that LoadSettings does not
            // run before the style combos have items to select.
            Portfolio = portfolio;

            InitializeLineStyles(atExpiryStyleCombo);
            InitializeLineStyles(atNowStyleCombo);
            InitializeLineStyles(centerLineStyleCombo);
            InitializeLineStyles(singleStrategyStyleCombo);
            // Runs before the ValueChanged handlers are attached below, so filling the width
            // inputs from the settings does not call them.
            LoadSettings();

            // The trigger is set on each width input before its handler is attached.
            atExpiryWidthInput.ValueChangedTrigger = (eTriggerType)2;
            atExpiryWidthInput.ValueChanged += OnAtExpiryWidthChanged;
            atNowWidthInput.ValueChangedTrigger = (eTriggerType)2;
            atNowWidthInput.ValueChanged += OnAtNowWidthChanged;

            singleStrategyWidthInput.ValueChangedTrigger = (eTriggerType)2;
            singleStrategyWidthInput.ValueChanged += OnSingleStrategyWidthChanged;
            centerLineWidthInput.ValueChangedTrigger = (eTriggerType)2;
            centerLineWidthInput.ValueChanged += OnCenterLineWidthChanged;
        }

        /// <summary>
        /// Disposes all resources used by this instance.
        /// </summary>
        /// <param name="disposing">true - all resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the reference to the portfolio is dropped; the portfolio itself is not disposed
            // here. After disposal, LoadSettings and SaveSettings both return at once because
            // Portfolio is null.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                components = null;
                Portfolio = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes controls from the portfolio payoff settings.
        /// </summary>
        private void LoadSettings()
        {
            // Any missing link in the chain leaves the controls untouched rather than throwing.
            if (Portfolio == null || Portfolio.ChartsViewSettings == null || Portfolio.ChartsViewSettings.Payoff == null) return;

            backgroundTopColorPicker.SelectedColor = Portfolio.ChartsViewSettings.Payoff.BackgroundTopColor;
            backgroundBottomColorPicker.SelectedColor = Portfolio.ChartsViewSettings.Payoff.BackgroundBottomColor;
            foregroundColorPicker.SelectedColor = Portfolio.ChartsViewSettings.Payoff.ForegroundColor;
            gridColorPicker.SelectedColor = Portfolio.ChartsViewSettings.Payoff.GridColor;
            atExpiryColorPicker.SelectedColor = Portfolio.ChartsViewSettings.Payoff.AtExpiryColor;
            atNowColorPicker.SelectedColor = Portfolio.ChartsViewSettings.Payoff.AtNowColor;
            centerLineColorPicker.SelectedColor = Portfolio.ChartsViewSettings.Payoff.CenterLineColor;
            positiveValueColorPicker.SelectedColor = Portfolio.ChartsViewSettings.Payoff.PositiveValueColor;
            negativeValueColorPicker.SelectedColor = Portfolio.ChartsViewSettings.Payoff.NegativeValueColor;

            disabledColorPicker.SelectedColor = Portfolio.ChartsViewSettings.Payoff.DisabledColor;

            // The DashStyle is cast to its enum integer, which must match an item value added in
            // InitializeLineStyles; for example, DashStyle.DashDot is 3. No item carries 5, which
            // is DashStyle.Custom.
            beeUI.ComboItem.SetComboItem(atExpiryStyleCombo, (int)Portfolio.ChartsViewSettings.Payoff.AtExpiryDashStyle);
            beeUI.ComboItem.SetComboItem(atNowStyleCombo, (int)Portfolio.ChartsViewSettings.Payoff.AtNowDashStyle);
            beeUI.ComboItem.SetComboItem(centerLineStyleCombo, (int)Portfolio.ChartsViewSettings.Payoff.CenterLineDashStyle);
            beeUI.ComboItem.SetComboItem(singleStrategyStyleCombo, (int)Portfolio.ChartsViewSettings.Payoff.SingleStrategyDashStyle);

            atExpiryWidthInput.Value = Portfolio.ChartsViewSettings.Payoff.AtExpiryWidth;
            atNowWidthInput.Value = Portfolio.ChartsViewSettings.Payoff.AtNowWidth;
            centerLineWidthInput.Value = Portfolio.ChartsViewSettings.Payoff.CenterLineWidth;
            singleStrategyWidthInput.Value = Portfolio.ChartsViewSettings.Payoff.SingleStrategyWidth;
        }

        /// <summary>
        /// Update changes in portfolio object.
        /// </summary>
        public void SaveSettings()
        {
            // Returns without writing anything when the portfolio or its settings are missing, so
            // the caller gets no signal that the edits were dropped.
            if (Portfolio == null || Portfolio.ChartsViewSettings == null || Portfolio.ChartsViewSettings.Payoff == null) return;

            Portfolio.ChartsViewSettings.Payoff.BackgroundTopColor = backgroundTopColorPicker.SelectedColor;
            Portfolio.ChartsViewSettings.Payoff.BackgroundBottomColor = backgroundBottomColorPicker.SelectedColor;
            Portfolio.ChartsViewSettings.Payoff.ForegroundColor = foregroundColorPicker.SelectedColor;
            Portfolio.ChartsViewSettings.Payoff.GridColor = gridColorPicker.SelectedColor;
            Portfolio.ChartsViewSettings.Payoff.AtExpiryColor = atExpiryColorPicker.SelectedColor;
            Portfolio.ChartsViewSettings.Payoff.AtNowColor = atNowColorPicker.SelectedColor;
            Portfolio.ChartsViewSettings.Payoff.CenterLineColor = centerLineColorPicker.SelectedColor;
            Portfolio.ChartsViewSettings.Payoff.PositiveValueColor = positiveValueColorPicker.SelectedColor;
            Portfolio.ChartsViewSettings.Payoff.NegativeValueColor = negativeValueColorPicker.SelectedColor;

            Portfolio.ChartsViewSettings.Payoff.DisabledColor = disabledColorPicker.SelectedColor;

            // The selected item's integer value is cast back to DashStyle; for example, an item
            // value of 2 becomes DashStyle.Dot. The 0 passed as the second argument is Solid when
            // read as a DashStyle.
            Portfolio.ChartsViewSettings.Payoff.AtExpiryDashStyle = (DashStyle)beeUI.ComboItem.GetComboValue(atExpiryStyleCombo, 0);
            Portfolio.ChartsViewSettings.Payoff.AtNowDashStyle = (DashStyle)beeUI.ComboItem.GetComboValue(atNowStyleCombo, 0);
            Portfolio.ChartsViewSettings.Payoff.CenterLineDashStyle = (DashStyle)beeUI.ComboItem.GetComboValue(centerLineStyleCombo, 0);
            Portfolio.ChartsViewSettings.Payoff.SingleStrategyDashStyle = (DashStyle)beeUI.ComboItem.GetComboValue(singleStrategyStyleCombo, 0);

            // Widths are copied straight from the inputs, which hold values from 1 to 100.
            Portfolio.ChartsViewSettings.Payoff.AtExpiryWidth = atExpiryWidthInput.Value;
            Portfolio.ChartsViewSettings.Payoff.AtNowWidth = atNowWidthInput.Value;
            Portfolio.ChartsViewSettings.Payoff.CenterLineWidth = centerLineWidthInput.Value;
            Portfolio.ChartsViewSettings.Payoff.SingleStrategyWidth = singleStrategyWidthInput.Value;
        }

        /// <summary>
        /// Initializes available line styles.
        /// </summary>
        /// <param name="combo">The combo list.</param>
        private static void InitializeLineStyles(ComboBoxEx combo)
        {
            // A null combo is ignored.
            if (combo == null) return;

            // Clearing first keeps repeated calls from adding duplicate items.
            combo.Items.Clear();

            // Items are added with values 1, 3, 4, 2 and 0, which as DashStyle are Dash, DashDot,
            // DashDotDot, Dot and Solid. The list order follows these calls rather than the enum
            // order. Only the item values reach the settings; the displayed text does not.
            beeUI.ComboItem.AddComboItem(combo, ChartPartControl4.DecodeString(3, null, 1202619252, null), 1);
            beeUI.ComboItem.AddComboItem(combo, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713408131, 2, 3), 3);
            beeUI.ComboItem.AddComboItem(combo, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(1, 1271192222, null, typeof(SimulationAnalysisView.CallbackCache)), 4);
            beeUI.ComboItem.AddComboItem(combo, ChartPartControl3.DecodeString(0, typeof(CashFlowChartPart), typeof(SimulationChartPanel.ConstantFilter), 1105046191), 2);
            beeUI.ComboItem.AddComboItem(combo, TextDecoder.LookupString(1020530319, 12, 0), 0);
        }

        /// <summary>
        /// Initializes component.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PayoffSettingsPanel));
            layoutPanel = new beeTableLayoutPanel();
            backgroundTopLabel = new Label();
            backgroundBottomLabel = new Label();
            foregroundLabel = new Label();
            gridLabel = new Label();
            atExpiryLabel = new Label();
            atNowLabel = new Label();
            singleStrategyLabel = new Label();
            centerLineLabel = new Label();
            positiveValueLabel = new Label();
            negativeValueLabel = new Label();
            disabledLabel = new Label();
            atExpiryStyleCombo = new ComboBoxEx();
            atNowStyleCombo = new ComboBoxEx();
            singleStrategyStyleCombo = new ComboBoxEx();
            centerLineStyleCombo = new ComboBoxEx();
            colorHeaderLabel = new Label();
            styleHeaderLabel = new Label();
            widthHeaderLabel = new Label();
            backgroundTopColorPicker = new ColorPickerButton();
            backgroundBottomColorPicker = new ColorPickerButton();
            foregroundColorPicker = new ColorPickerButton();
            gridColorPicker = new ColorPickerButton();
            atExpiryColorPicker = new ColorPickerButton();
            atNowColorPicker = new ColorPickerButton();
            centerLineColorPicker = new ColorPickerButton();
            positiveValueColorPicker = new ColorPickerButton();
            negativeValueColorPicker = new ColorPickerButton();
            disabledColorPicker = new ColorPickerButton();
            atExpiryWidthInput = new IntegerInput();
            atNowWidthInput = new IntegerInput();
            singleStrategyWidthInput = new IntegerInput();
            centerLineWidthInput = new IntegerInput();
            mainPanel = new PanelEx();
            layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(atExpiryWidthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(atNowWidthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(singleStrategyWidthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(centerLineWidthInput)).BeginInit();
            mainPanel.SuspendLayout();
            SuspendLayout();
            // 
            // layoutPanel
            // 
            layoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(layoutPanel, TextDecoder.LookupString(1020529075, 11, 5));
            layoutPanel.Controls.Add(backgroundTopLabel, 1, 2);
            layoutPanel.Controls.Add(backgroundBottomLabel, 1, 3);
            layoutPanel.Controls.Add(foregroundLabel, 1, 4);
            layoutPanel.Controls.Add(gridLabel, 1, 5);
            layoutPanel.Controls.Add(atExpiryLabel, 1, 6);
            layoutPanel.Controls.Add(atNowLabel, 1, 7);
            layoutPanel.Controls.Add(singleStrategyLabel, 1, 8);
            layoutPanel.Controls.Add(centerLineLabel, 1, 9);
            layoutPanel.Controls.Add(positiveValueLabel, 1, 10);
            layoutPanel.Controls.Add(negativeValueLabel, 1, 11);
            layoutPanel.Controls.Add(disabledLabel, 1, 12);
            layoutPanel.Controls.Add(atExpiryStyleCombo, 3, 6);
            layoutPanel.Controls.Add(atNowStyleCombo, 3, 7);
            layoutPanel.Controls.Add(singleStrategyStyleCombo, 3, 8);
            layoutPanel.Controls.Add(centerLineStyleCombo, 3, 9);
            layoutPanel.Controls.Add(colorHeaderLabel, 2, 1);
            layoutPanel.Controls.Add(styleHeaderLabel, 3, 1);
            layoutPanel.Controls.Add(widthHeaderLabel, 4, 1);
            layoutPanel.Controls.Add(backgroundTopColorPicker, 2, 2);
            layoutPanel.Controls.Add(backgroundBottomColorPicker, 2, 3);
            layoutPanel.Controls.Add(foregroundColorPicker, 2, 4);
            layoutPanel.Controls.Add(gridColorPicker, 2, 5);
            layoutPanel.Controls.Add(atExpiryColorPicker, 2, 6);
            layoutPanel.Controls.Add(atNowColorPicker, 2, 7);
            layoutPanel.Controls.Add(centerLineColorPicker, 2, 9);
            layoutPanel.Controls.Add(positiveValueColorPicker, 2, 10);
            layoutPanel.Controls.Add(negativeValueColorPicker, 2, 11);
            layoutPanel.Controls.Add(disabledColorPicker, 2, 12);
            layoutPanel.Controls.Add(atExpiryWidthInput, 4, 6);
            layoutPanel.Controls.Add(atNowWidthInput, 4, 7);
            layoutPanel.Controls.Add(singleStrategyWidthInput, 4, 8);
            layoutPanel.Controls.Add(centerLineWidthInput, 4, 9);
            layoutPanel.Name = TextDecoder.LookupString(1020529086, 15, 8);
            // 
            // backgroundTopLabel
            // 
            resources.ApplyResources(backgroundTopLabel, ChartPartControl3.DecodeString(7, typeof(ComponentDisposer), typeof(PortfolioChartControl2.CutoffDateFilter), 1105043981));
            backgroundTopLabel.Name = ChartPartControl3.DecodeString(1, typeof(ItemPickerForm), typeof(SimulationChartPanel.DelegateCache), 1105043979);
            // 
            // backgroundBottomLabel
            // 
            resources.ApplyResources(backgroundBottomLabel, TextDecoder.LookupString(1020528640, 10, 3));
            backgroundBottomLabel.Name = TextDecoder.LookupString(1020528643, 8, 0);
            // 
            // foregroundLabel
            // 
            resources.ApplyResources(foregroundLabel, ChartPartControl4.DecodeString(2, null, 1202621071, null));
            foregroundLabel.Name = ChartPartControl4.DecodeString(2, null, 1202621071, null);
            // 
            // gridLabel
            // 
            resources.ApplyResources(gridLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409549, 3, 7));
            gridLabel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409538, 5, 8);
            // 
            // atExpiryLabel
            // 
            resources.ApplyResources(atExpiryLabel, ChartPartControl3.DecodeString(7, typeof(ChartPartControl5), typeof(GridPartControl.AlertGridPanel.ItemHolderFourteen), 1105043663));
            atExpiryLabel.Name = ChartPartControl3.DecodeString(2, typeof(ChartPartControl2), typeof(ChartPartControl.ChartCacheContext), 1105043658);
            // 
            // atNowLabel
            // 
            resources.ApplyResources(atNowLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(31, 0, 456479858));
            atNowLabel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(0, 7, 456479861);
            // 
            // singleStrategyLabel
            // 
            resources.ApplyResources(singleStrategyLabel, ChartPartControl2.DecodeString(8, 1813049880, typeof(ColorSettingsControl), 14L));
            singleStrategyLabel.Name = ChartPartControl2.DecodeString(7, 1813049879, typeof(SimulationChartPanel.HighlightKey), 8L);
            // 
            // centerLineLabel
            // 
            resources.ApplyResources(centerLineLabel, TextDecoder.LookupString(1020528765, 4, 4));
            centerLineLabel.Name = TextDecoder.LookupString(1020528764, 4, 5);
            // 
            // positiveValueLabel
            // 
            resources.ApplyResources(positiveValueLabel, ChartPartControl4.DecodeString(2, null, 1202621059, null));
            positiveValueLabel.Name = ChartPartControl4.DecodeString(5, null, 1202621060, null);
            // 
            // negativeValueLabel
            // 
            resources.ApplyResources(negativeValueLabel, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713410012, 11, 4));
            negativeValueLabel.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713410013, 12, 5);
            // 
            // disabledLabel
            // 
            resources.ApplyResources(disabledLabel, IxroLio.Portfolio.Properties.Resources.DecodeString(2, 1854806484, 10L));
            disabledLabel.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806481, 10L);
            // 
            // atExpiryStyleCombo
            // 
            atExpiryStyleCombo.DisplayMember = ChartPartControl4.DecodeString(2, null, 1202621066, null);
            resources.ApplyResources(atExpiryStyleCombo, ChartPartControl3.DecodeString(4, typeof(PortfolioChartControl2.ChartDisplayMode), typeof(ChartPartControl.ChartSnapshot), 1105043681));
            atExpiryStyleCombo.DrawMode = DrawMode.OwnerDrawFixed;
            atExpiryStyleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            atExpiryStyleCombo.FormattingEnabled = true;
            atExpiryStyleCombo.Name = ChartPartControl3.DecodeString(8, typeof(PortfolioChartControl.RateState), typeof(IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram), 1105043693);
            atExpiryStyleCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // atNowStyleCombo
            // 
            atNowStyleCombo.DisplayMember = ChartPartControl4.DecodeString(5, null, 1202621069, null);
            resources.ApplyResources(atNowStyleCombo, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409723, 1, 2));
            atNowStyleCombo.DrawMode = DrawMode.OwnerDrawFixed;
            atNowStyleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            atNowStyleCombo.FormattingEnabled = true;
            atNowStyleCombo.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409721, 14, 0);
            atNowStyleCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // singleStrategyStyleCombo
            // 
            singleStrategyStyleCombo.DisplayMember = ChartPartControl4.DecodeString(2, null, 1202621066, null);
            resources.ApplyResources(singleStrategyStyleCombo, BloombergSecurityImporter.DecodeString('\u00BE', 790972634, null, 3));
            singleStrategyStyleCombo.DrawMode = DrawMode.OwnerDrawFixed;
            singleStrategyStyleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            singleStrategyStyleCombo.FormattingEnabled = true;
            singleStrategyStyleCombo.Name = BloombergSecurityImporter.DecodeString('\u00C4', 790972625, null, 8);
            singleStrategyStyleCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // centerLineStyleCombo
            // 
            centerLineStyleCombo.DisplayMember = ChartPartControl4.DecodeString(2, null, 1202621066, null);
            resources.ApplyResources(centerLineStyleCombo, ChartPartControl3.DecodeString(6, typeof(ChartPartControl.HedgeChartPanelKey), typeof(ChartPartControl2), 1105043687));
            centerLineStyleCombo.DrawMode = DrawMode.OwnerDrawFixed;
            centerLineStyleCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            centerLineStyleCombo.FormattingEnabled = true;
            centerLineStyleCombo.Name = ChartPartControl3.DecodeString(4, typeof(GridPartControl.AlertGridPanel.ItemHolderSixteen), typeof(GridPartControl.AlertGridPanel.ItemHolderFifteen), 1105043685);
            centerLineStyleCombo.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // colorHeaderLabel
            // 
            resources.ApplyResources(colorHeaderLabel, ChartPartControl4.DecodeString(0, null, 1202621408, null));
            colorHeaderLabel.Name = ChartPartControl4.DecodeString(1, null, 1202621409, null);
            // 
            // styleHeaderLabel
            // 
            resources.ApplyResources(styleHeaderLabel, IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806218, 13L));
            styleHeaderLabel.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806216, 15L);
            // 
            // widthHeaderLabel
            // 
            resources.ApplyResources(widthHeaderLabel, ChartPartControl3.DecodeString(4, typeof(PortfolioView.SortCache), typeof(IxroLio.Portfolio.Import.GallalorImport.GallalorImportKeys), 1105044020));
            widthHeaderLabel.Name = ChartPartControl3.DecodeString(1, typeof(ChartPartControl.ChartSnapshot), typeof(PortfolioColorSettingsControl), 1105044017);
            // 
            // backgroundTopColorPicker
            // 
            backgroundTopColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(backgroundTopColorPicker, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409546, 2, 5));
            backgroundTopColorPicker.Image = (Image)resources.GetObject(ChartPartControl2.DecodeString(7, 1813051085, typeof(CollectionHelpers), 6L));
            backgroundTopColorPicker.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409543, 0, 8);
            backgroundTopColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            backgroundTopColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // backgroundBottomColorPicker
            // 
            backgroundBottomColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(backgroundBottomColorPicker, IxroLio.Portfolio.Properties.Resources.DecodeString(4, 1854806307, 4L));
            backgroundBottomColorPicker.Image = (Image)resources.GetObject(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713408513, 5, 3));
            backgroundBottomColorPicker.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(0, 1854806311, 15L);
            backgroundBottomColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            backgroundBottomColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // foregroundColorPicker
            // 
            foregroundColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(foregroundColorPicker, ChartPartControl4.DecodeString(6, null, 1202621270, null));
            foregroundColorPicker.Image = (Image)resources.GetObject(ChartPartControl3.DecodeString(0, typeof(ChartHelper), typeof(PortfolioChartControl2.DateFilter), 1105045365));
            foregroundColorPicker.Name = ChartPartControl4.DecodeString(0, null, 1202621264, null);
            foregroundColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            foregroundColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // gridColorPicker
            // 
            gridColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(gridColorPicker, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409995, 12, 8));
            gridColorPicker.Image = (Image)resources.GetObject(ChartPartControl4.DecodeString(8, null, 1202621825, null));
            gridColorPicker.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeText(null, 1713409985, 11, 2);
            gridColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            gridColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // atExpiryColorPicker
            // 
            atExpiryColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(atExpiryColorPicker, BloombergSecurityImporter.DecodeString('/', 790972869, null, 7));
            atExpiryColorPicker.Image = (Image)resources.GetObject(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(2, 1271191704, null, typeof(PayoffAnalysisControl.AnalysisInputs)));
            atExpiryColorPicker.Name = BloombergSecurityImporter.DecodeString('\u009F', 790972864, null, 2);
            atExpiryColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            atExpiryColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // atNowColorPicker
            // 
            atNowColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(atNowColorPicker, ChartPartControl2.DecodeString(5, 1813049894, typeof(StrategyChartPart.ChartViewMode), 1L));
            atNowColorPicker.Image = (Image)resources.GetObject(IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(5, 1271191666, null, typeof(TextDecoder.KeyToken)));
            atNowColorPicker.Name = ChartPartControl2.DecodeString(2, 1813049889, typeof(CommitmentPieChartPart), 6L);
            atNowColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            atNowColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // centerLineColorPicker
            // 
            centerLineColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(centerLineColorPicker, ChartPartControl4.DecodeString(6, null, 1202621190, null));
            centerLineColorPicker.Image = (Image)resources.GetObject(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(25, 3, 456482593));
            centerLineColorPicker.Name = ChartPartControl4.DecodeString(3, null, 1202621187, null);
            centerLineColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            centerLineColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // positiveValueColorPicker
            // 
            positiveValueColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(positiveValueColorPicker, TextDecoder.LookupString(1020528683, 4, 0));
            positiveValueColorPicker.Image = (Image)resources.GetObject(ChartPartControl4.DecodeString(5, null, 1202621649, null));
            positiveValueColorPicker.Name = TextDecoder.LookupString(1020528684, 6, 7);
            positiveValueColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            positiveValueColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // negativeValueColorPicker
            // 
            negativeValueColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(negativeValueColorPicker, BloombergSecurityImporter.DecodeString('\u0003', 790972785, null, 8));
            negativeValueColorPicker.Image = (Image)resources.GetObject(ChartPartControl2.DecodeString(8, 1813050388, typeof(PortfolioSettingsPanel), 8L));
            negativeValueColorPicker.Name = BloombergSecurityImporter.DecodeString('F', 790972792, null, 1);
            negativeValueColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            negativeValueColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // disabledColorPicker
            // 
            disabledColorPicker.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(disabledColorPicker, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(16, 8, 456479774));
            disabledColorPicker.Image = (Image)resources.GetObject(ChartPartControl2.DecodeString(2, 1813050383, typeof(ItemPickerForm.IdentitySelector), 1L));
            disabledColorPicker.Name = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(4, 7, 456479761);
            disabledColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
            disabledColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // atExpiryWidthInput
            // 
            atExpiryWidthInput.BackgroundStyle.Class = TextDecoder.LookupString(1020529295, 11, 8);
            atExpiryWidthInput.BackgroundStyle.CornerType = eCornerType.Square;
            atExpiryWidthInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(atExpiryWidthInput, IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806087, 10L));
            atExpiryWidthInput.MaxValue = 100;
            atExpiryWidthInput.MinValue = 1;
            atExpiryWidthInput.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806089, 3L);
            atExpiryWidthInput.ShowUpDown = true;
            atExpiryWidthInput.Value = 1;
            // 
            // atNowWidthInput
            // 
            atNowWidthInput.BackgroundStyle.Class = TextDecoder.LookupString(1020529283, 10, 4);
            atNowWidthInput.BackgroundStyle.CornerType = eCornerType.Square;
            atNowWidthInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(atNowWidthInput, IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(3, 1271192895, null, typeof(HedgeSettingsControl)));
            atNowWidthInput.MaxValue = 100;
            atNowWidthInput.MinValue = 1;
            atNowWidthInput.Name = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.DecodeString(5, 1271192889, null, typeof(IxroLio.Portfolio.Resources.Controls.ctlExpositionByExpiryHistogram));
            atNowWidthInput.ShowUpDown = true;
            atNowWidthInput.Value = 1;
            // 
            // singleStrategyWidthInput
            // 
            singleStrategyWidthInput.BackgroundStyle.Class = TextDecoder.LookupString(1020529282, 2, 5);
            singleStrategyWidthInput.BackgroundStyle.CornerType = eCornerType.Square;
            singleStrategyWidthInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(singleStrategyWidthInput, IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806091, 14L));
            singleStrategyWidthInput.MaxValue = 100;
            singleStrategyWidthInput.MinValue = 1;
            singleStrategyWidthInput.Name = IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806080, 2L);
            singleStrategyWidthInput.ShowUpDown = true;
            singleStrategyWidthInput.Value = 1;
            // 
            // centerLineWidthInput
            // 
            centerLineWidthInput.BackgroundStyle.Class = TextDecoder.LookupString(1020529295, 12, 8);
            centerLineWidthInput.BackgroundStyle.CornerType = eCornerType.Square;
            centerLineWidthInput.ButtonFreeText.Shortcut = eShortcut.F2;
            resources.ApplyResources(centerLineWidthInput, ChartPartControl3.DecodeString(3, typeof(SimulationAnalysisView.TypeInitHelper), typeof(RiskRewardForm), 1105043997));
            centerLineWidthInput.MaxValue = 100;
            centerLineWidthInput.MinValue = 1;
            centerLineWidthInput.Name = ChartPartControl3.DecodeString(1, typeof(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy), typeof(GridPartControl.AlertGridPanel.AlertItemHolder), 1105043999);
            centerLineWidthInput.ShowUpDown = true;
            centerLineWidthInput.Value = 1;
            // 
            // mainPanel
            // 
            mainPanel.CanvasColor = Color.Empty;
            mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            mainPanel.Controls.Add(layoutPanel);
            mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(mainPanel, ChartPartControl4.DecodeString(7, null, 1202621266, null));
            mainPanel.Name = ChartPartControl4.DecodeString(5, null, 1202621264, null);
            mainPanel.Style.Alignment = StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            mainPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            mainPanel.Style.Border = eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;
            // 
            // PayoffSettingsPanel
            // 
            resources.ApplyResources(this, ChartPartControl2.DecodeString(7, 1813049900, typeof(ChartPartControl6), 3L));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanel);
            Name = ChartPartControl4.DecodeString(2, null, 1202619246, null);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(atExpiryWidthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(atNowWidthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(singleStrategyWidthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(centerLineWidthInput)).EndInit();
            mainPanel.ResumeLayout(false);
            base.ResumeLayout(false);

        }

        /// <summary>
        /// At the expiry width changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnAtExpiryWidthChanged(object sender, EventArgs e)
        {
            // Hands the at-expiry width input and two fixed constants to a shared static helper on
            // PortfolioColorSettingsControl. The width is not written to the settings here; that
            // happens only in SaveSettings.
            PortfolioColorSettingsControl.ResetInput(atExpiryWidthInput, 801, '\u033C');
        }

        /// <summary>
        /// At now width changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnAtNowWidthChanged(object sender, EventArgs e)
        {
            // Uses the same helper as the at-expiry handler, with the at-now input and its own
            // pair of constants.
            PortfolioColorSettingsControl.ResetInput(atNowWidthInput, 902, '\u039B');
        }

        /// <summary>
        /// Single strategy at now width changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnSingleStrategyWidthChanged(object sender, EventArgs e)
        {
            // Follows the same pattern for the single-strategy width input, with a distinct pair
            // of constants.
            PortfolioColorSettingsControl.ResetInput(singleStrategyWidthInput, 639, '\u0262');
        }

        /// <summary>
        /// Center line width changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void OnCenterLineWidthChanged(object sender, EventArgs e)
        {
            // Follows the same pattern for the center-line width input; the four handlers differ
            // only in the input and the constants they pass.
            PortfolioColorSettingsControl.ResetInput(centerLineWidthInput, 269, '\u0110');
        }
    }
}
