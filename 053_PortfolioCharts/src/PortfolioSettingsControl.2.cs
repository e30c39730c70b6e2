/*
 * Edits a portfolio's Montecarlo settings and writes them back. The constructor fills the inputs
 * from the global defaults, SetPortfolio overwrites them with the portfolio's values, and
 * SavePortfolio copies them to the portfolio, to each active strategy and, if asked, to the
 * defaults. A "days" value of -1 stands for the checked state of EnabledCheck, which also disables
 * the day-count input.
 */
namespace PortfolioCharts {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using DevComponents.Editors;
	using galdaLio;
	using beeUI;
	using galdaLio.Portfolio;

	internal sealed class PortfolioSettingsControl : UserControl
    {
        /// <summary>
        /// Portfolio being edited; it stays null until SetPortfolio is called, and while it is null
        /// SavePortfolio does nothing.
        /// </summary>
        private PortfolioData pd;
        private System.ComponentModel.IContainer components;
        private Label lblMontecarloNotes;
        private CheckBoxX chkSaveAsDefault;
        private Label lblMontecarloSettingsRequired;
        /// <summary>
        /// Holds the shared widgets that InitializeComponent creates, so it must exist before that
        /// call.
        /// </summary>
        private HistoryChartForm.ControlSet controls;

		public void SetPortfolio(PortfolioData OwnerPortfolio)
        {
            LoadOwnerPortfolio(OwnerPortfolio);
        }

		public PortfolioSettingsControl()
        {
            controls = new HistoryChartForm.ControlSet();
            InitializeComponent();
            (controls.EnabledCheck).CheckedChanged += new EventHandler(chkMonthSimulationsInterval_CheckedChanged);
            controls.EnabledCheck.Checked = true;
            (controls.CountInput).Value = 21;
            (controls.PriceInput).Value = 2d;
            (controls.QuantityInput).Value = 3d;
            int num1 = beeSettings.Iceberg.Strategy.Montecarlo.Days;
            double num2 = beeSettings.Iceberg.Strategy.Montecarlo.StdDevs;
            double num3 = beeSettings.Iceberg.Strategy.Montecarlo.ETFStdDevs;
            // A stored value of 0 or less leaves the count at 21 and checks EnabledCheck instead.
            if (num1 > 0)
                (controls.CountInput).Value = num1;
            // The double defaults are applied only when Import.Requires returns true; otherwise 2
            // and 3 stay.
            if (IxroLio.Portfolio.Resources.Import.Requires(num2, 398, 'ƻ'))
                (controls.PriceInput).Value = num2;
            if (IxroLio.Portfolio.Resources.Import.Requires(num3, 354, 'ŗ'))
                (controls.QuantityInput).Value = num3;
            controls.EnabledCheck.Checked = num1 < 1;
            // Hides the ETF input and collapses its row. The bounds check skips this when the
            // control has no valid row in the table.
            TableLayoutPanelCellPosition layoutPanelCellPosition = ((TableLayoutPanel)controls.LayoutTable).GetCellPosition((Control)controls.QuantityInput);
            if (layoutPanelCellPosition.Row >= 0 && layoutPanelCellPosition.Row < ((TableLayoutPanel)controls.LayoutTable).RowCount)
            {
                ((Control)controls.QuantityInput).Visible = false;
                ((TableLayoutPanel)controls.LayoutTable).RowStyles[layoutPanelCellPosition.Row].Height = 0.0f;
            }
        }

        protected override void Dispose(bool value)
        {
            if (value && this.components != null)
                this.components.Dispose();
            // Drops the portfolio reference so the disposed control no longer holds it.
            this.pd = (PortfolioData) null;
            base.Dispose(value);
        }

        private void LoadOwnerPortfolio(PortfolioData value)
        {
            this.pd = value;
            if (this.pd == null)
                return;
            // The count is replaced only for positive days. With -1, the box is checked and the
            // earlier count stays.
            this.controls.EnabledCheck.Checked = this.pd.MontecarloAnalysisDays < 1;
            if (this.pd.MontecarloAnalysisDays > 0)
                this.controls.CountInput.Value = this.pd.MontecarloAnalysisDays;
            this.controls.PriceInput.Value = this.pd.MontecarloAnalysisStdDevs;
            this.controls.QuantityInput.Value = this.pd.MontecarloAnalysisETFStdDevs;
        }

        private void chkMonthSimulationsInterval_CheckedChanged(object sender, EventArgs e)
        {
            this.controls.CaptionLabel.Enabled = !this.controls.EnabledCheck.Checked;
            this.controls.CountInput.Enabled = !this.controls.EnabledCheck.Checked;
        }

		public void SavePortfolio()
        {
            if (this.pd == null)
                return;
            // When checked, -1 is saved. When unchecked with a count of 30, 30 is saved.
            this.pd.MontecarloAnalysisDays = this.controls.EnabledCheck.Checked ? -1 : this.controls.CountInput.Value;
            this.pd.MontecarloAnalysisStdDevs = this.controls.PriceInput.Value;
            this.pd.MontecarloAnalysisETFStdDevs = this.controls.QuantityInput.Value;
            if (this.pd.Strategies != null)
            {
                foreach (KeyValuePair<string, StrategyContext> strategy in this.pd.Strategies)
                {
                    // Skips null strategies, strategies without Settings, and those that
                    // ControlHelper2.IsSuspended reports. Each updated strategy is flagged as
                    // Changed.
                    if (strategy.Value == null || ControlHelper2.IsSuspended(strategy.Value, 'á', 'ê') || strategy.Value.Settings == null)
                        continue;
                    strategy.Value.Settings.MontecarloDays = this.controls.EnabledCheck.Checked ? -1 : this.controls.CountInput.Value;
                    strategy.Value.Settings.MontecarloStandardDeviations = this.controls.PriceInput.Value;
                    strategy.Value.Settings.MontecarloETFStandardDeviations = this.controls.QuantityInput.Value;
                    strategy.Value.Changed = true;
                }
            }
            // Only Days and StdDevs go to the global defaults.
            if (this.chkSaveAsDefault.Checked)
            {
                beeSettings.Iceberg.Strategy.Montecarlo.Days = this.controls.EnabledCheck.Checked ? -1 : this.controls.CountInput.Value;
                beeSettings.Iceberg.Strategy.Montecarlo.StdDevs = this.controls.PriceInput.Value;
            }
        }

        /// <summary>
        /// Creates the widgets inside a suspended layout and BeginInit/EndInit. Limits: count at
        /// least 1, and both double inputs between 0.01 and 100, shown as "0.##".
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resourceManager = new ComponentResourceManager(typeof(PortfolioSettingsControl));
            this.controls.HostPanel = new PanelEx();
            this.controls.LayoutTable = new beeTableLayoutPanel();
            this.controls.TitleLabel = new Label();
            this.controls.CaptionLabel = new Label();
            this.lblMontecarloNotes = new Label();
            this.controls.EnabledCheck = new CheckBoxX();
            this.controls.CountInput = new IntegerInput();
            this.controls.PriceInput = new beeDoubleInput();
            this.chkSaveAsDefault = new CheckBoxX();
            this.controls.PriceLabel = new Label();
            this.controls.QuantityInput = new beeDoubleInput();
            this.lblMontecarloSettingsRequired = new Label();
            this.controls.HostPanel.SuspendLayout();
            this.controls.LayoutTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.controls.CountInput).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.controls.PriceInput).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.controls.QuantityInput).BeginInit();
            this.SuspendLayout();
            resourceManager.ApplyResources((object) this.controls.HostPanel, "panelEx1");
            this.controls.HostPanel.CanvasColor = Color.Empty;
            this.controls.HostPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.controls.HostPanel.Controls.Add((Control) this.controls.LayoutTable);
            this.controls.HostPanel.DisabledBackColor = Color.Empty;
            this.controls.HostPanel.Name = "panelEx1";
            this.controls.HostPanel.Style.Alignment = StringAlignment.Center;
            this.controls.HostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.controls.HostPanel.Style.Border = eBorderType.SingleLine;
            this.controls.HostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.controls.HostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.controls.HostPanel.Style.GradientAngle = 90;
            resourceManager.ApplyResources((object) this.controls.LayoutTable, "tableLayoutPanel1");
            this.controls.LayoutTable.BackColor = Color.Transparent;
            this.controls.LayoutTable.Controls.Add((Control) this.controls.TitleLabel, 1, 3);
            this.controls.LayoutTable.Controls.Add((Control) this.controls.CaptionLabel, 1, 4);
            this.controls.LayoutTable.Controls.Add((Control) this.lblMontecarloNotes, 1, 5);
            this.controls.LayoutTable.Controls.Add((Control) this.controls.EnabledCheck, 2, 3);
            this.controls.LayoutTable.Controls.Add((Control) this.controls.CountInput, 2, 4);
            this.controls.LayoutTable.Controls.Add((Control) this.controls.PriceInput, 2, 5);
            this.controls.LayoutTable.Controls.Add((Control) this.chkSaveAsDefault, 2, 7);
            this.controls.LayoutTable.Controls.Add((Control) this.controls.PriceLabel, 1, 6);
            this.controls.LayoutTable.Controls.Add((Control) this.controls.QuantityInput, 2, 6);
            this.controls.LayoutTable.Controls.Add((Control) this.lblMontecarloSettingsRequired, 1, 1);
            this.controls.LayoutTable.Name = "tableLayoutPanel1";
            resourceManager.ApplyResources((object) this.controls.TitleLabel, "lblMonthSimulationsInterval");
            this.controls.TitleLabel.Name = "lblMonthSimulationsInterval";
            resourceManager.ApplyResources((object) this.controls.CaptionLabel, "labelDays");
            this.controls.CaptionLabel.Name = "labelDays";
            resourceManager.ApplyResources((object) this.lblMontecarloNotes, "lblMontecarloNotes");
            this.lblMontecarloNotes.Name = "lblMontecarloNotes";
            resourceManager.ApplyResources((object) this.controls.EnabledCheck, "chkMonthSimulationsInterval");
            this.controls.EnabledCheck.BackgroundStyle.CornerType = eCornerType.Square;
            this.controls.EnabledCheck.Name = "chkMonthSimulationsInterval";
            this.controls.EnabledCheck.Style = eDotNetBarStyle.StyleManagerControlled;
            resourceManager.ApplyResources((object) this.controls.CountInput, "inputMontecarloSimulationsPerInterval");
            this.controls.CountInput.AllowEmptyState = false;
            this.controls.CountInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controls.CountInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.controls.CountInput.ButtonCalculator.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonCalculator.DisplayPosition");
            this.controls.CountInput.ButtonCalculator.Image = (Image) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonCalculator.Image");
            this.controls.CountInput.ButtonCalculator.Text = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonCalculator.Text");
            this.controls.CountInput.ButtonCalculator.Tooltip = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonCalculator.Tooltip");
            this.controls.CountInput.ButtonClear.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonClear.DisplayPosition");
            this.controls.CountInput.ButtonClear.Image = (Image) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonClear.Image");
            this.controls.CountInput.ButtonClear.Text = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonClear.Text");
            this.controls.CountInput.ButtonClear.Tooltip = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonClear.Tooltip");
            this.controls.CountInput.ButtonCustom.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonCustom.DisplayPosition");
            this.controls.CountInput.ButtonCustom.Image = (Image) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonCustom.Image");
            this.controls.CountInput.ButtonCustom.Text = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonCustom.Text");
            this.controls.CountInput.ButtonCustom.Tooltip = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonCustom.Tooltip");
            this.controls.CountInput.ButtonCustom2.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonCustom2.DisplayPosition");
            this.controls.CountInput.ButtonCustom2.Image = (Image) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonCustom2.Image");
            this.controls.CountInput.ButtonCustom2.Text = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonCustom2.Text");
            this.controls.CountInput.ButtonCustom2.Tooltip = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonCustom2.Tooltip");
            this.controls.CountInput.ButtonDropDown.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonDropDown.DisplayPosition");
            this.controls.CountInput.ButtonDropDown.Image = (Image) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonDropDown.Image");
            this.controls.CountInput.ButtonDropDown.Text = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonDropDown.Text");
            this.controls.CountInput.ButtonDropDown.Tooltip = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonDropDown.Tooltip");
            this.controls.CountInput.ButtonFreeText.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonFreeText.DisplayPosition");
            this.controls.CountInput.ButtonFreeText.Image = (Image) resourceManager.GetObject("inputMontecarloSimulationsPerInterval.ButtonFreeText.Image");
            this.controls.CountInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.controls.CountInput.ButtonFreeText.Text = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonFreeText.Text");
            this.controls.CountInput.ButtonFreeText.Tooltip = resourceManager.GetString("inputMontecarloSimulationsPerInterval.ButtonFreeText.Tooltip");
            this.controls.CountInput.MinValue = 1;
            this.controls.CountInput.Name = "inputMontecarloSimulationsPerInterval";
            this.controls.CountInput.ShowUpDown = true;
            this.controls.CountInput.Value = 1;
            resourceManager.ApplyResources((object) this.controls.PriceInput, "inputMontecarloStdDevs");
            this.controls.PriceInput.AllowEmptyState = false;
            this.controls.PriceInput.AutoSetDisplayFormat = true;
            this.controls.PriceInput.AutoSetIncrement = false;
            this.controls.PriceInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controls.PriceInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.controls.PriceInput.ButtonCalculator.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloStdDevs.ButtonCalculator.DisplayPosition");
            this.controls.PriceInput.ButtonCalculator.Image = (Image) resourceManager.GetObject("inputMontecarloStdDevs.ButtonCalculator.Image");
            this.controls.PriceInput.ButtonCalculator.Text = resourceManager.GetString("inputMontecarloStdDevs.ButtonCalculator.Text");
            this.controls.PriceInput.ButtonCalculator.Tooltip = resourceManager.GetString("inputMontecarloStdDevs.ButtonCalculator.Tooltip");
            this.controls.PriceInput.ButtonClear.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloStdDevs.ButtonClear.DisplayPosition");
            this.controls.PriceInput.ButtonClear.Image = (Image) resourceManager.GetObject("inputMontecarloStdDevs.ButtonClear.Image");
            this.controls.PriceInput.ButtonClear.Text = resourceManager.GetString("inputMontecarloStdDevs.ButtonClear.Text");
            this.controls.PriceInput.ButtonClear.Tooltip = resourceManager.GetString("inputMontecarloStdDevs.ButtonClear.Tooltip");
            this.controls.PriceInput.ButtonCustom.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloStdDevs.ButtonCustom.DisplayPosition");
            this.controls.PriceInput.ButtonCustom.Image = (Image) resourceManager.GetObject("inputMontecarloStdDevs.ButtonCustom.Image");
            this.controls.PriceInput.ButtonCustom.Text = resourceManager.GetString("inputMontecarloStdDevs.ButtonCustom.Text");
            this.controls.PriceInput.ButtonCustom.Tooltip = resourceManager.GetString("inputMontecarloStdDevs.ButtonCustom.Tooltip");
            this.controls.PriceInput.ButtonCustom2.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloStdDevs.ButtonCustom2.DisplayPosition");
            this.controls.PriceInput.ButtonCustom2.Image = (Image) resourceManager.GetObject("inputMontecarloStdDevs.ButtonCustom2.Image");
            this.controls.PriceInput.ButtonCustom2.Text = resourceManager.GetString("inputMontecarloStdDevs.ButtonCustom2.Text");
            this.controls.PriceInput.ButtonCustom2.Tooltip = resourceManager.GetString("inputMontecarloStdDevs.ButtonCustom2.Tooltip");
            this.controls.PriceInput.ButtonDropDown.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloStdDevs.ButtonDropDown.DisplayPosition");
            this.controls.PriceInput.ButtonDropDown.Image = (Image) resourceManager.GetObject("inputMontecarloStdDevs.ButtonDropDown.Image");
            this.controls.PriceInput.ButtonDropDown.Text = resourceManager.GetString("inputMontecarloStdDevs.ButtonDropDown.Text");
            this.controls.PriceInput.ButtonDropDown.Tooltip = resourceManager.GetString("inputMontecarloStdDevs.ButtonDropDown.Tooltip");
            this.controls.PriceInput.ButtonFreeText.DisplayPosition = (int) resourceManager.GetObject("inputMontecarloStdDevs.ButtonFreeText.DisplayPosition");
            this.controls.PriceInput.ButtonFreeText.Image = (Image) resourceManager.GetObject("inputMontecarloStdDevs.ButtonFreeText.Image");
            this.controls.PriceInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.controls.PriceInput.ButtonFreeText.Text = resourceManager.GetString("inputMontecarloStdDevs.ButtonFreeText.Text");
            this.controls.PriceInput.ButtonFreeText.Tooltip = resourceManager.GetString("inputMontecarloStdDevs.ButtonFreeText.Tooltip");
            this.controls.PriceInput.DisplayFormat = "0.##";
            this.controls.PriceInput.Increment = 1d;
            this.controls.PriceInput.MaxValue = 100d;
            this.controls.PriceInput.MinValue = 0.01;
            this.controls.PriceInput.Name = "inputMontecarloStdDevs";
            this.controls.PriceInput.ShowUpDown = true;
            this.controls.PriceInput.Value = 2d;
            this.controls.PriceInput.ValueChangedTrigger = eTriggerType.Immediate;
            resourceManager.ApplyResources((object) this.chkSaveAsDefault, "chkSaveAsDefault");
            this.chkSaveAsDefault.BackgroundStyle.CornerType = eCornerType.Square;
            this.chkSaveAsDefault.Name = "chkSaveAsDefault";
            this.chkSaveAsDefault.Style = eDotNetBarStyle.StyleManagerControlled;
            resourceManager.ApplyResources((object) this.controls.PriceLabel, "lblETFMontecarloStdDevs");
            this.controls.PriceLabel.Name = "lblETFMontecarloStdDevs";
            resourceManager.ApplyResources((object) this.controls.QuantityInput, "inputETFMontecarloStdDevs");
            this.controls.QuantityInput.AllowEmptyState = false;
            this.controls.QuantityInput.AutoSetDisplayFormat = true;
            this.controls.QuantityInput.AutoSetIncrement = false;
            this.controls.QuantityInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.controls.QuantityInput.BackgroundStyle.CornerType = eCornerType.Square;
            this.controls.QuantityInput.ButtonCalculator.DisplayPosition = (int) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonCalculator.DisplayPosition");
            this.controls.QuantityInput.ButtonCalculator.Image = (Image) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonCalculator.Image");
            this.controls.QuantityInput.ButtonCalculator.Text = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonCalculator.Text");
            this.controls.QuantityInput.ButtonCalculator.Tooltip = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonCalculator.Tooltip");
            this.controls.QuantityInput.ButtonClear.DisplayPosition = (int) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonClear.DisplayPosition");
            this.controls.QuantityInput.ButtonClear.Image = (Image) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonClear.Image");
            this.controls.QuantityInput.ButtonClear.Text = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonClear.Text");
            this.controls.QuantityInput.ButtonClear.Tooltip = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonClear.Tooltip");
            this.controls.QuantityInput.ButtonCustom.DisplayPosition = (int) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonCustom.DisplayPosition");
            this.controls.QuantityInput.ButtonCustom.Image = (Image) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonCustom.Image");
            this.controls.QuantityInput.ButtonCustom.Text = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonCustom.Text");
            this.controls.QuantityInput.ButtonCustom.Tooltip = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonCustom.Tooltip");
            this.controls.QuantityInput.ButtonCustom2.DisplayPosition = (int) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonCustom2.DisplayPosition");
            this.controls.QuantityInput.ButtonCustom2.Image = (Image) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonCustom2.Image");
            this.controls.QuantityInput.ButtonCustom2.Text = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonCustom2.Text");
            this.controls.QuantityInput.ButtonCustom2.Tooltip = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonCustom2.Tooltip");
            this.controls.QuantityInput.ButtonDropDown.DisplayPosition = (int) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonDropDown.DisplayPosition");
            this.controls.QuantityInput.ButtonDropDown.Image = (Image) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonDropDown.Image");
            this.controls.QuantityInput.ButtonDropDown.Text = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonDropDown.Text");
            this.controls.QuantityInput.ButtonDropDown.Tooltip = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonDropDown.Tooltip");
            this.controls.QuantityInput.ButtonFreeText.DisplayPosition = (int) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonFreeText.DisplayPosition");
            this.controls.QuantityInput.ButtonFreeText.Image = (Image) resourceManager.GetObject("inputETFMontecarloStdDevs.ButtonFreeText.Image");
            this.controls.QuantityInput.ButtonFreeText.Shortcut = eShortcut.F2;
            this.controls.QuantityInput.ButtonFreeText.Text = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonFreeText.Text");
            this.controls.QuantityInput.ButtonFreeText.Tooltip = resourceManager.GetString("inputETFMontecarloStdDevs.ButtonFreeText.Tooltip");
            this.controls.QuantityInput.DisplayFormat = "0.##";
            this.controls.QuantityInput.Increment = 1d;
            this.controls.QuantityInput.MaxValue = 100d;
            this.controls.QuantityInput.MinValue = 0.01;
            this.controls.QuantityInput.Name = "inputETFMontecarloStdDevs";
            this.controls.QuantityInput.ShowUpDown = true;
            this.controls.QuantityInput.Value = 3d;
            this.controls.QuantityInput.ValueChangedTrigger = eTriggerType.Immediate;
            resourceManager.ApplyResources((object) this.lblMontecarloSettingsRequired, "lblMontecarloSettingsRequired");
            this.controls.LayoutTable.SetColumnSpan((Control) this.lblMontecarloSettingsRequired, 2);
            this.lblMontecarloSettingsRequired.Name = "lblMontecarloSettingsRequired";
            resourceManager.ApplyResources((object) this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add((Control) this.controls.HostPanel);
            this.Name = "ctlMontecarloSettings";
            this.controls.HostPanel.ResumeLayout(false);
            this.controls.LayoutTable.ResumeLayout(false);
            this.controls.LayoutTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.controls.CountInput).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.controls.PriceInput).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.controls.QuantityInput).EndInit();
            this.ResumeLayout(false);
        }
    }
}
