/*
 * Edits the colors and transparencies of a portfolio's cash-flow chart. RefreshView copies the
 * chart settings into color picker buttons and 0–255 integer spinners, and
 * SaveSettingsFromControls copies them back. Edits therefore stay in the controls until a caller
 * asks for the save. Both directions stop without error when the portfolio, its
 * ChartsViewSettings, or a Cashflow of type PortfolioViewCashFlowSettings is missing. The
 * constructor builds the controls, then loads them, then attaches the spinner handlers.
 */
using galdaLio;
using galdaLio.Portfolio;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.Editors;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioViewSettingsPanel : UserControl
    {
        /// <summary>
        /// The portfolio read by RefreshView and written by SaveSettingsFromControls. It is set by
        /// the constructor or the Portfolio property and cleared on Dispose.
        /// </summary>
        protected PortfolioData CurrentPortfolio;

        private System.ComponentModel.IContainer components = null;
        private beeUI.beeTableLayoutPanel beeTableLayoutPanel1;
        private PanelEx panelEx1;
        private Label lbColor, lbTransparency;
        private Label lbBackgroundTop, lbBackgroundBottom, lbForeground, lbGrid;
        private Label lbDisabled, lbPositiveFont, lbNegativeFont;
        private Label lbIncome, lbIncomeCall, lbIncomePut;
        private Label lbOutcome, lbDifference, lbDividends;
        private ColorPickerButton backgroundTopColor;
        private ColorPickerButton backgroundBottomColor;
        private ColorPickerButton foregroundColor;
        private ColorPickerButton gridColor;
        private ColorPickerButton disabledColor;
        private ColorPickerButton positiveFontColor;
        private ColorPickerButton negativeFontColor;
        private ColorPickerButton incomeColor;
        private ColorPickerButton callcolor;
        private ColorPickerButton putcolor;
        private ColorPickerButton calcolor;
        private ColorPickerButton difColor;
        private ColorPickerButton dividColor;
        private IntegerInput spinIncomeTransp;
        private IntegerInput spinCallTransp;
        private IntegerInput spinPutTransp;
        private IntegerInput spinOutcomeTransp;
        private IntegerInput spinDifTransp;
        private IntegerInput spinDividTransp;

        /// <summary>
        /// Hidden from the designer's property grid and serialization. Assigning a portfolio
        /// reloads every control, so any edits not yet saved are discarded.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get { return CurrentPortfolio; }
            set
            {
                CurrentPortfolio = value;
                // Refreshing view
                RefreshView();
            }
        }

        public PortfolioViewSettingsPanel(PortfolioData portfolioData)
        {
            // Must come first, because RefreshView writes into the controls created here. If
            // portfolioData is null, the controls keep their designer defaults, with every spinner
            // at 255.
            InitializeComponent();
            // Copying settings
            CurrentPortfolio = portfolioData;
            RefreshView();

            // Each spinner is set to raise ValueChanged on property change and is wired to a
            // handler that repaints it. The handlers are attached only after RefreshView, so the
            // initial load does not run them.
            spinIncomeTransp.ValueChangedTrigger = DevComponents.Editors.eTriggerType.PropertyChanged;
            spinIncomeTransp.ValueChanged += spinIncomeTransp_ValueChanged;
            spinCallTransp.ValueChangedTrigger = DevComponents.Editors.eTriggerType.PropertyChanged;
            spinCallTransp.ValueChanged += spinCallTransp_ValueChanged;
            spinPutTransp.ValueChangedTrigger = DevComponents.Editors.eTriggerType.PropertyChanged;
            spinPutTransp.ValueChanged += spinPutTransp_ValueChanged;
            spinOutcomeTransp.ValueChangedTrigger = DevComponents.Editors.eTriggerType.PropertyChanged;
            spinOutcomeTransp.ValueChanged += spinOutcomeTransp_ValueChanged;
            spinDifTransp.ValueChangedTrigger = DevComponents.Editors.eTriggerType.PropertyChanged;
            spinDifTransp.ValueChanged += spinDifTransp_ValueChanged;
            spinDividTransp.ValueChangedTrigger = DevComponents.Editors.eTriggerType.PropertyChanged;
            spinDividTransp.ValueChanged += spinDividTransp_ValueChanged;
        }


        /// <summary>
        /// Besides releasing the designer container, this drops the portfolio reference so the
        /// disposed control no longer holds it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                components = null;
                CurrentPortfolio = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Updates controls display based on currrent settings
        /// </summary>
        private void RefreshView()
        {
            // Each guard returns early, leaving the controls as they were. Opening the panel
            // without chart settings is not an error.
            if (CurrentPortfolio == null)
            {
                return;
            }
            if (CurrentPortfolio.ChartsViewSettings == null)
            {
                return;
            }
            // Cashflow may hold some other type. Only PortfolioViewCashFlowSettings is edited
            // here, bound to the local settings.
            if (!(CurrentPortfolio.ChartsViewSettings.Cashflow is PortfolioViewCashFlowSettings settings))
            {
                return;
            }
            backgroundTopColor.SelectedColor = settings.BackgroundTopColor;
            backgroundBottomColor.SelectedColor = settings.BackgroundBottomColor;
            foregroundColor.SelectedColor = settings.ForegroundColor;
            gridColor.SelectedColor = settings.GridColor;
            disabledColor.SelectedColor = settings.DisabledColor;
            positiveFontColor.SelectedColor = settings.PositiveValueFontColor;
            negativeFontColor.SelectedColor = settings.NegativeValueFontColor;
            incomeColor.SelectedColor = settings.IncomeColor;
            // The field-to-setting pairing is not one-to-one by name: callcolor feeds
            // IncomeCallColor, putcolor feeds IncomePutColor, and calcolor feeds OutcomeColor.
            // SaveSettingsFromControls must keep the same pairing.
            callcolor.SelectedColor = settings.IncomeCallColor;
            putcolor.SelectedColor = settings.IncomePutColor;
            calcolor.SelectedColor = settings.OutcomeColor;
            difColor.SelectedColor = settings.DifferenceColor;
            dividColor.SelectedColor = settings.DividendsColor;
            // The spinners accept only 0 to 255, as set in InitializeComponent.
            spinIncomeTransp.Value = settings.IncomeTransparency;
            spinCallTransp.Value = settings.IncomeCallTransparency;
            spinPutTransp.Value = settings.IncomePutTransparency;
            spinOutcomeTransp.Value = settings.OutcomeTransparency;
            spinDifTransp.Value = settings.DifferenceTransparency;
            spinDividTransp.Value = settings.DividendsTransparency;
        }

        /// <summary>
        /// Copies settings from dialog to portfolio
        /// </summary>
        public void SaveSettingsFromControls()
        {            
            // These are the same guards as RefreshView, so saving does nothing whenever loading
            // would have done nothing.
            if (CurrentPortfolio == null)
            {
                return;
            }
            if (CurrentPortfolio.ChartsViewSettings == null)
            {
                return;
            }
            if (!(CurrentPortfolio.ChartsViewSettings.Cashflow is PortfolioViewCashFlowSettings settings))
            {
                return;
            }
            // The values are written onto the settings object read from
            // CurrentPortfolio.ChartsViewSettings.Cashflow. Any holder of that object sees the
            // changes once this returns.
            settings.BackgroundTopColor = backgroundTopColor.SelectedColor;
            settings.BackgroundBottomColor = backgroundBottomColor.SelectedColor;
            settings.ForegroundColor = foregroundColor.SelectedColor;
            settings.GridColor = gridColor.SelectedColor;
            settings.DisabledColor = disabledColor.SelectedColor;
            settings.PositiveValueFontColor = positiveFontColor.SelectedColor;
            settings.NegativeValueFontColor = negativeFontColor.SelectedColor;
            settings.IncomeColor = incomeColor.SelectedColor;
            settings.IncomeCallColor = callcolor.SelectedColor;
            settings.IncomePutColor = putcolor.SelectedColor;
            settings.OutcomeColor = calcolor.SelectedColor;
            settings.DifferenceColor = difColor.SelectedColor;
            settings.DividendsColor = dividColor.SelectedColor;
            // The spinner values cannot leave 0–255 because of MinValue and MaxValue. Dividends
            // and the other series store the value exactly as shown.
            settings.IncomeTransparency = spinIncomeTransp.Value;
            settings.IncomeCallTransparency = spinCallTransp.Value;
            settings.IncomePutTransparency = spinPutTransp.Value;
            settings.OutcomeTransparency = spinOutcomeTransp.Value;
            settings.DifferenceTransparency = spinDifTransp.Value;
            settings.DividendsTransparency = spinDividTransp.Value;
        }

        /// <summary>
        /// Lays the controls out on a grid. Row 1 holds the column headers, column 1 holds the
        /// labels, column 2 the color pickers and column 3 the transparency spinners. Rows 9 to 14
        /// alone carry spinners. Texts, sizes and positions come from the resource file through
        /// ApplyResources. BeginInit and EndInit bracket the spinner setup, and the layouts stay
        /// suspended until every child is added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioViewSettingsPanel));
            this.beeTableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.lbColor = new System.Windows.Forms.Label();
            this.lbTransparency = new System.Windows.Forms.Label();
            this.lbBackgroundTop = new System.Windows.Forms.Label();
            this.lbBackgroundBottom = new System.Windows.Forms.Label();
            this.lbForeground = new System.Windows.Forms.Label();
            this.lbGrid = new System.Windows.Forms.Label();
            this.lbPositiveFont = new System.Windows.Forms.Label();
            this.lbNegativeFont = new System.Windows.Forms.Label();
            this.lbIncome = new System.Windows.Forms.Label();
            this.lbOutcome = new System.Windows.Forms.Label();
            this.lbDifference = new System.Windows.Forms.Label();
            this.backgroundTopColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.backgroundBottomColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.foregroundColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.gridColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.positiveFontColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.negativeFontColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.incomeColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.calcolor = new DevComponents.DotNetBar.ColorPickerButton();
            this.difColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.spinIncomeTransp = new DevComponents.Editors.IntegerInput();
            this.spinOutcomeTransp = new DevComponents.Editors.IntegerInput();
            this.spinDifTransp = new DevComponents.Editors.IntegerInput();
            this.lbDisabled = new System.Windows.Forms.Label();
            this.lbDividends = new System.Windows.Forms.Label();
            this.disabledColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.dividColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.spinDividTransp = new DevComponents.Editors.IntegerInput();
            this.lbIncomeCall = new System.Windows.Forms.Label();
            this.lbIncomePut = new System.Windows.Forms.Label();
            this.callcolor = new DevComponents.DotNetBar.ColorPickerButton();
            this.putcolor = new DevComponents.DotNetBar.ColorPickerButton();
            this.spinCallTransp = new DevComponents.Editors.IntegerInput();
            this.spinPutTransp = new DevComponents.Editors.IntegerInput();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.beeTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinIncomeTransp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutcomeTransp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDifTransp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDividTransp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCallTransp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPutTransp)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // beeTableLayoutPanel1
            // 
            this.beeTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.beeTableLayoutPanel1, "beeTableLayoutPanel1");
            this.beeTableLayoutPanel1.Controls.Add(this.lbColor, 2, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.lbTransparency, 3, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.lbBackgroundTop, 1, 2);
            this.beeTableLayoutPanel1.Controls.Add(this.lbBackgroundBottom, 1, 3);
            this.beeTableLayoutPanel1.Controls.Add(this.lbForeground, 1, 4);
            this.beeTableLayoutPanel1.Controls.Add(this.lbGrid, 1, 5);
            this.beeTableLayoutPanel1.Controls.Add(this.lbPositiveFont, 1, 7);
            this.beeTableLayoutPanel1.Controls.Add(this.lbNegativeFont, 1, 8);
            this.beeTableLayoutPanel1.Controls.Add(this.lbIncome, 1, 9);
            this.beeTableLayoutPanel1.Controls.Add(this.lbOutcome, 1, 12);
            this.beeTableLayoutPanel1.Controls.Add(this.lbDifference, 1, 13);
            this.beeTableLayoutPanel1.Controls.Add(this.backgroundTopColor, 2, 2);
            this.beeTableLayoutPanel1.Controls.Add(this.backgroundBottomColor, 2, 3);
            this.beeTableLayoutPanel1.Controls.Add(this.foregroundColor, 2, 4);
            this.beeTableLayoutPanel1.Controls.Add(this.gridColor, 2, 5);
            this.beeTableLayoutPanel1.Controls.Add(this.positiveFontColor, 2, 7);
            this.beeTableLayoutPanel1.Controls.Add(this.negativeFontColor, 2, 8);
            this.beeTableLayoutPanel1.Controls.Add(this.incomeColor, 2, 9);
            this.beeTableLayoutPanel1.Controls.Add(this.calcolor, 2, 12);
            this.beeTableLayoutPanel1.Controls.Add(this.difColor, 2, 13);
            this.beeTableLayoutPanel1.Controls.Add(this.spinIncomeTransp, 3, 9);
            this.beeTableLayoutPanel1.Controls.Add(this.spinOutcomeTransp, 3, 12);
            this.beeTableLayoutPanel1.Controls.Add(this.spinDifTransp, 3, 13);
            this.beeTableLayoutPanel1.Controls.Add(this.lbDisabled, 1, 6);
            this.beeTableLayoutPanel1.Controls.Add(this.lbDividends, 1, 14);
            this.beeTableLayoutPanel1.Controls.Add(this.disabledColor, 2, 6);
            this.beeTableLayoutPanel1.Controls.Add(this.dividColor, 2, 14);
            this.beeTableLayoutPanel1.Controls.Add(this.spinDividTransp, 3, 14);
            this.beeTableLayoutPanel1.Controls.Add(this.lbIncomeCall, 1, 10);
            this.beeTableLayoutPanel1.Controls.Add(this.lbIncomePut, 1, 11);
            this.beeTableLayoutPanel1.Controls.Add(this.callcolor, 2, 10);
            this.beeTableLayoutPanel1.Controls.Add(this.putcolor, 2, 11);
            this.beeTableLayoutPanel1.Controls.Add(this.spinCallTransp, 3, 10);
            this.beeTableLayoutPanel1.Controls.Add(this.spinPutTransp, 3, 11);
            this.beeTableLayoutPanel1.Name = "beeTableLayoutPanel1";
            // 
            // lbColor
            // 
            resources.ApplyResources(this.lbColor, "lbColor");
            this.lbColor.Name = "lbColor";
            // 
            // lbTransparency
            // 
            resources.ApplyResources(this.lbTransparency, "lbTransparency");
            this.lbTransparency.Name = "lbTransparency";
            // 
            // lbBackgroundTop
            // 
            resources.ApplyResources(this.lbBackgroundTop, "lbBackgroundTop");
            this.lbBackgroundTop.Name = "lbBackgroundTop";
            // 
            // lbBackgroundBottom
            // 
            resources.ApplyResources(this.lbBackgroundBottom, "lbBackgroundBottom");
            this.lbBackgroundBottom.Name = "lbBackgroundBottom";
            // 
            // lbForeground
            // 
            resources.ApplyResources(this.lbForeground, "lbForeground");
            this.lbForeground.Name = "lbForeground";
            // 
            // lbGrid
            // 
            resources.ApplyResources(this.lbGrid, "lbGrid");
            this.lbGrid.Name = "lbGrid";
            // 
            // lbPositiveFont
            // 
            resources.ApplyResources(this.lbPositiveFont, "lbPositiveFont");
            this.lbPositiveFont.Name = "lbPositiveFont";
            // 
            // lbNegativeFont
            // 
            resources.ApplyResources(this.lbNegativeFont, "lbNegativeFont");
            this.lbNegativeFont.Name = "lbNegativeFont";
            // 
            // lbIncome
            // 
            resources.ApplyResources(this.lbIncome, "lbIncome");
            this.lbIncome.Name = "lbIncome";
            // 
            // lbOutcome
            // 
            resources.ApplyResources(this.lbOutcome, "lbOutcome");
            this.lbOutcome.Name = "lbOutcome";
            // 
            // lbDifference
            // 
            resources.ApplyResources(this.lbDifference, "lbDifference");
            this.lbDifference.Name = "lbDifference";
            // 
            // backgroundTopColor
            // 
            this.backgroundTopColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.backgroundTopColor, "backgroundTopColor");
            this.backgroundTopColor.Image = ((System.Drawing.Image)(resources.GetObject("backgroundTopColor.Image")));
            this.backgroundTopColor.Name = "backgroundTopColor";
            this.backgroundTopColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.backgroundTopColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // backgroundBottomColor
            // 
            this.backgroundBottomColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.backgroundBottomColor, "backgroundBottomColor");
            this.backgroundBottomColor.Image = ((System.Drawing.Image)(resources.GetObject("backgroundBottomColor.Image")));
            this.backgroundBottomColor.Name = "backgroundBottomColor";
            this.backgroundBottomColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.backgroundBottomColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // foregroundColor
            // 
            this.foregroundColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.foregroundColor, "foregroundColor");
            this.foregroundColor.Image = ((System.Drawing.Image)(resources.GetObject("foregroundColor.Image")));
            this.foregroundColor.Name = "foregroundColor";
            this.foregroundColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.foregroundColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // gridColor
            // 
            this.gridColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.gridColor, "gridColor");
            this.gridColor.Image = ((System.Drawing.Image)(resources.GetObject("gridColor.Image")));
            this.gridColor.Name = "gridColor";
            this.gridColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.gridColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // positiveFontColor
            // 
            this.positiveFontColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.positiveFontColor, "positiveFontColor");
            this.positiveFontColor.Image = ((System.Drawing.Image)(resources.GetObject("positiveFontColor.Image")));
            this.positiveFontColor.Name = "positiveFontColor";
            this.positiveFontColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.positiveFontColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // negativeFontColor
            // 
            this.negativeFontColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.negativeFontColor, "negativeFontColor");
            this.negativeFontColor.Image = ((System.Drawing.Image)(resources.GetObject("negativeFontColor.Image")));
            this.negativeFontColor.Name = "negativeFontColor";
            this.negativeFontColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.negativeFontColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // incomeColor
            // 
            this.incomeColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.incomeColor, "incomeColor");
            this.incomeColor.Image = ((System.Drawing.Image)(resources.GetObject("incomeColor.Image")));
            this.incomeColor.Name = "incomeColor";
            this.incomeColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.incomeColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // calcolor
            // 
            this.calcolor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.calcolor, "calcolor");
            this.calcolor.Image = ((System.Drawing.Image)(resources.GetObject("calcolor.Image")));
            this.calcolor.Name = "calcolor";
            this.calcolor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.calcolor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // difColor
            // 
            this.difColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.difColor, "difColor");
            this.difColor.Image = ((System.Drawing.Image)(resources.GetObject("difColor.Image")));
            this.difColor.Name = "difColor";
            this.difColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.difColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // spinIncomeTransp
            // 
            this.spinIncomeTransp.AllowEmptyState = false;
            // 
            // 
            // 
            this.spinIncomeTransp.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spinIncomeTransp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spinIncomeTransp.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.spinIncomeTransp, "spinIncomeTransp");
            this.spinIncomeTransp.MaxValue = 255;
            this.spinIncomeTransp.MinValue = 0;
            this.spinIncomeTransp.Name = "spinIncomeTransp";
            this.spinIncomeTransp.ShowUpDown = true;
            this.spinIncomeTransp.Value = 255;
            // 
            // spinOutcomeTransp
            // 
            this.spinOutcomeTransp.AllowEmptyState = false;
            // 
            // 
            // 
            this.spinOutcomeTransp.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spinOutcomeTransp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spinOutcomeTransp.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.spinOutcomeTransp, "spinOutcomeTransp");
            this.spinOutcomeTransp.MaxValue = 255;
            this.spinOutcomeTransp.MinValue = 0;
            this.spinOutcomeTransp.Name = "spinOutcomeTransp";
            this.spinOutcomeTransp.ShowUpDown = true;
            this.spinOutcomeTransp.Value = 255;
            // 
            // spinDifTransp
            // 
            this.spinDifTransp.AllowEmptyState = false;
            // 
            // 
            // 
            this.spinDifTransp.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spinDifTransp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spinDifTransp.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.spinDifTransp, "spinDifTransp");
            this.spinDifTransp.MaxValue = 255;
            this.spinDifTransp.MinValue = 0;
            this.spinDifTransp.Name = "spinDifTransp";
            this.spinDifTransp.ShowUpDown = true;
            this.spinDifTransp.Value = 255;
            // 
            // lbDisabled
            // 
            resources.ApplyResources(this.lbDisabled, "lbDisabled");
            this.lbDisabled.Name = "lbDisabled";
            // 
            // lbDividends
            // 
            resources.ApplyResources(this.lbDividends, "lbDividends");
            this.lbDividends.Name = "lbDividends";
            // 
            // disabledColor
            // 
            this.disabledColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.disabledColor, "disabledColor");
            this.disabledColor.Image = ((System.Drawing.Image)(resources.GetObject("disabledColor.Image")));
            this.disabledColor.Name = "disabledColor";
            this.disabledColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.disabledColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // dividColor
            // 
            this.dividColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.dividColor, "dividColor");
            this.dividColor.Image = ((System.Drawing.Image)(resources.GetObject("dividColor.Image")));
            this.dividColor.Name = "dividColor";
            this.dividColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.dividColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // spinDividTransp
            // 
            this.spinDividTransp.AllowEmptyState = false;
            // 
            // 
            // 
            this.spinDividTransp.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spinDividTransp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spinDividTransp.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.spinDividTransp, "spinDividTransp");
            this.spinDividTransp.MaxValue = 255;
            this.spinDividTransp.MinValue = 0;
            this.spinDividTransp.Name = "spinDividTransp";
            this.spinDividTransp.ShowUpDown = true;
            this.spinDividTransp.Value = 255;
            // 
            // lbIncomeCall
            // 
            resources.ApplyResources(this.lbIncomeCall, "lbIncomeCall");
            this.lbIncomeCall.Name = "lbIncomeCall";
            // 
            // lbIncomePut
            // 
            resources.ApplyResources(this.lbIncomePut, "lbIncomePut");
            this.lbIncomePut.Name = "lbIncomePut";
            // 
            // callcolor
            // 
            this.callcolor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.callcolor, "callcolor");
            this.callcolor.Image = ((System.Drawing.Image)(resources.GetObject("callcolor.Image")));
            this.callcolor.Name = "callcolor";
            this.callcolor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.callcolor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // putcolor
            // 
            this.putcolor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.putcolor, "putcolor");
            this.putcolor.Image = ((System.Drawing.Image)(resources.GetObject("putcolor.Image")));
            this.putcolor.Name = "putcolor";
            this.putcolor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.putcolor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // spinCallTransp
            // 
            this.spinCallTransp.AllowEmptyState = false;
            // 
            // 
            // 
            this.spinCallTransp.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spinCallTransp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spinCallTransp.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.spinCallTransp, "spinCallTransp");
            this.spinCallTransp.MaxValue = 255;
            this.spinCallTransp.MinValue = 0;
            this.spinCallTransp.Name = "spinCallTransp";
            this.spinCallTransp.ShowUpDown = true;
            this.spinCallTransp.Value = 255;
            // 
            // spinPutTransp
            // 
            this.spinPutTransp.AllowEmptyState = false;
            // 
            // 
            // 
            this.spinPutTransp.BackgroundStyle.Class = "DateTimeInputBackground";
            this.spinPutTransp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.spinPutTransp.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.spinPutTransp, "spinPutTransp");
            this.spinPutTransp.MaxValue = 255;
            this.spinPutTransp.MinValue = 0;
            this.spinPutTransp.Name = "spinPutTransp";
            this.spinPutTransp.ShowUpDown = true;
            this.spinPutTransp.Value = 255;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.beeTableLayoutPanel1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // PortfolioViewSettingsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "ctlPortfolio_Settings";
            this.beeTableLayoutPanel1.ResumeLayout(false);
            this.beeTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinIncomeTransp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOutcomeTransp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDifTransp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDividTransp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCallTransp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPutTransp)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Each handler only repaints its own spinner. No handler touches the portfolio settings;
        /// those change only in SaveSettingsFromControls.
        /// </summary>
        private void spinIncomeTransp_ValueChanged(object sender, EventArgs e)
        {
            spinIncomeTransp.Invalidate();
        }

        private void spinCallTransp_ValueChanged(object sender, EventArgs e)
        {
            spinCallTransp.Invalidate();
        }

        private void spinPutTransp_ValueChanged(object sender, EventArgs e)
        {
            spinPutTransp.Invalidate();
        }

        private void spinOutcomeTransp_ValueChanged(object sender, EventArgs e)
        {
            spinOutcomeTransp.Invalidate();
        }

        private void spinDifTransp_ValueChanged(object sender, EventArgs e)
        {
            spinDifTransp.Invalidate();
        }

        private void spinDividTransp_ValueChanged(object sender, EventArgs e)
        {
            spinDividTransp.Invalidate();
        }

        /// <summary>
        /// Groups references to a tab control, three tab items and panels, and several chart
        /// controls. In this code it has no behavior, and its fields start null.
        /// </summary>
        internal sealed class ControlHolder
        {
            internal System.ComponentModel.IContainer Container;
            internal SeriesPartControl TableLayout;
            internal ExposureChartControl ContainerRef;
            internal DevComponents.DotNetBar.SuperTabControl TabControl;
            internal DevComponents.DotNetBar.SuperTabItem FirstTabItem;
            internal DevComponents.DotNetBar.SuperTabItem SecondTabItem;
            internal DevComponents.DotNetBar.SuperTabItem ThirdTabItem;
            internal DevComponents.DotNetBar.SuperTabControlPanel FirstTabPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel SecondTabPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel ThirdTabPanel;
            internal PortfolioHistogramControl ExtraControl;

            internal ControlHolder()
            {
            }
        }
    }
}
