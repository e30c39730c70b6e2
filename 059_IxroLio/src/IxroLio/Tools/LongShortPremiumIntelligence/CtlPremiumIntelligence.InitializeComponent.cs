using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    /// <summary>
    /// Represents a custom user control for Premium Intelligence.
    /// </summary>
    public partial class CtlPremiumIntelligence : UserControl
    {

        #region Private Methods

        /// <summary>
        /// Initializes the component by setting up controls and layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.strategy.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.strategy.splitContainer = new System.Windows.Forms.SplitContainer();
            this.primaryController = new PremiumIntelligenceUi.SymbolGridControl();
            this.entryGrid = new PremiumIntelligenceUi.PremiumIntelligenceGrid();
            this.headerPanel = new DevComponents.DotNetBar.PanelEx();
            this.strategy.buttonLayout = new beeUI.beeTableLayoutPanel();
            this.addButton = new DevComponents.DotNetBar.ButtonX();
            this.removeButton = new DevComponents.DotNetBar.ButtonX();
            this.strategy.chartsButton = new DevComponents.DotNetBar.ButtonX();
            this.loadButton = new DevComponents.DotNetBar.ButtonX();
            this.strategy.signalsButton = new DevComponents.DotNetBar.ButtonX();
            this.contentPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.countLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.dateLabel = new System.Windows.Forms.Label();
            this.refreshButton = new DevComponents.DotNetBar.ButtonX();
            this.strategy.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.styleManager = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
            this.strategy.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.strategy.splitContainer)).BeginInit();
            this.strategy.splitContainer.Panel1.SuspendLayout();
            this.strategy.splitContainer.Panel2.SuspendLayout();
            this.strategy.splitContainer.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.strategy.buttonLayout.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.strategy.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.strategy.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.strategy.mainPanel.Controls.Add(this.strategy.splitContainer);
            this.strategy.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.strategy.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strategy.mainPanel.Location = new System.Drawing.Point(0, 50);
            this.strategy.mainPanel.Name = "wrapperPanel";
            this.strategy.mainPanel.Size = new System.Drawing.Size(1009, 563);
            this.strategy.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.strategy.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.strategy.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.strategy.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.strategy.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.strategy.mainPanel.Style.GradientAngle = 90;
            this.strategy.mainPanel.TabIndex = 0;
            // 
            // splitContainer
            // 
            this.strategy.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strategy.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.strategy.splitContainer.Name = "panelSplitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.strategy.splitContainer.Panel1.Controls.Add(this.primaryController);
            // 
            // splitContainer.Panel2
            // 
            this.strategy.splitContainer.Panel2.Controls.Add(this.entryGrid);
            this.strategy.splitContainer.Size = new System.Drawing.Size(1009, 563);
            this.strategy.splitContainer.SplitterDistance = 400;
            this.strategy.splitContainer.TabIndex = 0;
            // 
            // primaryController
            // 
            this.primaryController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.primaryController.Font = new System.Drawing.Font("Tahoma", 9F);
            this.primaryController.Location = new System.Drawing.Point(0, 0);
            this.primaryController.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.primaryController.Name = "callPanel";
            this.primaryController.Size = new System.Drawing.Size(400, 563);
            this.primaryController.TabIndex = 0;
            // 
            // entryGrid
            // 
            this.entryGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entryGrid.Font = new System.Drawing.Font("Tahoma", 9F);
            this.entryGrid.Location = new System.Drawing.Point(0, 0);
            this.entryGrid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.entryGrid.Name = "putPanel";
            this.entryGrid.SelectedMoneyness = null;
            this.entryGrid.SelectedOptionSeries = null;
            this.entryGrid.PremiumSignal = null;
            this.entryGrid.Size = new System.Drawing.Size(605, 563);
            this.entryGrid.TabIndex = 0;
            // 
            // headerPanel
            // 
            this.headerPanel.CanvasColor = System.Drawing.Color.Empty;
            this.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.headerPanel.Controls.Add(this.strategy.buttonLayout);
            this.headerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "statusContainer";
            this.headerPanel.Size = new System.Drawing.Size(1009, 50);
            this.headerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.headerPanel.Style.GradientAngle = 90;
            this.headerPanel.TabIndex = 0;
            this.headerPanel.Visible = false;
            // 
            // buttonLayout
            // 
            this.strategy.buttonLayout.ColumnCount = 9;
            this.strategy.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.strategy.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.strategy.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.strategy.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.strategy.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.strategy.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.strategy.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.strategy.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.strategy.buttonLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.strategy.buttonLayout.Controls.Add(this.addButton, 0, 1);
            this.strategy.buttonLayout.Controls.Add(this.removeButton, 1, 1);
            this.strategy.buttonLayout.Controls.Add(this.strategy.chartsButton, 6, 1);
            this.strategy.buttonLayout.Controls.Add(this.loadButton, 3, 1);
            this.strategy.buttonLayout.Controls.Add(this.strategy.signalsButton, 4, 1);
            this.strategy.buttonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strategy.buttonLayout.Location = new System.Drawing.Point(0, 0);
            this.strategy.buttonLayout.Name = "statusBar";
            this.strategy.buttonLayout.RowCount = 3;
            this.strategy.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.strategy.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.strategy.buttonLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.strategy.buttonLayout.Size = new System.Drawing.Size(1009, 50);
            this.strategy.buttonLayout.TabIndex = 0;
            // 
            // addButton
            // 
            this.addButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.addButton.Location = new System.Drawing.Point(3, 14);
            this.addButton.Name = "moreWork";
            this.addButton.Size = new System.Drawing.Size(74, 22);
            this.addButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.addButton.TabIndex = 0;
            this.addButton.Text = "More";
            // 
            // removeButton
            // 
            this.removeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.removeButton.Location = new System.Drawing.Point(83, 14);
            this.removeButton.Name = "tableSettings";
            this.removeButton.Size = new System.Drawing.Size(74, 22);
            this.removeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.removeButton.TabIndex = 1;
            this.removeButton.Text = "Tables";
            // 
            // chartsButton
            // 
            this.strategy.chartsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.strategy.chartsButton.Location = new System.Drawing.Point(363, 14);
            this.strategy.chartsButton.Name = "chartSettings";
            this.strategy.chartsButton.Size = new System.Drawing.Size(74, 22);
            this.strategy.chartsButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.strategy.chartsButton.TabIndex = 2;
            this.strategy.chartsButton.Text = "Charts";
            // 
            // loadButton
            // 
            this.loadButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.loadButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadButton.Location = new System.Drawing.Point(183, 14);
            this.loadButton.Name = "scenarioSettings";
            this.loadButton.Size = new System.Drawing.Size(74, 22);
            this.loadButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.loadButton.TabIndex = 3;
            this.loadButton.Text = "Scenarios";
            // 
            // signalsButton
            // 
            this.strategy.signalsButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.strategy.signalsButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strategy.signalsButton.Location = new System.Drawing.Point(263, 14);
            this.strategy.signalsButton.Name = "signalSettings";
            this.strategy.signalsButton.Size = new System.Drawing.Size(74, 22);
            this.strategy.signalsButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.strategy.signalsButton.TabIndex = 4;
            this.strategy.signalsButton.Text = "Signals";
            // 
            // contentPanel
            // 
            this.contentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contentPanel.Controls.Add(this.layoutPanel);
            this.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 50);
            this.contentPanel.Name = "loadingOverlay";
            this.contentPanel.Size = new System.Drawing.Size(1009, 563);
            this.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contentPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contentPanel.Style.GradientAngle = 90;
            this.contentPanel.TabIndex = 3;
            this.contentPanel.Visible = false;
            // 
            // layoutPanel
            // 
            this.layoutPanel.ColumnCount = 5;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.layoutPanel.Controls.Add(this.countLabel, 1, 1);
            this.layoutPanel.Controls.Add(this.nameLabel, 1, 2);
            this.layoutPanel.Controls.Add(this.dateLabel, 1, 6);
            this.layoutPanel.Controls.Add(this.refreshButton, 2, 5);
            this.layoutPanel.Controls.Add(this.strategy.progressBar, 1, 4);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = "loadingTable";
            this.layoutPanel.RowCount = 8;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.Size = new System.Drawing.Size(1009, 563);
            this.layoutPanel.TabIndex = 0;
            // 
            // countLabel
            // 
            this.countLabel.AutoSize = true;
            this.layoutPanel.SetColumnSpan(this.countLabel, 3);
            this.countLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.styleManager.SetEnableAmbientSettings(this.countLabel, DevComponents.DotNetBar.eAmbientSettings.All);
            this.countLabel.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.countLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.countLabel.Location = new System.Drawing.Point(23, 116);
            this.countLabel.Name = "loadingLabelTop";
            this.countLabel.Size = new System.Drawing.Size(962, 77);
            this.countLabel.TabIndex = 0;
            this.countLabel.Text = "Ⴍ Ⴑ Ⴂ Ⴀ Ⴐ";
            this.countLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.layoutPanel.SetColumnSpan(this.nameLabel, 3);
            this.nameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.styleManager.SetEnableAmbientSettings(this.nameLabel, DevComponents.DotNetBar.eAmbientSettings.All);
            this.nameLabel.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nameLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.nameLabel.Location = new System.Drawing.Point(23, 193);
            this.nameLabel.Name = "loadingLabelMiddle";
            this.nameLabel.Size = new System.Drawing.Size(962, 50);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "Ⴓ Ⴄ Ⴀ Ⴂ Ⴏ Ⴀ Ⴎ Ⴀ Ⴃ Ⴀ Ⴎ Ⴉ Ⴋ Ⴀ";
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.layoutPanel.SetColumnSpan(this.dateLabel, 3);
            this.dateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.styleManager.SetEnableAmbientSettings(this.dateLabel, DevComponents.DotNetBar.eAmbientSettings.All);
            this.dateLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dateLabel.ForeColor = System.Drawing.Color.DarkGray;
            this.dateLabel.Location = new System.Drawing.Point(23, 317);
            this.dateLabel.Name = "loadingLabelBottom";
            this.dateLabel.Size = new System.Drawing.Size(962, 50);
            this.dateLabel.TabIndex = 2;
            this.dateLabel.Text = "Ⴃ Ⴍ Ⴋ Ⴏ Ⴉ Ⴀ Ⴍ Ⴋ Ⴍ Ⴑ Ⴂ Ⴀ ႳႠ Ⴀ Ⴗ Ⴀ Ⴁ Ⴏ Ⴀ ႳႶ";
            this.dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // refreshButton
            // 
            this.refreshButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.refreshButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refreshButton.Location = new System.Drawing.Point(457, 292);
            this.refreshButton.Name = "abortButton";
            this.refreshButton.Size = new System.Drawing.Size(94, 22);
            this.refreshButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.refreshButton.TabIndex = 3;
            this.refreshButton.Text = "Ⴄ Ⴂ Ⴀ Ⴐ";
            // 
            // progressBar
            // 
            this.strategy.progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layoutPanel.SetColumnSpan(this.strategy.progressBar, 3);
            this.strategy.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.strategy.progressBar.Location = new System.Drawing.Point(23, 266);
            this.strategy.progressBar.Name = "loadingProgressBar";
            this.strategy.progressBar.Size = new System.Drawing.Size(962, 20);
            this.strategy.progressBar.TabIndex = 4;
            this.strategy.progressBar.Text = "Ⴂ Ⴀ Ⴐ Ⴍ Ⴑ Ⴋ Ⴍ Ⴑ Ⴂ Ⴀ Ⴃ Ⴍ Ⴎ Ⴍ Ⴑ Ⴈ Ⴀ";
            // 
            // CtlPremiumIntelligence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.strategy.mainPanel);
            this.Controls.Add(this.headerPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "CtlPremiumIntelligence";
            this.Size = new System.Drawing.Size(1009, 613);
            this.strategy.mainPanel.ResumeLayout(false);
            this.strategy.splitContainer.Panel1.ResumeLayout(false);
            this.strategy.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.strategy.splitContainer)).EndInit();
            this.strategy.splitContainer.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.strategy.buttonLayout.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
