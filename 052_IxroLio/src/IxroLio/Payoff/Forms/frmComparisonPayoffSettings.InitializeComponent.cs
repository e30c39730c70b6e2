/*
 * Builds a two-tab settings dialog whose buttons reset settings, apply them or dismiss the dialog.
 */
namespace IxroLio.Payoff.Forms
{
    partial class frmComparisonPayoffSettings
    {
        /// <summary>
        /// Layout is suspended first so that every control is arranged only once, at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComparisonPayoffSettings));
            this.MainLayout = new beeUI.beeTableLayoutPanel();
            this.SettingsTabs = new DevComponents.DotNetBar.SuperTabControl();
            this.GeneralTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.HeaderPanel = new DevComponents.DotNetBar.PanelEx();
            this.infoBarData.Resources = new global::Support.OpenInterestPayoffPanel();
            this.infoBarData.PageTab = new DevComponents.DotNetBar.SuperTabItem();
            this.ChecksTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.FooterPanel = new DevComponents.DotNetBar.PanelEx();
            this.infoBarData.Layout = new global::Support.ColorSettingsPanel();
            this.ContentTab = new DevComponents.DotNetBar.SuperTabItem();
            this.infoBarData.CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.infoBarData.ApplyButton = new DevComponents.DotNetBar.ButtonX();
            this.ConfirmButton = new DevComponents.DotNetBar.ButtonX();
            this.infoBarData.Panel = new DevComponents.DotNetBar.PanelEx();
            this.MainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsTabs)).BeginInit();
            this.SettingsTabs.SuspendLayout();
            this.GeneralTabPanel.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            this.ChecksTabPanel.SuspendLayout();
            this.FooterPanel.SuspendLayout();
            this.infoBarData.Panel.SuspendLayout();
            this.SuspendLayout();
            // MainLayout
            this.MainLayout.BackColor = global::Support.ColorSettingsControl.ResolveSeriesColor(232, 200);
            resources.ApplyResources(this.MainLayout, "tlpSettings");
            this.MainLayout.Controls.Add(this.SettingsTabs, 1, 0);
            this.MainLayout.Controls.Add(this.infoBarData.CancelButton, 1, 1);
            this.MainLayout.Controls.Add(this.infoBarData.ApplyButton, 4, 1);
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
            this.infoBarData.PageTab,
            this.ContentTab});
            this.SettingsTabs.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // GeneralTabPanel
            this.GeneralTabPanel.Controls.Add(this.HeaderPanel);
            resources.ApplyResources(this.GeneralTabPanel, "SuperTabControlPanel1");
            this.GeneralTabPanel.Name = "SuperTabControlPanel1";
            this.GeneralTabPanel.TabItem = this.infoBarData.PageTab;
            // HeaderPanel
            this.HeaderPanel.CanvasColor = System.Drawing.Color.Empty;
            this.HeaderPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.HeaderPanel.Controls.Add(this.infoBarData.Resources);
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
            this.infoBarData.Resources.BackColor = global::Support.ColorSettingsControl.ResolveSeriesColor(1013, 981);
            resources.ApplyResources(this.infoBarData.Resources, "infoBar");
            this.infoBarData.Resources.Name = "infoBar";
            // tbPayoff
            this.infoBarData.PageTab.AttachedControl = this.GeneralTabPanel;
            this.infoBarData.PageTab.GlobalItem = false;
            this.infoBarData.PageTab.Name = "tbPayoff";
            this.infoBarData.PageTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.infoBarData.PageTab, "tbPayoff");
            // ChecksTabPanel
            this.ChecksTabPanel.Controls.Add(this.FooterPanel);
            resources.ApplyResources(this.ChecksTabPanel, "SuperTabControlPanel3");
            this.ChecksTabPanel.Name = "SuperTabControlPanel3";
            this.ChecksTabPanel.TabItem = this.ContentTab;
            // FooterPanel
            this.FooterPanel.CanvasColor = System.Drawing.Color.Empty;
            this.FooterPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.FooterPanel.Controls.Add(this.infoBarData.Layout);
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
            this.infoBarData.Layout.BackColor = global::Support.ColorSettingsControl.ResolveSeriesColor(343, 375);
            resources.ApplyResources(this.infoBarData.Layout, "ctlPnL");
            this.infoBarData.Layout.Name = "ctlPnL";
            // ContentTab
            this.ContentTab.AttachedControl = this.ChecksTabPanel;
            this.ContentTab.GlobalItem = false;
            this.ContentTab.Name = "tbPayoffHistory";
            this.ContentTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.ContentTab, "tbPayoffHistory");
            // btnReset
            this.infoBarData.CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.infoBarData.CancelButton, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(9, 5, 1851093179));
            this.infoBarData.CancelButton.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(4, 3, 1851093181);
            this.infoBarData.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.infoBarData.CancelButton.Click += new System.EventHandler(this.ResetOptions);
            // btnUpdate
            this.infoBarData.ApplyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.infoBarData.ApplyButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.infoBarData.ApplyButton, "btnUpdate");
            this.infoBarData.ApplyButton.Name = "btnUpdate";
            this.infoBarData.ApplyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // ConfirmButton
            this.ConfirmButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ConfirmButton, "btnOK");
            this.ConfirmButton.Name = "btnOK";
            this.ConfirmButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ConfirmButton.Click += new System.EventHandler(this.ApplySettings);
            // pnlCommon
            this.infoBarData.Panel.CanvasColor = System.Drawing.Color.Empty;
            this.infoBarData.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.infoBarData.Panel.Controls.Add(this.MainLayout);
            this.infoBarData.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.infoBarData.Panel, "pnlCommon");
            this.infoBarData.Panel.Name = "pnlCommon";
            this.infoBarData.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.infoBarData.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.infoBarData.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.infoBarData.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.infoBarData.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.infoBarData.Panel.Style.GradientAngle = 90;
            // frmComparisonPayoffSettings
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(14, 4, 1851094019));
            this.Controls.Add(this.infoBarData.Panel);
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
            this.infoBarData.Panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
