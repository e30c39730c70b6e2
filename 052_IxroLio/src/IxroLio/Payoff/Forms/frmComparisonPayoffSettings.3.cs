namespace IxroLio.Payoff.Forms
{
    partial class frmComparisonPayoffSettings
    {
        /// <summary>
        /// Builds the dialog; layouts stay suspended until every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComparisonPayoffSettings));
            this.MainLayout = new beeUI.beeTableLayoutPanel();
            this.SettingsTabs = new DevComponents.DotNetBar.SuperTabControl();
            this.GeneralTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.HeaderPanel = new DevComponents.DotNetBar.PanelEx();
            this.infoBarData.infoBar = new global::Support.OpenInterestPayoffPanel();
            this.infoBarData.tbPayoff = new DevComponents.DotNetBar.SuperTabItem();
            this.ChecksTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.FooterPanel = new DevComponents.DotNetBar.PanelEx();
            this.infoBarData.ctlPnL = new global::Support.ColorSettingsPanel();
            this.ContentTab = new DevComponents.DotNetBar.SuperTabItem();
            this.infoBarData.btnReset = new DevComponents.DotNetBar.ButtonX();
            this.infoBarData.btnUpdate = new DevComponents.DotNetBar.ButtonX();
            this.ConfirmButton = new DevComponents.DotNetBar.ButtonX();
            this.infoBarData.pnlCommon = new DevComponents.DotNetBar.PanelEx();
            this.MainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsTabs)).BeginInit();
            this.SettingsTabs.SuspendLayout();
            this.GeneralTabPanel.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            this.ChecksTabPanel.SuspendLayout();
            this.FooterPanel.SuspendLayout();
            this.infoBarData.pnlCommon.SuspendLayout();
            this.SuspendLayout();
            // MainLayout
            this.MainLayout.BackColor = global::Support.ColorSettingsControl.ResolveSeriesColor(232, 200);
            resources.ApplyResources(this.MainLayout, "tlpSettings");
            this.MainLayout.Controls.Add(this.SettingsTabs, 1, 0);
            this.MainLayout.Controls.Add(this.infoBarData.btnReset, 1, 1);
            this.MainLayout.Controls.Add(this.infoBarData.btnUpdate, 4, 1);
            this.MainLayout.Controls.Add(this.ConfirmButton, 3, 1);
            this.MainLayout.Name = "tlpSettings";
            // SettingsTabs
            this.SettingsTabs.CloseButtonOnTabsAlwaysDisplayed = false;
            this.MainLayout.SetColumnSpan(this.SettingsTabs, 4);
            this.SettingsTabs.ControlBox.CloseBox.Name = "";
            this.SettingsTabs.ControlBox.MenuBox.Name = "";
            this.SettingsTabs.ControlBox.Name = "";
            this.SettingsTabs.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SettingsTabs.ControlBox.MenuBox,
            this.SettingsTabs.ControlBox.CloseBox});
            this.SettingsTabs.Controls.Add(this.GeneralTabPanel);
            this.SettingsTabs.Controls.Add(this.ChecksTabPanel);
            resources.ApplyResources(this.SettingsTabs, "SuperTabControl");
            this.SettingsTabs.HorizontalText = false;
            this.SettingsTabs.Name = "SuperTabControl";
            this.SettingsTabs.ReorderTabsEnabled = true;
            this.SettingsTabs.SelectedTabIndex = 0;
            this.SettingsTabs.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.SettingsTabs.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.infoBarData.tbPayoff,
            this.ContentTab});
            this.SettingsTabs.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // GeneralTabPanel
            this.GeneralTabPanel.Controls.Add(this.HeaderPanel);
            resources.ApplyResources(this.GeneralTabPanel, "SuperTabControlPanel1");
            this.GeneralTabPanel.Name = "SuperTabControlPanel1";
            this.GeneralTabPanel.TabItem = this.infoBarData.tbPayoff;
            // HeaderPanel
            this.HeaderPanel.CanvasColor = System.Drawing.Color.Empty;
            this.HeaderPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.HeaderPanel.Controls.Add(this.infoBarData.infoBar);
            this.HeaderPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.HeaderPanel, "pnlInfoBar");
            this.HeaderPanel.Name = "pnlInfoBar";
            this.HeaderPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.HeaderPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.HeaderPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.HeaderPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.HeaderPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.HeaderPanel.Style.GradientAngle = 90;
            // infoBar
            this.infoBarData.infoBar.BackColor = global::Support.ColorSettingsControl.ResolveSeriesColor(1013, 981);
            resources.ApplyResources(this.infoBarData.infoBar, "infoBar");
            this.infoBarData.infoBar.Name = "infoBar";
            // tbPayoff
            this.infoBarData.tbPayoff.AttachedControl = this.GeneralTabPanel;
            this.infoBarData.tbPayoff.GlobalItem = false;
            this.infoBarData.tbPayoff.Name = "tbPayoff";
            this.infoBarData.tbPayoff.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.infoBarData.tbPayoff, "tbPayoff");
            // ChecksTabPanel
            this.ChecksTabPanel.Controls.Add(this.FooterPanel);
            resources.ApplyResources(this.ChecksTabPanel, "SuperTabControlPanel3");
            this.ChecksTabPanel.Name = "SuperTabControlPanel3";
            this.ChecksTabPanel.TabItem = this.ContentTab;
            // FooterPanel
            this.FooterPanel.CanvasColor = System.Drawing.Color.Empty;
            this.FooterPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.FooterPanel.Controls.Add(this.infoBarData.ctlPnL);
            this.FooterPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.FooterPanel, "pnlPnL");
            this.FooterPanel.Name = "pnlPnL";
            this.FooterPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.FooterPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.FooterPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.FooterPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.FooterPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.FooterPanel.Style.GradientAngle = 90;
            // ctlPnL
            this.infoBarData.ctlPnL.BackColor = global::Support.ColorSettingsControl.ResolveSeriesColor(343, 375);
            resources.ApplyResources(this.infoBarData.ctlPnL, "ctlPnL");
            this.infoBarData.ctlPnL.Name = "ctlPnL";
            // ContentTab
            this.ContentTab.AttachedControl = this.ChecksTabPanel;
            this.ContentTab.GlobalItem = false;
            this.ContentTab.Name = "tbPayoffHistory";
            this.ContentTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.ContentTab, "tbPayoffHistory");
            // btnReset
            this.infoBarData.btnReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.infoBarData.btnReset, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(9, 5, 1851093179));
            this.infoBarData.btnReset.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(4, 3, 1851093181);
            this.infoBarData.btnReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.infoBarData.btnReset.Click += new System.EventHandler(this.ResetOptions);
            // btnUpdate
            this.infoBarData.btnUpdate.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.infoBarData.btnUpdate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.infoBarData.btnUpdate, "btnUpdate");
            this.infoBarData.btnUpdate.Name = "btnUpdate";
            this.infoBarData.btnUpdate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // ConfirmButton
            this.ConfirmButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ConfirmButton, "btnOK");
            this.ConfirmButton.Name = "btnOK";
            this.ConfirmButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ConfirmButton.Click += new System.EventHandler(this.ApplySettings);
            // pnlCommon
            this.infoBarData.pnlCommon.CanvasColor = System.Drawing.Color.Empty;
            this.infoBarData.pnlCommon.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.infoBarData.pnlCommon.Controls.Add(this.MainLayout);
            this.infoBarData.pnlCommon.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.infoBarData.pnlCommon, "pnlCommon");
            this.infoBarData.pnlCommon.Name = "pnlCommon";
            this.infoBarData.pnlCommon.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.infoBarData.pnlCommon.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.infoBarData.pnlCommon.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.infoBarData.pnlCommon.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.infoBarData.pnlCommon.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.infoBarData.pnlCommon.Style.GradientAngle = 90;
            // frmComparisonPayoffSettings
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(14, 4, 1851094019));
            this.Controls.Add(this.infoBarData.pnlCommon);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.Name = "frmComparisonPayoffSettings";
            this.MainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SettingsTabs)).EndInit();
            this.SettingsTabs.ResumeLayout(false);
            this.GeneralTabPanel.ResumeLayout(false);
            this.HeaderPanel.ResumeLayout(false);
            this.ChecksTabPanel.ResumeLayout(false);
            this.FooterPanel.ResumeLayout(false);
            this.infoBarData.pnlCommon.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
