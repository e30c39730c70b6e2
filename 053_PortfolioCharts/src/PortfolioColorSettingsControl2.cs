/*
 * A user control for editing the twelve breakdown-chart colors of a portfolio, with one color
 * picker beside each label in a table. UpdateSetting copies the colors from the portfolio's
 * BreakDownChart settings into the pickers whenever a portfolio is supplied, either through the
 * constructor or through the Portfolio property. SaveSettingsFromControls copies the picker colors
 * back. Picking a color writes nothing by itself, so the host must call SaveSettingsFromControls
 * to keep the user's choices. Both directions do nothing if the portfolio, its ChartsViewSettings
 * or its BreakDownChart is null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    sealed internal partial class PortfolioColorSettingsControl2 : UserControl
    {
        /// <summary>
        /// The portfolio whose BreakDownChart colors are read and written; while it is null, both
        /// copy methods do nothing.
        /// </summary>
        protected PortfolioData PortfolioValue;

        private IContainer components;

        /// <summary>
        /// These attributes hide the property from the property grid and stop the designer from
        /// serializing a runtime portfolio into InitializeComponent.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio
        {
            get { return PortfolioValue; }
            // Assigning a portfolio refreshes the pickers at once, so any picker edits not yet
            // saved are replaced by the new portfolio's colors.
            set
            {
                PortfolioValue = value;
                UpdateSetting();
            }

        }

        /// <summary>
        /// InitializeComponent must run first because UpdateSetting writes into the buttons it
        /// creates.
        /// </summary>
        public PortfolioColorSettingsControl2(PortfolioData portfolio)
        {
            InitializeComponent();
            PortfolioValue = portfolio;
            UpdateSetting();
        }

        /// <summary>
        /// After disposal the portfolio reference is cleared, so a late SaveSettingsFromControls
        /// call writes nothing.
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
                PortfolioValue = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// buttonX1 to buttonX12 map in order to Delta through Negative. This matches the labels in
        /// table rows 1 to 12, so the picker in each row edits the color its label names; keep this
        /// pairing identical to SaveSettingsFromControls.
        /// </summary>
        private void UpdateSetting()
        {
            if (PortfolioValue != null && PortfolioValue.ChartsViewSettings != null)
            {
                PortfolioViewBreakDownSettings settingView = PortfolioValue.ChartsViewSettings.BreakDownChart;

                if (settingView != null)
                {
                    buttonX1.SelectedColor = settingView.DeltaColor;
                    buttonX2.SelectedColor = settingView.GammaColor;
                    buttonX3.SelectedColor = settingView.VegaColor;
                    buttonX4.SelectedColor = settingView.ThetaColor;
                    buttonX5.SelectedColor = settingView.RhoColor;
                    buttonX6.SelectedColor = settingView.OptionsIncomeColor;
                    buttonX7.SelectedColor = settingView.UnderlyingsOutcomeColor;
                    buttonX8.SelectedColor = settingView.OptionsOutcomeColor;
                    buttonX9.SelectedColor = settingView.UnderlyingsMarkToMarketColor;
                    buttonX10.SelectedColor = settingView.OptionsMarkToMarketColor;
                    buttonX11.SelectedColor = settingView.AvailableColor;
                    buttonX12.SelectedColor = settingView.NegativeColor;
                }
            }
        }

        /// <summary>
        /// Mirrors UpdateSetting with the same button-to-color pairing and changes the settings
        /// object in place, so any other holder of that BreakDownChart instance sees the new
        /// colors.
        /// </summary>
        public void SaveSettingsFromControls()
        {
            if (PortfolioValue != null && PortfolioValue.ChartsViewSettings != null)
            {
                PortfolioViewBreakDownSettings settingView = PortfolioValue.ChartsViewSettings.BreakDownChart;

                if (settingView != null)
                {
                    settingView.DeltaColor = buttonX1.SelectedColor;
                    settingView.GammaColor = buttonX2.SelectedColor;
                    settingView.VegaColor = buttonX3.SelectedColor;
                    settingView.ThetaColor = buttonX4.SelectedColor;  
                    settingView.RhoColor = buttonX5.SelectedColor;

                    settingView.OptionsIncomeColor = buttonX6.SelectedColor;
                    settingView.UnderlyingsOutcomeColor = buttonX7.SelectedColor;
                    settingView.OptionsOutcomeColor = buttonX8.SelectedColor;
                    settingView.UnderlyingsMarkToMarketColor = buttonX9.SelectedColor;
                    settingView.OptionsMarkToMarketColor = buttonX10.SelectedColor;
                    settingView.AvailableColor = buttonX11.SelectedColor;
                    settingView.NegativeColor = buttonX12.SelectedColor;

                }
            }
        }

        /// <summary>
        /// Labels go in column 1 and pickers in column 2 of rows 1 to 12. Row 0 is a 20-pixel top
        /// margin, each content row is 26 pixels, and the last row takes the leftover height. The
        /// table fills panelEx5, which fills the control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioColorSettingsControl2));
            this.tableLayOutPanel = new beeUI.beeTableLayoutPanel();
            this.lblDelta = new System.Windows.Forms.Label();
            this.lblGamma = new System.Windows.Forms.Label();
            this.lblVega = new System.Windows.Forms.Label();
            this.lblTheta = new System.Windows.Forms.Label();
            this.lblRho = new System.Windows.Forms.Label();
            this.lblOptionsIncome = new System.Windows.Forms.Label();
            this.lblUnderlyingsOutcome = new System.Windows.Forms.Label();
            this.lblOptionsOutcome = new System.Windows.Forms.Label();
            this.lblUnderlyingsMarkToMarket = new System.Windows.Forms.Label();
            this.lblOptionsMarkToMarket = new System.Windows.Forms.Label();
            this.lblAvailable = new System.Windows.Forms.Label();
            this.lblNegative = new System.Windows.Forms.Label();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX3 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX4 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX5 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX6 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX7 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX8 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX9 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX10 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX11 = new DevComponents.DotNetBar.ColorPickerButton();
            this.buttonX12 = new DevComponents.DotNetBar.ColorPickerButton();
            this.tableLayOutPanel.SuspendLayout();
            this.panelEx5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayOutPanel
            // 
            this.tableLayOutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayOutPanel.ColumnCount = 5;
            this.tableLayOutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayOutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayOutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayOutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayOutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayOutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayOutPanel.Controls.Add(this.lblDelta, 1, 1);
            this.tableLayOutPanel.Controls.Add(this.lblGamma, 1, 2);
            this.tableLayOutPanel.Controls.Add(this.lblVega, 1, 3);
            this.tableLayOutPanel.Controls.Add(this.lblTheta, 1, 4);
            this.tableLayOutPanel.Controls.Add(this.lblRho, 1, 5);
            this.tableLayOutPanel.Controls.Add(this.lblOptionsIncome, 1, 6);
            this.tableLayOutPanel.Controls.Add(this.lblUnderlyingsOutcome, 1, 7);
            this.tableLayOutPanel.Controls.Add(this.lblOptionsOutcome, 1, 8);
            this.tableLayOutPanel.Controls.Add(this.lblUnderlyingsMarkToMarket, 1, 9);
            this.tableLayOutPanel.Controls.Add(this.lblOptionsMarkToMarket, 1, 10);
            this.tableLayOutPanel.Controls.Add(this.lblAvailable, 1, 11);
            this.tableLayOutPanel.Controls.Add(this.lblNegative, 1, 12);
            this.tableLayOutPanel.Controls.Add(this.buttonX1, 2, 1);
            this.tableLayOutPanel.Controls.Add(this.buttonX2, 2, 2);
            this.tableLayOutPanel.Controls.Add(this.buttonX3, 2, 3);
            this.tableLayOutPanel.Controls.Add(this.buttonX4, 2, 4);
            this.tableLayOutPanel.Controls.Add(this.buttonX5, 2, 5);
            this.tableLayOutPanel.Controls.Add(this.buttonX6, 2, 6);
            this.tableLayOutPanel.Controls.Add(this.buttonX7, 2, 7);
            this.tableLayOutPanel.Controls.Add(this.buttonX8, 2, 8);
            this.tableLayOutPanel.Controls.Add(this.buttonX9, 2, 9);
            this.tableLayOutPanel.Controls.Add(this.buttonX10, 2, 10);
            this.tableLayOutPanel.Controls.Add(this.buttonX11, 2, 11);
            this.tableLayOutPanel.Controls.Add(this.buttonX12, 2, 12);
            this.tableLayOutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayOutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayOutPanel.Name = "tableLayOutPanel";
            this.tableLayOutPanel.RowCount = 14;
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayOutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayOutPanel.Size = new System.Drawing.Size(533, 384);
            this.tableLayOutPanel.TabIndex = 0;
            // 
            // lblDelta
            // 
            this.lblDelta.AutoSize = true;
            this.lblDelta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDelta.Location = new System.Drawing.Point(23, 20);
            this.lblDelta.Name = "lblDelta";
            this.lblDelta.Size = new System.Drawing.Size(248, 26);
            this.lblDelta.TabIndex = 0;
            this.lblDelta.Text = "Delta";
            this.lblDelta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGamma
            // 
            this.lblGamma.AutoSize = true;
            this.lblGamma.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGamma.Location = new System.Drawing.Point(23, 46);
            this.lblGamma.Name = "lblGamma";
            this.lblGamma.Size = new System.Drawing.Size(248, 26);
            this.lblGamma.TabIndex = 1;
            this.lblGamma.Text = "Gamma";
            this.lblGamma.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVega
            // 
            this.lblVega.AutoSize = true;
            this.lblVega.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVega.Location = new System.Drawing.Point(23, 72);
            this.lblVega.Name = "lblVega";
            this.lblVega.Size = new System.Drawing.Size(248, 26);
            this.lblVega.TabIndex = 2;
            this.lblVega.Text = "Vega";
            this.lblVega.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTheta
            // 
            this.lblTheta.AutoSize = true;
            this.lblTheta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTheta.Location = new System.Drawing.Point(23, 98);
            this.lblTheta.Name = "lblTheta";
            this.lblTheta.Size = new System.Drawing.Size(248, 26);
            this.lblTheta.TabIndex = 3;
            this.lblTheta.Text = "Theta";
            this.lblTheta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRho
            // 
            this.lblRho.AutoSize = true;
            this.lblRho.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRho.Location = new System.Drawing.Point(23, 124);
            this.lblRho.Name = "lblRho";
            this.lblRho.Size = new System.Drawing.Size(248, 26);
            this.lblRho.TabIndex = 4;
            this.lblRho.Text = "Rho";
            this.lblRho.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOptionsIncome
            // 
            this.lblOptionsIncome.AutoSize = true;
            this.lblOptionsIncome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOptionsIncome.Location = new System.Drawing.Point(23, 150);
            this.lblOptionsIncome.Name = "lblOptionsIncome";
            this.lblOptionsIncome.Size = new System.Drawing.Size(248, 26);
            this.lblOptionsIncome.TabIndex = 5;
            this.lblOptionsIncome.Text = "Options income";
            this.lblOptionsIncome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUnderlyingsOutcome
            // 
            this.lblUnderlyingsOutcome.AutoSize = true;
            this.lblUnderlyingsOutcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUnderlyingsOutcome.Location = new System.Drawing.Point(23, 176);
            this.lblUnderlyingsOutcome.Name = "lblUnderlyingsOutcome";
            this.lblUnderlyingsOutcome.Size = new System.Drawing.Size(248, 26);
            this.lblUnderlyingsOutcome.TabIndex = 6;
            this.lblUnderlyingsOutcome.Text = "Underlyings outcome";
            this.lblUnderlyingsOutcome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOptionsOutcome
            // 
            this.lblOptionsOutcome.AutoSize = true;
            this.lblOptionsOutcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOptionsOutcome.Location = new System.Drawing.Point(23, 202);
            this.lblOptionsOutcome.Name = "lblOptionsOutcome";
            this.lblOptionsOutcome.Size = new System.Drawing.Size(248, 26);
            this.lblOptionsOutcome.TabIndex = 7;
            this.lblOptionsOutcome.Text = "Options outcome";
            this.lblOptionsOutcome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUnderlyingsMarkToMarket
            // 
            this.lblUnderlyingsMarkToMarket.AutoSize = true;
            this.lblUnderlyingsMarkToMarket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUnderlyingsMarkToMarket.Location = new System.Drawing.Point(23, 228);
            this.lblUnderlyingsMarkToMarket.Name = "lblUnderlyingsMarkToMarket";
            this.lblUnderlyingsMarkToMarket.Size = new System.Drawing.Size(248, 26);
            this.lblUnderlyingsMarkToMarket.TabIndex = 8;
            this.lblUnderlyingsMarkToMarket.Text = "Underlyings mark to market";
            this.lblUnderlyingsMarkToMarket.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOptionsMarkToMarket
            // 
            this.lblOptionsMarkToMarket.AutoSize = true;
            this.lblOptionsMarkToMarket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblOptionsMarkToMarket.Location = new System.Drawing.Point(23, 254);
            this.lblOptionsMarkToMarket.Name = "lblOptionsMarkToMarket";
            this.lblOptionsMarkToMarket.Size = new System.Drawing.Size(248, 26);
            this.lblOptionsMarkToMarket.TabIndex = 9;
            this.lblOptionsMarkToMarket.Text = "Options mark to market";
            this.lblOptionsMarkToMarket.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAvailable
            // 
            this.lblAvailable.AutoSize = true;
            this.lblAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAvailable.Location = new System.Drawing.Point(23, 280);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(248, 26);
            this.lblAvailable.TabIndex = 10;
            this.lblAvailable.Text = "Available";
            this.lblAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNegative
            // 
            this.lblNegative.AutoSize = true;
            this.lblNegative.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNegative.Location = new System.Drawing.Point(23, 306);
            this.lblNegative.Name = "lblNegative";
            this.lblNegative.Size = new System.Drawing.Size(248, 26);
            this.lblNegative.TabIndex = 11;
            this.lblNegative.Text = "Negative";
            this.lblNegative.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx5.Controls.Add(this.tableLayOutPanel);
            this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx5.Location = new System.Drawing.Point(0, 0);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(533, 384);
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.TabIndex = 24;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX1.Image = ((System.Drawing.Image)(resources.GetObject("buttonX1.Image")));
            this.buttonX1.Location = new System.Drawing.Point(277, 23);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX1.Size = new System.Drawing.Size(44, 20);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 10;
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX2.Image = ((System.Drawing.Image)(resources.GetObject("buttonX2.Image")));
            this.buttonX2.Location = new System.Drawing.Point(277, 49);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX2.Size = new System.Drawing.Size(44, 20);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.TabIndex = 20;
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX3.Image = ((System.Drawing.Image)(resources.GetObject("buttonX3.Image")));
            this.buttonX3.Location = new System.Drawing.Point(277, 75);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX3.Size = new System.Drawing.Size(44, 20);
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3.TabIndex = 30;
            // 
            // buttonX4
            // 
            this.buttonX4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX4.Image = ((System.Drawing.Image)(resources.GetObject("buttonX4.Image")));
            this.buttonX4.Location = new System.Drawing.Point(277, 101);
            this.buttonX4.Name = "buttonX4";
            this.buttonX4.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX4.Size = new System.Drawing.Size(44, 20);
            this.buttonX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX4.TabIndex = 40;
            // 
            // buttonX5
            // 
            this.buttonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX5.Image = ((System.Drawing.Image)(resources.GetObject("buttonX5.Image")));
            this.buttonX5.Location = new System.Drawing.Point(277, 127);
            this.buttonX5.Name = "buttonX5";
            this.buttonX5.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX5.Size = new System.Drawing.Size(44, 20);
            this.buttonX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX5.TabIndex = 50;
            // 
            // buttonX6
            // 
            this.buttonX6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX6.Image = ((System.Drawing.Image)(resources.GetObject("buttonX6.Image")));
            this.buttonX6.Location = new System.Drawing.Point(277, 153);
            this.buttonX6.Name = "buttonX6";
            this.buttonX6.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX6.Size = new System.Drawing.Size(44, 20);
            this.buttonX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX6.TabIndex = 60;
            // 
            // buttonX7
            // 
            this.buttonX7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX7.Image = ((System.Drawing.Image)(resources.GetObject("buttonX7.Image")));
            this.buttonX7.Location = new System.Drawing.Point(277, 179);
            this.buttonX7.Name = "buttonX7";
            this.buttonX7.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX7.Size = new System.Drawing.Size(44, 20);
            this.buttonX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX7.TabIndex = 70;
            // 
            // buttonX8
            // 
            this.buttonX8.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX8.Image = ((System.Drawing.Image)(resources.GetObject("buttonX8.Image")));
            this.buttonX8.Location = new System.Drawing.Point(277, 205);
            this.buttonX8.Name = "buttonX8";
            this.buttonX8.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX8.Size = new System.Drawing.Size(44, 20);
            this.buttonX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX8.TabIndex = 80;
            // 
            // buttonX9
            // 
            this.buttonX9.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX9.Image = ((System.Drawing.Image)(resources.GetObject("buttonX9.Image")));
            this.buttonX9.Location = new System.Drawing.Point(277, 231);
            this.buttonX9.Name = "buttonX9";
            this.buttonX9.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX9.Size = new System.Drawing.Size(44, 20);
            this.buttonX9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX9.TabIndex = 90;
            // 
            // buttonX10
            // 
            this.buttonX10.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX10.Image = ((System.Drawing.Image)(resources.GetObject("buttonX10.Image")));
            this.buttonX10.Location = new System.Drawing.Point(277, 257);
            this.buttonX10.Name = "buttonX10";
            this.buttonX10.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX10.Size = new System.Drawing.Size(44, 20);
            this.buttonX10.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX10.TabIndex = 100;
            // 
            // buttonX11
            // 
            this.buttonX11.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX11.Image = ((System.Drawing.Image)(resources.GetObject("buttonX11.Image")));
            this.buttonX11.Location = new System.Drawing.Point(277, 283);
            this.buttonX11.Name = "buttonX11";
            this.buttonX11.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX11.Size = new System.Drawing.Size(44, 20);
            this.buttonX11.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX11.TabIndex = 110;
            // 
            // buttonX12
            // 
            this.buttonX12.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonX12.Image = ((System.Drawing.Image)(resources.GetObject("buttonX12.Image")));
            this.buttonX12.Location = new System.Drawing.Point(277, 309);
            this.buttonX12.Name = "buttonX12";
            this.buttonX12.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.buttonX12.Size = new System.Drawing.Size(44, 20);
            this.buttonX12.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX12.TabIndex = 120;
            // 
            // PortfolioColorSettingsControl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx5);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PortfolioColorSettingsControl2";
            this.Size = new System.Drawing.Size(533, 384);
            this.tableLayOutPanel.ResumeLayout(false);
            this.tableLayOutPanel.PerformLayout();
            this.panelEx5.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #region Components

        private Label lblDelta;
        private Label lblGamma;
        private Label lblVega;
        private Label lblTheta;
        private Label lblRho;
        private Label lblOptionsIncome;
        private Label lblUnderlyingsOutcome;
        private Label lblOptionsOutcome;
        private Label lblUnderlyingsMarkToMarket;
        private Label lblOptionsMarkToMarket;
        private Label lblAvailable;
        private Label lblNegative;
        private beeTableLayoutPanel tableLayOutPanel;
        /// <summary>
        /// The buttons differ only by position; what each one edits comes from the pairings in
        /// UpdateSetting and SaveSettingsFromControls.
        /// </summary>
        private ColorPickerButton buttonX1;
        private ColorPickerButton buttonX2;
        private ColorPickerButton buttonX3;
        private ColorPickerButton buttonX4;
        private ColorPickerButton buttonX5;
        private ColorPickerButton buttonX6;
        private ColorPickerButton buttonX7;
        private ColorPickerButton buttonX8;
        private ColorPickerButton buttonX9;
        private ColorPickerButton buttonX10;
        private ColorPickerButton buttonX11;
        private ColorPickerButton buttonX12;
        private PanelEx panelEx5;
        #endregion
    }
}
