using calneVo;
using galdaLio;
using DevComponents.DotNetBar;

namespace IxroLio.Payoff.Forms
{
    partial class frmPayoffTemplateSettings
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPayoffTemplateSettings));
            this.tableLayoutPanelMain = new beeUI.beeTableLayoutPanel();
            this.tabsSettings = new DevComponents.DotNetBar.SuperTabControl();
            this.tabPanelMain = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelXHistoryRiskRewardSettings = new DevComponents.DotNetBar.PanelEx();
            this.xHistoryRiskRewardSettings = new ctlXHistoryRiskRewardSettings();
            this.tabItemMain = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanelGlobal = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabGlobalSettings = new DevComponents.DotNetBar.SuperTabControl();
            this.tabSuperTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelPayoffDetailsSettings = new DevComponents.DotNetBar.PanelEx();
            this.payoffDetailsSettings = new ctlPayoffDetailsSettings();
            this.tabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            this.tabSuperTabControlPanel5 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelPortfolioHistoryDataSettings = new DevComponents.DotNetBar.PanelEx();
            this.tabPortfolioHistoryDataSettings = new IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors();
            this.tabItem5 = new DevComponents.DotNetBar.SuperTabItem();
            this.tabSuperTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelComparisonPayoffSettings = new DevComponents.DotNetBar.PanelEx();
            this.comparisonPayoffSettings = new ctlComparisonPayoffSettings();
            this.tabItem4 = new DevComponents.DotNetBar.SuperTabItem();
            this.tabSuperTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelLineSettings2 = new DevComponents.DotNetBar.PanelEx();
            this.frmLineSettings2 = new ctlSecondaryLineSettings();
            this.tabItem3 = new DevComponents.DotNetBar.SuperTabItem();
            this.tabSuperTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelLineSettings1 = new DevComponents.DotNetBar.PanelEx();
            this.frmLineSettings1 = new ctlPrimaryLineSettings();
            this.tabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.tabItemGlobal = new DevComponents.DotNetBar.SuperTabItem();
            this.buttonRefreshDefaultSettings = new DevComponents.DotNetBar.ButtonX();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonOK = new DevComponents.DotNetBar.ButtonX();
            this.panelMain = new DevComponents.DotNetBar.PanelEx();
            this.TabItemAdmin = new DevComponents.DotNetBar.SuperTabItem();
            this.tabAdmin = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelAdmin = new DevComponents.DotNetBar.PanelEx();
            this.panelPayoffTemplateOpenInterest = new IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest();
            this.tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabsSettings)).BeginInit();
            this.tabsSettings.SuspendLayout();
            this.tabPanelMain.SuspendLayout();
            this.panelXHistoryRiskRewardSettings.SuspendLayout();
            this.tabPanelGlobal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGlobalSettings)).BeginInit();
            this.tabGlobalSettings.SuspendLayout();
            this.tabSuperTabControlPanel1.SuspendLayout();
            this.panelPayoffDetailsSettings.SuspendLayout();
            this.tabSuperTabControlPanel5.SuspendLayout();
            this.panelPortfolioHistoryDataSettings.SuspendLayout();
            this.tabSuperTabControlPanel4.SuspendLayout();
            this.panelComparisonPayoffSettings.SuspendLayout();
            this.tabSuperTabControlPanel3.SuspendLayout();
            this.panelLineSettings2.SuspendLayout();
            this.tabSuperTabControlPanel2.SuspendLayout();
            this.panelLineSettings1.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tabAdmin.SuspendLayout();
            this.panelAdmin.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.tabsSettings, 1, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonRefreshDefaultSettings, 1, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonCancel, 4, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonOK, 3, 1);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // tabsSettings
            // 
            this.tabsSettings.BackColor = System.Drawing.Color.White;
            this.tabsSettings.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tableLayoutPanelMain.SetColumnSpan(this.tabsSettings, 4);
            // 
            // 
            // 
            // 
            // 
            // 
            this.tabsSettings.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabsSettings.ControlBox.MenuBox.Name = "";
            this.tabsSettings.ControlBox.Name = "";
            this.tabsSettings.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabsSettings.ControlBox.MenuBox,
            this.tabsSettings.ControlBox.CloseBox});
            this.tabsSettings.Controls.Add(this.tabPanelGlobal);
            this.tabsSettings.Controls.Add(this.tabPanelMain);
            resources.ApplyResources(this.tabsSettings, "tabsSettings");
            this.tabsSettings.ForeColor = System.Drawing.Color.Black;
            this.tabsSettings.HorizontalText = false;
            this.tabsSettings.Name = "tabsSettings";
            this.tabsSettings.ReorderTabsEnabled = true;
            this.tabsSettings.SelectedTabIndex = 0;
            this.tabsSettings.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.tabsSettings.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabItemMain,
            this.tabItemGlobal});
            this.tabsSettings.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // tabPanelMain
            // 
            this.tabPanelMain.Controls.Add(this.panelXHistoryRiskRewardSettings);
            resources.ApplyResources(this.tabPanelMain, "tabPanelMain");
            this.tabPanelMain.Name = "tabPanelMain";
            this.tabPanelMain.TabItem = this.tabItemMain;
            // 
            // panelXHistoryRiskRewardSettings
            // 
            this.panelXHistoryRiskRewardSettings.CanvasColor = System.Drawing.Color.Empty;
            this.panelXHistoryRiskRewardSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelXHistoryRiskRewardSettings.Controls.Add(this.xHistoryRiskRewardSettings);
            this.panelXHistoryRiskRewardSettings.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelXHistoryRiskRewardSettings, "panelXHistoryRiskRewardSettings");
            this.panelXHistoryRiskRewardSettings.Name = "panelXHistoryRiskRewardSettings";
            this.panelXHistoryRiskRewardSettings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelXHistoryRiskRewardSettings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelXHistoryRiskRewardSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelXHistoryRiskRewardSettings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelXHistoryRiskRewardSettings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelXHistoryRiskRewardSettings.Style.GradientAngle = 90;
            // 
            // xHistoryRiskRewardSettings
            // 
            this.xHistoryRiskRewardSettings.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.xHistoryRiskRewardSettings, "xHistoryRiskRewardSettings");
            this.xHistoryRiskRewardSettings.Name = "xHistoryRiskRewardSettings";
            // 
            // tabItemMain
            // 
            this.tabItemMain.AttachedControl = this.tabPanelMain;
            this.tabItemMain.GlobalItem = false;
            this.tabItemMain.Name = "tabItemMain";
            this.tabItemMain.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.tabItemMain, "tabItemMain");
            // 
            // tabPanelGlobal
            // 
            this.tabPanelGlobal.Controls.Add(this.tabGlobalSettings);
            resources.ApplyResources(this.tabPanelGlobal, "tabPanelGlobal");
            this.tabPanelGlobal.Name = "tabPanelGlobal";
            this.tabPanelGlobal.TabItem = this.tabItemGlobal;
            // 
            // tabGlobalSettings
            // 
            this.tabGlobalSettings.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            // 
            // 
            // 
            this.tabGlobalSettings.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabGlobalSettings.ControlBox.MenuBox.Name = "";
            this.tabGlobalSettings.ControlBox.Name = "";
            this.tabGlobalSettings.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabGlobalSettings.ControlBox.MenuBox,
            this.tabGlobalSettings.ControlBox.CloseBox});
            this.tabGlobalSettings.Controls.Add(this.tabSuperTabControlPanel1);
            this.tabGlobalSettings.Controls.Add(this.tabAdmin);
            this.tabGlobalSettings.Controls.Add(this.tabSuperTabControlPanel5);
            this.tabGlobalSettings.Controls.Add(this.tabSuperTabControlPanel4);
            this.tabGlobalSettings.Controls.Add(this.tabSuperTabControlPanel3);
            this.tabGlobalSettings.Controls.Add(this.tabSuperTabControlPanel2);
            resources.ApplyResources(this.tabGlobalSettings, "tabGlobalSettings");
            this.tabGlobalSettings.ForeColor = System.Drawing.Color.Black;
            this.tabGlobalSettings.HorizontalText = false;
            this.tabGlobalSettings.Name = "tabGlobalSettings";
            this.tabGlobalSettings.ReorderTabsEnabled = true;
            this.tabGlobalSettings.SelectedTabIndex = 0;
            this.tabGlobalSettings.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabGlobalSettings.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabItem1,
            this.tabItem2,
            this.tabItem3,
            this.tabItem4,
            this.tabItem5,
            this.TabItemAdmin});
            this.tabGlobalSettings.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // tabSuperTabControlPanel1
            // 
            this.tabSuperTabControlPanel1.Controls.Add(this.panelPayoffDetailsSettings);
            resources.ApplyResources(this.tabSuperTabControlPanel1, "tabSuperTabControlPanel1");
            this.tabSuperTabControlPanel1.Name = "tabSuperTabControlPanel1";
            this.tabSuperTabControlPanel1.TabItem = this.tabItem1;
            // 
            // panelPayoffDetailsSettings
            // 
            this.panelPayoffDetailsSettings.CanvasColor = System.Drawing.Color.Empty;
            this.panelPayoffDetailsSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelPayoffDetailsSettings.Controls.Add(this.payoffDetailsSettings);
            this.panelPayoffDetailsSettings.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelPayoffDetailsSettings, "panelPayoffDetailsSettings");
            this.panelPayoffDetailsSettings.Name = "panelPayoffDetailsSettings";
            this.panelPayoffDetailsSettings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelPayoffDetailsSettings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelPayoffDetailsSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelPayoffDetailsSettings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelPayoffDetailsSettings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelPayoffDetailsSettings.Style.GradientAngle = 90;
            // 
            // payoffDetailsSettings
            // 
            this.payoffDetailsSettings.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.payoffDetailsSettings, "payoffDetailsSettings");
            this.payoffDetailsSettings.Name = "payoffDetailsSettings";
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabSuperTabControlPanel1;
            this.tabItem1.GlobalItem = false;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // tabSuperTabControlPanel5
            // 
            this.tabSuperTabControlPanel5.Controls.Add(this.panelPortfolioHistoryDataSettings);
            resources.ApplyResources(this.tabSuperTabControlPanel5, "tabSuperTabControlPanel5");
            this.tabSuperTabControlPanel5.Name = "tabSuperTabControlPanel5";
            this.tabSuperTabControlPanel5.TabItem = this.tabItem5;
            // 
            // panelPortfolioHistoryDataSettings
            // 
            this.panelPortfolioHistoryDataSettings.CanvasColor = System.Drawing.Color.Empty;
            this.panelPortfolioHistoryDataSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelPortfolioHistoryDataSettings.Controls.Add(this.tabPortfolioHistoryDataSettings);
            this.panelPortfolioHistoryDataSettings.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelPortfolioHistoryDataSettings, "panelPortfolioHistoryDataSettings");
            this.panelPortfolioHistoryDataSettings.Name = "panelPortfolioHistoryDataSettings";
            this.panelPortfolioHistoryDataSettings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelPortfolioHistoryDataSettings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelPortfolioHistoryDataSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelPortfolioHistoryDataSettings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelPortfolioHistoryDataSettings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelPortfolioHistoryDataSettings.Style.GradientAngle = 90;
            // 
            // tabPortfolioHistoryDataSettings
            // 
            this.tabPortfolioHistoryDataSettings.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tabPortfolioHistoryDataSettings, "tabPortfolioHistoryDataSettings");
            this.tabPortfolioHistoryDataSettings.Name = "tabPortfolioHistoryDataSettings";
            // 
            // tabItem5
            // 
            this.tabItem5.AttachedControl = this.tabSuperTabControlPanel5;
            this.tabItem5.GlobalItem = false;
            this.tabItem5.Name = "tabItem5";
            this.tabItem5.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)20;
            resources.ApplyResources(this.tabItem5, "tabItem5");
            // 
            // tabSuperTabControlPanel4
            // 
            this.tabSuperTabControlPanel4.Controls.Add(this.panelComparisonPayoffSettings);
            resources.ApplyResources(this.tabSuperTabControlPanel4, "tabSuperTabControlPanel4");
            this.tabSuperTabControlPanel4.Name = "tabSuperTabControlPanel4";
            this.tabSuperTabControlPanel4.TabItem = this.tabItem4;
            // 
            // panelComparisonPayoffSettings
            // 
            this.panelComparisonPayoffSettings.CanvasColor = System.Drawing.Color.Empty;
            this.panelComparisonPayoffSettings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelComparisonPayoffSettings.Controls.Add(this.comparisonPayoffSettings);
            this.panelComparisonPayoffSettings.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelComparisonPayoffSettings, "panelComparisonPayoffSettings");
            this.panelComparisonPayoffSettings.Name = "panelComparisonPayoffSettings";
            this.panelComparisonPayoffSettings.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelComparisonPayoffSettings.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelComparisonPayoffSettings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelComparisonPayoffSettings.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelComparisonPayoffSettings.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelComparisonPayoffSettings.Style.GradientAngle = 90;
            // 
            // comparisonPayoffSettings
            // 
            this.comparisonPayoffSettings.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.comparisonPayoffSettings, "comparisonPayoffSettings");
            this.comparisonPayoffSettings.Name = "comparisonPayoffSettings";
            // 
            // tabItem4
            // 
            this.tabItem4.AttachedControl = this.tabSuperTabControlPanel4;
            this.tabItem4.GlobalItem = false;
            this.tabItem4.Name = "tabItem4";
            this.tabItem4.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
            resources.ApplyResources(this.tabItem4, "tabItem4");
            // 
            // tabSuperTabControlPanel3
            // 
            this.tabSuperTabControlPanel3.Controls.Add(this.panelLineSettings2);
            resources.ApplyResources(this.tabSuperTabControlPanel3, "tabSuperTabControlPanel3");
            this.tabSuperTabControlPanel3.Name = "tabSuperTabControlPanel3";
            this.tabSuperTabControlPanel3.TabItem = this.tabItem3;
            // 
            // panelLineSettings2
            // 
            this.panelLineSettings2.CanvasColor = System.Drawing.Color.Empty;
            this.panelLineSettings2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelLineSettings2.Controls.Add(this.frmLineSettings2);
            this.panelLineSettings2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelLineSettings2, "panelLineSettings2");
            this.panelLineSettings2.Name = "panelLineSettings2";
            this.panelLineSettings2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelLineSettings2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelLineSettings2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelLineSettings2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelLineSettings2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelLineSettings2.Style.GradientAngle = 90;
            // 
            // frmLineSettings2
            // 
            this.frmLineSettings2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.frmLineSettings2, "frmLineSettings2");
            this.frmLineSettings2.Name = "frmLineSettings2";
            // 
            // tabItem3
            // 
            this.tabItem3.AttachedControl = this.tabSuperTabControlPanel3;
            this.tabItem3.GlobalItem = false;
            this.tabItem3.Name = "tabItem3";
            this.tabItem3.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.tabItem3, "tabItem3");
            // 
            // tabSuperTabControlPanel2
            // 
            this.tabSuperTabControlPanel2.Controls.Add(this.panelLineSettings1);
            resources.ApplyResources(this.tabSuperTabControlPanel2, "tabSuperTabControlPanel2");
            this.tabSuperTabControlPanel2.Name = "tabSuperTabControlPanel2";
            this.tabSuperTabControlPanel2.TabItem = this.tabItem2;
            // 
            // panelLineSettings1
            // 
            this.panelLineSettings1.CanvasColor = System.Drawing.Color.Empty;
            this.panelLineSettings1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelLineSettings1.Controls.Add(this.frmLineSettings1);
            this.panelLineSettings1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelLineSettings1, "panelLineSettings1");
            this.panelLineSettings1.Name = "panelLineSettings1";
            this.panelLineSettings1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelLineSettings1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelLineSettings1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelLineSettings1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelLineSettings1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelLineSettings1.Style.GradientAngle = 90;
            // 
            // frmLineSettings1
            // 
            this.frmLineSettings1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.frmLineSettings1, "frmLineSettings1");
            this.frmLineSettings1.Name = "frmLineSettings1";
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabSuperTabControlPanel2;
            this.tabItem2.GlobalItem = false;
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.tabItem2, "tabItem2");
            // 
            // tabItemGlobal
            // 
            this.tabItemGlobal.AttachedControl = this.tabPanelGlobal;
            this.tabItemGlobal.GlobalItem = false;
            this.tabItemGlobal.Name = "tabItemGlobal";
            this.tabItemGlobal.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.tabItemGlobal, "tabItemGlobal");
            // 
            // buttonRefreshDefaultSettings
            // 
            this.buttonRefreshDefaultSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonRefreshDefaultSettings, "buttonRefreshDefaultSettings");
            this.buttonRefreshDefaultSettings.Name = "buttonRefreshDefaultSettings";
            this.buttonRefreshDefaultSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonRefreshDefaultSettings.Click += buttonReset_Click;
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonOK.Click += buttonOK_Click;
            // 
            // panelMain
            // 
            this.panelMain.CanvasColor = System.Drawing.Color.Empty;
            this.panelMain.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelMain.Controls.Add(this.tableLayoutPanelMain);
            this.panelMain.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            this.panelMain.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelMain.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelMain.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelMain.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelMain.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelMain.Style.GradientAngle = 90;
            // 
            // TabItemAdmin
            // 
            this.TabItemAdmin.AttachedControl = this.tabAdmin;
            this.TabItemAdmin.GlobalItem = false;
            this.TabItemAdmin.Name = "TabItemAdmin";
            this.TabItemAdmin.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)21;
            resources.ApplyResources(this.TabItemAdmin, "TabItemAdmin");
            // 
            // tabAdmin
            // 
            this.tabAdmin.Controls.Add(this.panelAdmin);
            resources.ApplyResources(this.tabAdmin, "tabAdmin");
            this.tabAdmin.Name = "tabAdmin";
            this.tabAdmin.TabItem = this.TabItemAdmin;
            // 
            // panelAdmin
            // 
            this.panelAdmin.CanvasColor = System.Drawing.Color.Empty;
            this.panelAdmin.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelAdmin.Controls.Add(this.panelPayoffTemplateOpenInterest);
            this.panelAdmin.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelAdmin, "panelAdmin");
            this.panelAdmin.Name = "panelAdmin";
            this.panelAdmin.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelAdmin.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelAdmin.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelAdmin.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelAdmin.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelAdmin.Style.GradientAngle = 90;
            // 
            // panelPayoffTemplateOpenInterest
            // 
            this.panelPayoffTemplateOpenInterest.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelPayoffTemplateOpenInterest, "panelPayoffTemplateOpenInterest");
            this.panelPayoffTemplateOpenInterest.Name = "panelPayoffTemplateOpenInterest";
            // 
            // frmPayoffTemplateSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain);
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.Name = "frmPayoffTemplateSettings";
            this.Shown += OnFormShown;
            this.tableLayoutPanelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabsSettings)).EndInit();
            this.tabsSettings.ResumeLayout(false);
            this.tabPanelMain.ResumeLayout(false);
            this.panelXHistoryRiskRewardSettings.ResumeLayout(false);
            this.tabPanelGlobal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabGlobalSettings)).EndInit();
            this.tabGlobalSettings.ResumeLayout(false);
            this.tabSuperTabControlPanel1.ResumeLayout(false);
            this.panelPayoffDetailsSettings.ResumeLayout(false);
            this.tabSuperTabControlPanel5.ResumeLayout(false);
            this.panelPortfolioHistoryDataSettings.ResumeLayout(false);
            this.tabSuperTabControlPanel4.ResumeLayout(false);
            this.panelComparisonPayoffSettings.ResumeLayout(false);
            this.tabSuperTabControlPanel3.ResumeLayout(false);
            this.panelLineSettings2.ResumeLayout(false);
            this.tabSuperTabControlPanel2.ResumeLayout(false);
            this.panelLineSettings1.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.tabAdmin.ResumeLayout(false);
            this.panelAdmin.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private beeUI.beeTableLayoutPanel tableLayoutPanelMain;
        private DevComponents.DotNetBar.ButtonX buttonOK;
        private DevComponents.DotNetBar.ButtonX buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonRefreshDefaultSettings;
        private DevComponents.DotNetBar.SuperTabControl tabsSettings;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanelMain;
        private DevComponents.DotNetBar.SuperTabItem tabItemMain;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPanelGlobal;
        private DevComponents.DotNetBar.SuperTabItem tabItemGlobal;
        private DevComponents.DotNetBar.SuperTabControl tabGlobalSettings;
        private DevComponents.DotNetBar.SuperTabControlPanel tabSuperTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabControlPanel tabSuperTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabControlPanel tabSuperTabControlPanel3;
        private DevComponents.DotNetBar.SuperTabControlPanel tabSuperTabControlPanel4;
        private DevComponents.DotNetBar.SuperTabControlPanel tabSuperTabControlPanel5;
        private DevComponents.DotNetBar.SuperTabControlPanel tabAdmin;
        private DevComponents.DotNetBar.SuperTabItem tabItem1;
        private DevComponents.DotNetBar.SuperTabItem tabItem2;
        private DevComponents.DotNetBar.SuperTabItem tabItem3;
        private DevComponents.DotNetBar.SuperTabItem tabItem4;
        private DevComponents.DotNetBar.SuperTabItem tabItem5;
        private DevComponents.DotNetBar.SuperTabItem TabItemAdmin;
        private DevComponents.DotNetBar.PanelEx panelMain;
        private DevComponents.DotNetBar.PanelEx panelXHistoryRiskRewardSettings;
        private DevComponents.DotNetBar.PanelEx panelPayoffDetailsSettings;
        private DevComponents.DotNetBar.PanelEx panelLineSettings1;
        private DevComponents.DotNetBar.PanelEx panelLineSettings2;
        private DevComponents.DotNetBar.PanelEx panelComparisonPayoffSettings;
        private DevComponents.DotNetBar.PanelEx panelPortfolioHistoryDataSettings;
        private DevComponents.DotNetBar.PanelEx panelAdmin;
        private ctlXHistoryRiskRewardSettings xHistoryRiskRewardSettings;
        private ctlPayoffDetailsSettings payoffDetailsSettings;
        private ctlPrimaryLineSettings frmLineSettings1;
        private ctlSecondaryLineSettings frmLineSettings2;
        private ctlComparisonPayoffSettings comparisonPayoffSettings;
        private IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors tabPortfolioHistoryDataSettings;
        private IxroLio.Payoff.Forms.ctlPayoffTemplateOpenInterest panelPayoffTemplateOpenInterest;
    }
}
