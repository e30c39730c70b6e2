namespace IxroLio.GammaExposure.Views
{
    partial class CtlViewGammaExposure
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void BuildLayout() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlViewGammaExposure));
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.expiryController.PositiveColor = new DevComponents.DotNetBar.PanelEx();
            this.expiryController.IsLoading = new beeUI.beeTableLayoutPanel();
            this.expiryController.ExpiriesClicked = new System.Windows.Forms.Label();
            this.expiryController.SignalsMenuItem = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.refreshButton = new DevComponents.DotNetBar.ButtonX();
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.strikesTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.strikesTab = new DevComponents.DotNetBar.SuperTabItem();
            this.expiryController.StrikesMenuItem = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.expiryController.LayoutPanel = new DevComponents.DotNetBar.SuperTabItem();
            this.historyTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.historyTab = new DevComponents.DotNetBar.SuperTabItem();
            this.expiryController.UiTimer = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.expiriesTab = new DevComponents.DotNetBar.SuperTabItem();
            this.mainPanel.SuspendLayout();
            this.expiryController.PositiveColor.SuspendLayout();
            this.expiryController.IsLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.expiryController.PositiveColor);
            this.mainPanel.Controls.Add(this.tabControl);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainPanel, "panelMain");
            this.mainPanel.Name = "panelMain";
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            // 
            // panelGexBinSpecs
            // 
            this.expiryController.PositiveColor.CanvasColor = System.Drawing.Color.Empty;
            this.expiryController.PositiveColor.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expiryController.PositiveColor.Controls.Add(this.expiryController.IsLoading);
            this.expiryController.PositiveColor.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.expiryController.PositiveColor, "panelGexBinSpecs");
            this.expiryController.PositiveColor.Name = "panelGexBinSpecs";
            this.expiryController.PositiveColor.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expiryController.PositiveColor.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expiryController.PositiveColor.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.expiryController.PositiveColor.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expiryController.PositiveColor.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expiryController.PositiveColor.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.expiryController.PositiveColor.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.expiryController.IsLoading, "tableLayoutPanel3");
            this.expiryController.IsLoading.Controls.Add(this.expiryController.ExpiriesClicked, 1, 1);
            this.expiryController.IsLoading.Controls.Add(this.expiryController.SignalsMenuItem, 1, 2);
            this.expiryController.IsLoading.Controls.Add(this.refreshButton, 2, 3);
            this.expiryController.IsLoading.Name = "tableLayoutPanel3";
            // 
            // labelProgressBarInfo
            // 
            resources.ApplyResources(this.expiryController.ExpiriesClicked, "labelProgressBarInfo");
            this.expiryController.IsLoading.SetColumnSpan(this.expiryController.ExpiriesClicked, 3);
            this.expiryController.ExpiriesClicked.Name = "labelProgressBarInfo";
            // 
            // progressBarOptionsUpdate
            // 
            // 
            // 
            // 
            this.expiryController.SignalsMenuItem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.expiryController.IsLoading.SetColumnSpan(this.expiryController.SignalsMenuItem, 3);
            resources.ApplyResources(this.expiryController.SignalsMenuItem, "progressBarOptionsUpdate");
            this.expiryController.SignalsMenuItem.Name = "progressBarOptionsUpdate";
            this.expiryController.SignalsMenuItem.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.expiryController.SignalsMenuItem.TextVisible = true;
            // 
            // ButtonGetIVs
            // 
            this.refreshButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.refreshButton, "ButtonGetIVs");
            this.refreshButton.Name = "ButtonGetIVs";
            this.refreshButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.refreshButton.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // gexTabControlMain
            // 
            // 
            // 
            // 
            // 
            // 
            // 
            this.tabControl.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.strikesTabPanel);
            this.tabControl.Controls.Add(this.expiryController.StrikesMenuItem);
            this.tabControl.Controls.Add(this.historyTabPanel);
            this.tabControl.Controls.Add(this.expiryController.UiTimer);
            resources.ApplyResources(this.tabControl, "gexTabControlMain");
            this.tabControl.Name = "gexTabControlMain";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.strikesTab,
            this.expiriesTab,
            this.historyTab,
            this.expiryController.LayoutPanel});
            this.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // tabControlPanelFootprint
            // 
            resources.ApplyResources(this.strikesTabPanel, "tabControlPanelFootprint");
            this.strikesTabPanel.Name = "tabControlPanelFootprint";
            this.strikesTabPanel.TabItem = this.strikesTab;
            // 
            // tabItemFootprint
            // 
            this.strikesTab.AttachedControl = this.strikesTabPanel;
            this.strikesTab.GlobalItem = false;
            this.strikesTab.Name = "tabItemFootprint";
            this.strikesTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Special;
            resources.ApplyResources(this.strikesTab, "tabItemFootprint");
            // 
            // tabControlPanelCandleData
            // 
            resources.ApplyResources(this.expiryController.StrikesMenuItem, "tabControlPanelCandleData");
            this.expiryController.StrikesMenuItem.Name = "tabControlPanelCandleData";
            this.expiryController.StrikesMenuItem.TabItem = this.expiryController.LayoutPanel;
            // 
            // tabItemCandleData
            // 
            this.expiryController.LayoutPanel.AttachedControl = this.expiryController.StrikesMenuItem;
            this.expiryController.LayoutPanel.GlobalItem = false;
            this.expiryController.LayoutPanel.Name = "tabItemCandleData";
            this.expiryController.LayoutPanel.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Blue;
            resources.ApplyResources(this.expiryController.LayoutPanel, "tabItemCandleData");
            // 
            // tabControlPanelImpliedMove
            // 
            resources.ApplyResources(this.historyTabPanel, "tabControlPanelImpliedMove");
            this.historyTabPanel.Name = "tabControlPanelImpliedMove";
            this.historyTabPanel.TabItem = this.historyTab;
            // 
            // tabItemImpliedMove
            // 
            this.historyTab.AttachedControl = this.historyTabPanel;
            this.historyTab.GlobalItem = false;
            this.historyTab.Name = "tabItemImpliedMove";
            this.historyTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Orange;
            resources.ApplyResources(this.historyTab, "tabItemImpliedMove");
            // 
            // tabControlPanelGEX
            // 
            resources.ApplyResources(this.expiryController.UiTimer, "tabControlPanelGEX");
            this.expiryController.UiTimer.Name = "tabControlPanelGEX";
            this.expiryController.UiTimer.TabItem = this.expiriesTab;
            // 
            // tabItemGEX
            // 
            this.expiriesTab.AttachedControl = this.expiryController.UiTimer;
            this.expiriesTab.GlobalItem = false;
            this.expiriesTab.Name = "tabItemGEX";
            this.expiriesTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Yellow;
            resources.ApplyResources(this.expiriesTab, "tabItemGEX");
            // 
            // CtlViewGammaExposure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "CtlViewGammaExposure";
            this.mainPanel.ResumeLayout(false);
            this.expiryController.PositiveColor.ResumeLayout(false);
            this.expiryController.IsLoading.ResumeLayout(false);
            this.expiryController.IsLoading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
