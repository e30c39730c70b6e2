#nullable enable
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using galdaLio;

namespace PortfolioCharts
{
	partial class PortfolioSettingsPanel : System.Windows.Forms.UserControl
	{
		#region Initialization
		/// <summary>
		/// Initializes layout and event bindings
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioSettingsPanel));
			tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			lblColor = new System.Windows.Forms.Label();
			lblTransparency = new System.Windows.Forms.Label();
			lblHistoricColor = new System.Windows.Forms.Label();
			lblProfitAndLossColor = new System.Windows.Forms.Label();
			lblTitle = new System.Windows.Forms.Label();
			lblHedgeParameters = new System.Windows.Forms.Label();
			lblTheoreticalColor = new System.Windows.Forms.Label();
			lblStrategyAdjustedColor = new System.Windows.Forms.Label();
			lblVisibleGrouppedBounds = new System.Windows.Forms.Label();
			lblExcludeZeroStrategies = new System.Windows.Forms.Label();
			checkExcludeZeroStrategies = new DevComponents.DotNetBar.Controls.CheckBoxX();
			btnTheoreticalColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			btnMarketColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			btnRenamePortfolio = new DevComponents.DotNetBar.ColorPickerButton();
			btnResetPortfolio = new DevComponents.DotNetBar.ColorPickerButton();
			btnGreeksReportExportToPDFColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			btnGreeksReportExportToExcelColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			btnPortfolioAdjustedColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			numTransparency = new DevComponents.Editors.IntegerInput();
			numMarketTransparency = new DevComponents.Editors.IntegerInput();
			numVisibleGrouppedBounds = new DevComponents.Editors.IntegerInput();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)numTransparency).BeginInit();
			((System.ComponentModel.ISupportInitialize)numMarketTransparency).BeginInit();
			((System.ComponentModel.ISupportInitialize)numVisibleGrouppedBounds).BeginInit();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			tableLayoutPanel.CellBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel1");
			tableLayoutPanel.Controls.Add(lblColor, 2, 1);
			tableLayoutPanel.Controls.Add(lblTransparency, 3, 1);
			tableLayoutPanel.Controls.Add(lblHistoricColor, 1, 2);
			tableLayoutPanel.Controls.Add(lblProfitAndLossColor, 1, 3);
			tableLayoutPanel.Controls.Add(lblTitle, 1, 4);
			tableLayoutPanel.Controls.Add(lblHedgeParameters, 1, 5);
			tableLayoutPanel.Controls.Add(lblTheoreticalColor, 1, 6);
			tableLayoutPanel.Controls.Add(lblStrategyAdjustedColor, 1, 7);
			tableLayoutPanel.Controls.Add(lblVisibleGrouppedBounds, 1, 8);
			tableLayoutPanel.Controls.Add(lblExcludeZeroStrategies, 1, 9);
			tableLayoutPanel.Controls.Add(checkExcludeZeroStrategies, 2, 9);
			tableLayoutPanel.Controls.Add(btnTheoreticalColorButton, 2, 2);
			tableLayoutPanel.Controls.Add(btnMarketColorButton, 2, 3);
			tableLayoutPanel.Controls.Add(btnRenamePortfolio, 2, 4);
			tableLayoutPanel.Controls.Add(btnResetPortfolio, 2, 5);
			tableLayoutPanel.Controls.Add(btnGreeksReportExportToPDFColorButton, 2, 6);
			tableLayoutPanel.Controls.Add(btnGreeksReportExportToExcelColorButton, 2, 7);
			tableLayoutPanel.Controls.Add(btnPortfolioAdjustedColorButton, 2, 8);
			tableLayoutPanel.Controls.Add(numTransparency, 3, 6);
			tableLayoutPanel.Controls.Add(numMarketTransparency, 3, 7);
			tableLayoutPanel.Controls.Add(numVisibleGrouppedBounds, 3, 8);
			tableLayoutPanel.Name = "tableLayoutPanel1";
			// 
			// lblColor
			// 
			resources.ApplyResources(this.lblColor, "lblColor");
			this.lblColor.Name = "lblColor";
			// 
			// lblTransparency
			// 
			resources.ApplyResources(this.lblTransparency, "lblTransparency");
			this.lblTransparency.Name = "lblTransparency";
			// 
			// lblHistoricColor
			// 
			resources.ApplyResources(this.lblHistoricColor, "lblHistoricColor");
			this.lblHistoricColor.Name = "lblHistoricColor";
			// 
			// lblProfitAndLossColor
			// 
			resources.ApplyResources(this.lblProfitAndLossColor, "lblProfitAndLossColor");
			this.lblProfitAndLossColor.Name = "lblProfitAndLossColor";
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			// 
			// lblHedgeParameters
			// 
			resources.ApplyResources(this.lblHedgeParameters, "lblHedgeParameters");
			this.lblHedgeParameters.Name = "lblHedgeParameters";
			// 
			// lblTheoreticalColor
			// 
			resources.ApplyResources(this.lblTheoreticalColor, "lblTheoreticalColor");
			this.lblTheoreticalColor.Name = "lblTheoreticalColor";
			// 
			// lblStrategyAdjustedColor
			// 
			resources.ApplyResources(this.lblStrategyAdjustedColor, "lblStrategyAdjustedColor");
			this.lblStrategyAdjustedColor.Name = "lblStrategyAdjustedColor";
			// 
			// lblVisibleGrouppedBounds
			// 
			resources.ApplyResources(this.lblVisibleGrouppedBounds, "lblVisibleGrouppedBounds");
			this.lblVisibleGrouppedBounds.Name = "lblVisibleGrouppedBounds";
			// 
			// lblExcludeZeroStrategies
			// 
			resources.ApplyResources(this.lblExcludeZeroStrategies, "lblExcludeZeroStrategies");
			this.lblExcludeZeroStrategies.Name = "lblExcludeZeroStrategies";
			// 
			// checkExcludeZeroStrategies
			// 
			// 
			// 
			// 
			this.checkExcludeZeroStrategies.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkExcludeZeroStrategies, "checkExcludeZeroStrategies");
			this.checkExcludeZeroStrategies.Name = "checkExcludeZeroStrategies";
			this.checkExcludeZeroStrategies.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// btnTheoreticalColorButton
			// 
			this.btnTheoreticalColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnTheoreticalColorButton, "btnTheoreticalColorButton");
			this.btnTheoreticalColorButton.Image = (System.Drawing.Image)resources.GetObject("buttonItem8.Image");
			this.btnTheoreticalColorButton.Name = "btnTheoreticalColorButton";
			this.btnTheoreticalColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnTheoreticalColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			// 
			// btnMarketColorButton
			// 
			this.btnMarketColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnMarketColorButton, "btnMarketColorButton");
			this.btnMarketColorButton.Image = (System.Drawing.Image)resources.GetObject("buttonItem7.Image");
			this.btnMarketColorButton.Name = "btnMarketColorButton";
			this.btnMarketColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnMarketColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			// 
			// btnRenamePortfolio
			// 
			this.btnRenamePortfolio.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnRenamePortfolio, "btnRenamePortfolio");
			this.btnRenamePortfolio.Image = (System.Drawing.Image)resources.GetObject("btnRenameStrategy.Image");
			this.btnRenamePortfolio.Name = "btnRenamePortfolio";
			this.btnRenamePortfolio.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnRenamePortfolio.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			// 
			// btnResetPortfolio
			// 
			this.btnResetPortfolio.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnResetPortfolio, "btnResetPortfolio");
			this.btnResetPortfolio.Image = (System.Drawing.Image)resources.GetObject("btnResetStrategy.Image");
			this.btnResetPortfolio.Name = "btnResetPortfolio";
			this.btnResetPortfolio.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnResetPortfolio.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			// 
			// btnGreeksReportExportToPDFColorButton
			// 
			this.btnGreeksReportExportToPDFColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnGreeksReportExportToPDFColorButton, "btnGreeksReportExportToPDFColorButton");
			this.btnGreeksReportExportToPDFColorButton.Image = (System.Drawing.Image)resources.GetObject("btnExportPortfolioHistoricalGreeksPDF.Image");
			this.btnGreeksReportExportToPDFColorButton.Name = "btnGreeksReportExportToPDFColorButton";
			this.btnGreeksReportExportToPDFColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnGreeksReportExportToPDFColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			// 
			// btnGreeksReportExportToExcelColorButton
			// 
			this.btnGreeksReportExportToExcelColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnGreeksReportExportToExcelColorButton, "btnGreeksReportExportToExcelColorButton");
			this.btnGreeksReportExportToExcelColorButton.Image = (System.Drawing.Image)resources.GetObject("btnExportPortfolioHistoricalGreeksExcel.Image");
			this.btnGreeksReportExportToExcelColorButton.Name = "btnGreeksReportExportToExcelColorButton";
			this.btnGreeksReportExportToExcelColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnGreeksReportExportToExcelColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			// 
			// btnPortfolioAdjustedColorButton
			// 
			this.btnPortfolioAdjustedColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnPortfolioAdjustedColorButton, "btnPortfolioAdjustedColorButton");
			this.btnPortfolioAdjustedColorButton.Image = (System.Drawing.Image)resources.GetObject("btnPortfolioAdjustedColorButton.Image");
			this.btnPortfolioAdjustedColorButton.Name = "btnPortfolioAdjustedColorButton";
			this.btnPortfolioAdjustedColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.btnPortfolioAdjustedColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// numTransparency
			// 
			this.numTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
			this.numTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.numTransparency, "numTransparency");
			// 
			// 
			// 
			this.numTransparency.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.numTransparency.MaxValue = 255;
			this.numTransparency.MinValue = 0;
			this.numTransparency.Name = "numTransparency";
			this.numTransparency.ShowUpDown = true;
			this.numTransparency.Value = 255;
			// 
			// numMarketTransparency
			// 
			this.numMarketTransparency.BackgroundStyle.Class = "DateTimeInputBackground";
			this.numMarketTransparency.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.numMarketTransparency, "numMarketTransparency");
			// 
			// 
			// 
			this.numMarketTransparency.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.numMarketTransparency.MaxValue = 255;
			this.numMarketTransparency.MinValue = 0;
			this.numMarketTransparency.Name = "numMarketTransparency";
			this.numMarketTransparency.ShowUpDown = true;
			this.numMarketTransparency.Value = 255;
			// 
			// numVisibleGrouppedBounds
			// 
			this.numVisibleGrouppedBounds.BackgroundStyle.Class = "DateTimeInputBackground";
			this.numVisibleGrouppedBounds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.numVisibleGrouppedBounds, "numVisibleGrouppedBounds");
			// 
			// 
			// 
			this.numVisibleGrouppedBounds.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.numVisibleGrouppedBounds.MaxValue = 255;
			this.numVisibleGrouppedBounds.MinValue = 0;
			this.numVisibleGrouppedBounds.Name = "numVisibleGrouppedBounds";
			this.numVisibleGrouppedBounds.ShowUpDown = true;
			this.numVisibleGrouppedBounds.Value = 255;
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(tableLayoutPanel);
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			// 
			// PortfolioSettingsPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.Name = "ctlBookByGreekByExpiryHistogram";
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)numTransparency).EndInit();
			((System.ComponentModel.ISupportInitialize)numMarketTransparency).EndInit();
			((System.ComponentModel.ISupportInitialize)numVisibleGrouppedBounds).EndInit();
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Ui event handlers
		/// <summary>
		/// Reacts value changed event of the numTransparency control
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numTransparency_ValueChanged(object sender, EventArgs e)
		{
			PortfolioColorSettingsControl.ResetInput(numTransparency, 358, 'Ż');
		}

		/// <summary>
		/// Reacts value changed event of the numMarketTransparency control
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numBookTransparency_ValueChanged(object sender, EventArgs e)
		{
			PortfolioColorSettingsControl.ResetInput(numMarketTransparency, 175, '²');
		}

		/// <summary>
		/// Reacts value changed event of the numVisibleGrouppedBounds control
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numVisibleGrouppedBounds_ValueChanged(object sender, EventArgs e)
		{
			PortfolioColorSettingsControl.ResetInput(numVisibleGrouppedBounds, 656, 'ʍ');
		}
		#endregion

		#region Controls
		/// <summary>
		/// Container for the components
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Container
		/// </summary>
		private PanelEx panelEx1;

		/// <summary>
		/// Table layout
		/// </summary>
		private beeUI.beeTableLayoutPanel tableLayoutPanel;

		/// <summary>
		/// Color column header label
		/// </summary>
		private System.Windows.Forms.Label lblColor;

		/// <summary>
		/// Transparency column header label
		/// </summary>
		private System.Windows.Forms.Label lblTransparency;

		/// <summary>
		/// Second row label
		/// </summary>
		private System.Windows.Forms.Label lblHistoricColor;

		/// <summary>
		/// Third row label
		/// </summary>
		private System.Windows.Forms.Label lblProfitAndLossColor;

		/// <summary>
		/// Fourth row label
		/// </summary>
		private System.Windows.Forms.Label lblTitle;

		/// <summary>
		/// Fifth row label
		/// </summary>
		private System.Windows.Forms.Label lblHedgeParameters;

		/// <summary>
		/// Theoretical series label
		/// </summary>
		private System.Windows.Forms.Label lblTheoreticalColor;

		/// <summary>
		/// Strategy adjusted series label
		/// </summary>
		private System.Windows.Forms.Label lblStrategyAdjustedColor;

		/// <summary>
		/// Portfolio adjusted series label
		/// </summary>
		private Label lblVisibleGrouppedBounds;

		/// <summary>
		/// Exclude zero strategies label
		/// </summary>
		private System.Windows.Forms.Label lblExcludeZeroStrategies;

		/// <summary>
		/// Indicates whether strategies with zero value are excluded
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX checkExcludeZeroStrategies;

		/// <summary>
		/// Book adjusted series color button
		/// </summary>
		private DevComponents.DotNetBar.ColorPickerButton btnTheoreticalColorButton;

		/// <summary>
		/// Simulation adjusted series color button
		/// </summary>
		private DevComponents.DotNetBar.ColorPickerButton btnMarketColorButton;

		/// <summary>
		/// Foreground color button
		/// </summary>
		private DevComponents.DotNetBar.ColorPickerButton btnRenamePortfolio;

		/// <summary>
		/// Border color button
		/// </summary>
		private DevComponents.DotNetBar.ColorPickerButton btnResetPortfolio;

		/// <summary>
		/// Theoretical series color button
		/// </summary>
		private DevComponents.DotNetBar.ColorPickerButton btnGreeksReportExportToPDFColorButton;

		/// <summary>
		/// Strategy adjusted series color button
		/// </summary>
		private DevComponents.DotNetBar.ColorPickerButton btnGreeksReportExportToExcelColorButton;

		/// <summary>
		/// Portfolio adjusted series color button
		/// </summary>
		private DevComponents.DotNetBar.ColorPickerButton btnPortfolioAdjustedColorButton;

		/// <summary>
		/// Strategy adjusted series transparency number input
		/// </summary>
		private DevComponents.Editors.IntegerInput numMarketTransparency;

		/// <summary>
		/// Theoretical series transparency number input
		/// </summary>
		private DevComponents.Editors.IntegerInput numTransparency;

		/// <summary>
		/// Portfolio adjusted series transparency number input
		/// </summary>
		private DevComponents.Editors.IntegerInput numVisibleGrouppedBounds;
		#endregion
	}
}
