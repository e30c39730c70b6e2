using System.Windows.Forms;
using IxroLio.UI;
using DevComponents.DotNetBar;
using IxroLio.Tools;
using IxroLio.Payoff.Resources;
using IxroLio.Payoff.Forms;
using Support;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlChartsCompound : AbstractPartControl
    {
        /// <summary>
        /// Builds nested tab strips: ChartTabs, inside it MainTabs and OverviewTabs, layout
        /// suspended until all are wired.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlChartsCompound));
            this.ChartControls.ChartTabs = new DevComponents.DotNetBar.SuperTabControl();
            this.ChartControls.PayoffTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.bottomPanel = new DevComponents.DotNetBar.PanelEx();
            this.payoff = new ctlSimplePayoff();
            this.PayoffTab = new DevComponents.DotNetBar.SuperTabItem();
            this.TabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.footerPanel = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.FooterTab = new DevComponents.DotNetBar.SuperTabItem();
            this.openInterestPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ChartControls.OpenInterestPanelTab = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.RightTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.rightPanel = new DevComponents.DotNetBar.PanelEx();
            this.MainTabs = new DevComponents.DotNetBar.SuperTabControl();
            this.ChartControls.MainFirstPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ChartControls.MainFirstContent = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.MainFirstTab = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.MainSecondPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ChartControls.MainSecondContent = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.MainSecondTab = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.RightTab = new DevComponents.DotNetBar.SuperTabItem();
            this.overviewPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ChartControls.OverviewTabs = new DevComponents.DotNetBar.SuperTabControl();
            this.historyPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ChartControls.HistoryContent = new DevComponents.DotNetBar.PanelEx();
            this.SimplePayoffTab = new DevComponents.DotNetBar.SuperTabItem();
            this.leftPagePanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.greeksPanel2 = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.LeftPageTab = new DevComponents.DotNetBar.SuperTabItem();
            this.greeksPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.GreeksTab = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.ExtraPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.GammaExposureTab = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.RiskRewardTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.riskRewardPanel = new DevComponents.DotNetBar.PanelEx();
            this.OpenInterestTab = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.ContainerPanel = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.GammaTab = new DevComponents.DotNetBar.SuperTabItem();
            this.gammaPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            ((System.ComponentModel.ISupportInitialize)(this.ChartControls.ChartTabs)).BeginInit();
            this.ChartControls.ChartTabs.SuspendLayout();
            this.ChartControls.PayoffTabPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.TabPanel.SuspendLayout();
            this.ChartControls.RightTabPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainTabs)).BeginInit();
            this.MainTabs.SuspendLayout();
            this.ChartControls.MainFirstPanel.SuspendLayout();
            this.ChartControls.MainSecondPanel.SuspendLayout();
            this.overviewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChartControls.OverviewTabs)).BeginInit();
            this.ChartControls.OverviewTabs.SuspendLayout();
            this.historyPanel.SuspendLayout();
            this.leftPagePanel.SuspendLayout();
            this.greeksPanel.SuspendLayout();
            this.ChartControls.RiskRewardTabPanel.SuspendLayout();
            this.ChartControls.ContainerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChartTabs
            // 
            this.ChartControls.ChartTabs.BackColor = GetLookupColor('ː', 'ʞ');
            this.ChartControls.ChartTabs.CloseButtonOnTabsAlwaysDisplayed = false;
            this.ChartControls.ChartTabs.ControlBox.CloseBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200549, 1);
            this.ChartControls.ChartTabs.ControlBox.MenuBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200550, 2);
            this.ChartControls.ChartTabs.ControlBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200556, 8);
            this.ChartControls.ChartTabs.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ChartControls.ChartTabs.ControlBox.MenuBox,
            this.ChartControls.ChartTabs.ControlBox.CloseBox});
            this.ChartControls.ChartTabs.Controls.Add(this.ChartControls.PayoffTabPanel);
            this.ChartControls.ChartTabs.Controls.Add(this.gammaPanel);
            this.ChartControls.ChartTabs.Controls.Add(this.TabPanel);
            this.ChartControls.ChartTabs.Controls.Add(this.openInterestPanel);
            this.ChartControls.ChartTabs.Controls.Add(this.ChartControls.RightTabPanel);
            this.ChartControls.ChartTabs.Controls.Add(this.overviewPanel);
            this.ChartControls.ChartTabs.Controls.Add(this.ChartControls.RiskRewardTabPanel);
            resources.ApplyResources(this.ChartControls.ChartTabs, DecodeStringTable(null, 1, 14L, 925477970));
            this.ChartControls.ChartTabs.ForeColor = ColorSettingsControl.ResolveColor('\u001F', 84);
            this.ChartControls.ChartTabs.HorizontalText = false;
            this.ChartControls.ChartTabs.Name = DecodeStringTable(null, 6, 7L, 925477973);
            this.ChartControls.ChartTabs.ReorderTabsEnabled = true;
            this.ChartControls.ChartTabs.SelectedTabIndex = 0;
            this.ChartControls.ChartTabs.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.ChartControls.ChartTabs.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.ChartControls.ChartTabs.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PayoffTab,
            this.OpenInterestTab,
            this.GammaExposureTab,
            this.ChartControls.RightTab,
            this.ChartControls.OpenInterestPanelTab,
            this.ChartControls.GammaTab,
            this.ChartControls.FooterTab});
            this.ChartControls.ChartTabs.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.ChartControls.ChartTabs.SelectedTabChanging += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangingEventArgs>(this.HandleTabChanging);
            this.ChartControls.ChartTabs.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.OnPagerTabChanged);
            // 
            // PayoffTabPanel
            // 
            this.ChartControls.PayoffTabPanel.Controls.Add(this.bottomPanel);
            resources.ApplyResources(this.ChartControls.PayoffTabPanel, frmComparisonPayoffSettings.DecodeString(null, 1854200424, 5));
            this.ChartControls.PayoffTabPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200430, 3);
            this.ChartControls.PayoffTabPanel.TabItem = this.PayoffTab;
            // 
            // bottomPanel
            // 
            this.bottomPanel.CanvasColor = System.Drawing.Color.Empty;
            this.bottomPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bottomPanel.Controls.Add(this.payoff);
            this.bottomPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.bottomPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201112, 7));
            this.bottomPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201114, 5);
            this.bottomPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.bottomPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.bottomPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.bottomPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.bottomPanel.Style.GradientAngle = 90;
            // 
            // payoff
            // 
            resources.ApplyResources(this.payoff, ctlXHistoryRiskReward.DecodeString(7, 0, 1851093240));
            this.payoff.Name = ctlXHistoryRiskReward.DecodeString(10, 8, 1851093232);
            // 
            // PayoffTab
            // 
            this.PayoffTab.AttachedControl = this.ChartControls.PayoffTabPanel;
            this.PayoffTab.GlobalItem = false;
            this.PayoffTab.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200547, 4);
            this.PayoffTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.PayoffTab, DecodeStringTable(null, 4, 10L, 925477993));
            // 
            // TabPanel
            // 
            this.TabPanel.Controls.Add(this.footerPanel);
            resources.ApplyResources(this.TabPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201145, 1));
            this.TabPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201147, 3);
            this.TabPanel.TabItem = this.ChartControls.FooterTab;
            // 
            // footerPanel
            // 
            this.footerPanel.CanvasColor = System.Drawing.Color.Empty;
            this.footerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.footerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.footerPanel, DecodeStringTable(null, 2, 14L, 925478169));
            this.footerPanel.Name = DecodeStringTable(null, 2, 0L, 925478169);
            this.footerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.footerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.footerPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.footerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.footerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.footerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.footerPanel.Style.GradientAngle = 90;
            // 
            // FooterTab
            // 
            this.ChartControls.FooterTab.AttachedControl = this.TabPanel;
            this.ChartControls.FooterTab.GlobalItem = false;
            this.ChartControls.FooterTab.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200599, 5);
            this.ChartControls.FooterTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)22;
            resources.ApplyResources(this.ChartControls.FooterTab, DecodeStringTable(null, 2, 4L, 925478731));
            // 
            // openInterestPanel
            // 
            resources.ApplyResources(this.openInterestPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201148, 1));
            this.openInterestPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201151, 2);
            this.openInterestPanel.TabItem = this.ChartControls.OpenInterestPanelTab;
            // 
            // OpenInterestPanelTab
            // 
            this.ChartControls.OpenInterestPanelTab.AttachedControl = this.openInterestPanel;
            this.ChartControls.OpenInterestPanelTab.GlobalItem = false;
            this.ChartControls.OpenInterestPanelTab.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200577, 5);
            this.ChartControls.OpenInterestPanelTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)20;
            resources.ApplyResources(this.ChartControls.OpenInterestPanelTab, frmComparisonPayoffSettings.DecodeString(null, 1854201125, 7));
            // 
            // RightTabPanel
            // 
            this.ChartControls.RightTabPanel.Controls.Add(this.rightPanel);
            resources.ApplyResources(this.ChartControls.RightTabPanel, DecodeStringTable(null, 3, 14L, 925478784));
            this.ChartControls.RightTabPanel.Name = DecodeStringTable(null, 5, 2L, 925478790);
            this.ChartControls.RightTabPanel.TabItem = this.ChartControls.RightTab;
            // 
            // rightPanel
            // 
            this.rightPanel.CanvasColor = System.Drawing.Color.Empty;
            this.rightPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rightPanel.Controls.Add(this.MainTabs);
            this.rightPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.rightPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201797, 7));
            this.rightPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201794, 0);
            this.rightPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.rightPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.rightPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.rightPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.rightPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.rightPanel.Style.GradientAngle = 90;
            // 
            // MainTabs
            // 
            this.MainTabs.BackColor = GetLookupColor('Ί', 'τ');
            this.MainTabs.ControlBox.CloseBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200547, 7);
            this.MainTabs.ControlBox.MenuBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200551, 3);
            this.MainTabs.ControlBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200548, 0);
            this.MainTabs.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.MainTabs.ControlBox.MenuBox,
            this.MainTabs.ControlBox.CloseBox});
            this.MainTabs.Controls.Add(this.ChartControls.MainFirstPanel);
            this.MainTabs.Controls.Add(this.ChartControls.MainSecondPanel);
            resources.ApplyResources(this.MainTabs, ctlXHistoryRiskReward.DecodeString(12, 5, 1851094123));
            this.MainTabs.ForeColor = ColorSettingsControl.ResolveColor('ķ', 380);
            this.MainTabs.Name = ctlXHistoryRiskReward.DecodeString(10, 5, 1851094123);
            this.MainTabs.ReorderTabsEnabled = true;
            this.MainTabs.SelectedTabIndex = 0;
            this.MainTabs.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ChartControls.MainFirstTab,
            this.ChartControls.MainSecondTab});
            this.MainTabs.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.MainTabs.SelectedTabChanging += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangingEventArgs>(this.HandleGammaTabChanging);
            this.MainTabs.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.OnPagerTabChanged);
            // 
            // MainFirstPanel
            // 
            this.ChartControls.MainFirstPanel.Controls.Add(this.ChartControls.MainFirstContent);
            resources.ApplyResources(this.ChartControls.MainFirstPanel, DecodeStringTable(null, 6, 7L, 925478426));
            this.ChartControls.MainFirstPanel.Name = DecodeStringTable(null, 8, 14L, 925478420);
            this.ChartControls.MainFirstPanel.TabItem = this.ChartControls.MainFirstTab;
            // 
            // MainFirstContent
            // 
            this.ChartControls.MainFirstContent.CanvasColor = System.Drawing.Color.Empty;
            this.ChartControls.MainFirstContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ChartControls.MainFirstContent.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ChartControls.MainFirstContent, frmComparisonPayoffSettings.DecodeString(null, 1854201100, 8));
            this.ChartControls.MainFirstContent.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201094, 2);
            this.ChartControls.MainFirstContent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ChartControls.MainFirstContent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ChartControls.MainFirstContent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ChartControls.MainFirstContent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ChartControls.MainFirstContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ChartControls.MainFirstContent.Style.GradientAngle = 90;
            // 
            // MainFirstTab
            // 
            this.ChartControls.MainFirstTab.AttachedControl = this.ChartControls.MainFirstPanel;
            this.ChartControls.MainFirstTab.GlobalItem = false;
            this.ChartControls.MainFirstTab.Name = DecodeStringTable(null, 6, 0L, 925478137);
            this.ChartControls.MainFirstTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.ChartControls.MainFirstTab, frmComparisonPayoffSettings.DecodeString(null, 1854201772, 8));
            // 
            // MainSecondPanel
            // 
            this.ChartControls.MainSecondPanel.Controls.Add(this.ChartControls.MainSecondContent);
            resources.ApplyResources(this.ChartControls.MainSecondPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201811, 0));
            this.ChartControls.MainSecondPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201810, 1);
            this.ChartControls.MainSecondPanel.TabItem = this.ChartControls.MainSecondTab;
            // 
            // MainSecondContent
            // 
            this.ChartControls.MainSecondContent.CanvasColor = System.Drawing.Color.Empty;
            this.ChartControls.MainSecondContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ChartControls.MainSecondContent.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ChartControls.MainSecondContent, DecodeStringTable(null, 2, 15L, 925478172));
            this.ChartControls.MainSecondContent.Name = DecodeStringTable(null, 8, 8L, 925478166);
            this.ChartControls.MainSecondContent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ChartControls.MainSecondContent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ChartControls.MainSecondContent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ChartControls.MainSecondContent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ChartControls.MainSecondContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ChartControls.MainSecondContent.Style.GradientAngle = 90;
            // 
            // MainSecondTab
            // 
            this.ChartControls.MainSecondTab.AttachedControl = this.ChartControls.MainSecondPanel;
            this.ChartControls.MainSecondTab.GlobalItem = false;
            this.ChartControls.MainSecondTab.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200624, 5);
            this.ChartControls.MainSecondTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.ChartControls.MainSecondTab, frmComparisonPayoffSettings.DecodeString(null, 1854201817, 4));
            // 
            // RightTab
            // 
            this.ChartControls.RightTab.AttachedControl = this.ChartControls.RightTabPanel;
            this.ChartControls.RightTab.GlobalItem = false;
            this.ChartControls.RightTab.Name = ctlXHistoryRiskReward.DecodeString(5, 2, 1851093187);
            this.ChartControls.RightTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
            resources.ApplyResources(this.ChartControls.RightTab, frmComparisonPayoffSettings.DecodeString(null, 1854201775, 6));
            // 
            // overviewPanel
            // 
            this.overviewPanel.Controls.Add(this.ChartControls.OverviewTabs);
            resources.ApplyResources(this.overviewPanel, frmComparisonPayoffSettings.DecodeString(null, 1854200357, 0));
            this.overviewPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200356, 1);
            this.overviewPanel.TabItem = this.GammaExposureTab;
            // 
            // OverviewTabs
            // 
            this.ChartControls.OverviewTabs.BackColor = GetLookupColor('ȧ', 'ɩ');
            this.ChartControls.OverviewTabs.CloseButtonOnTabsAlwaysDisplayed = false;
            this.ChartControls.OverviewTabs.ControlBox.CloseBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200549, 1);
            this.ChartControls.OverviewTabs.ControlBox.MenuBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200547, 7);
            this.ChartControls.OverviewTabs.ControlBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200546, 6);
            this.ChartControls.OverviewTabs.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ChartControls.OverviewTabs.ControlBox.MenuBox,
            this.ChartControls.OverviewTabs.ControlBox.CloseBox});
            this.ChartControls.OverviewTabs.Controls.Add(this.historyPanel);
            this.ChartControls.OverviewTabs.Controls.Add(this.leftPagePanel);
            this.ChartControls.OverviewTabs.Controls.Add(this.greeksPanel);
            this.ChartControls.OverviewTabs.Controls.Add(this.ChartControls.ExtraPanel);
            resources.ApplyResources(this.ChartControls.OverviewTabs, DecodeStringTable(null, 7, 7L, 925477969));
            this.ChartControls.OverviewTabs.ForeColor = ColorSettingsControl.ResolveColor('˨', 675);
            this.ChartControls.OverviewTabs.HorizontalText = false;
            this.ChartControls.OverviewTabs.Name = DecodeStringTable(null, 6, 4L, 925477968);
            this.ChartControls.OverviewTabs.ReorderTabsEnabled = true;
            this.ChartControls.OverviewTabs.SelectedTabIndex = 0;
            this.ChartControls.OverviewTabs.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.ChartControls.OverviewTabs.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SimplePayoffTab,
            this.ChartControls.GreeksTab,
            this.ChartControls.LeftPageTab});
            this.ChartControls.OverviewTabs.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.ChartControls.OverviewTabs.SelectedTabChanging += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangingEventArgs>(this.HandlePayoffTabChanging);
            // 
            // historyPanel
            // 
            this.historyPanel.Controls.Add(this.ChartControls.HistoryContent);
            resources.ApplyResources(this.historyPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201582, 0));
            this.historyPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201577, 7);
            this.historyPanel.TabItem = this.SimplePayoffTab;
            // 
            // HistoryContent
            // 
            this.ChartControls.HistoryContent.CanvasColor = System.Drawing.Color.Empty;
            this.ChartControls.HistoryContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ChartControls.HistoryContent.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ChartControls.HistoryContent, DecodeStringTable(null, 4, 4L, 925478423));
            this.ChartControls.HistoryContent.Name = DecodeStringTable(null, 5, 3L, 925478422);
            this.ChartControls.HistoryContent.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ChartControls.HistoryContent.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ChartControls.HistoryContent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ChartControls.HistoryContent.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ChartControls.HistoryContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ChartControls.HistoryContent.Style.GradientAngle = 90;
            // 
            // SimplePayoffTab
            // 
            this.SimplePayoffTab.AttachedControl = this.historyPanel;
            this.SimplePayoffTab.GlobalItem = false;
            this.SimplePayoffTab.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200617, 1);
            this.SimplePayoffTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.SimplePayoffTab, DecodeStringTable(null, 3, 6L, 925478870));
            // 
            // leftPagePanel
            // 
            this.leftPagePanel.Controls.Add(this.greeksPanel2);
            resources.ApplyResources(this.leftPagePanel, frmComparisonPayoffSettings.DecodeString(null, 1854201100, 2));
            this.leftPagePanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201102, 0);
            this.leftPagePanel.TabItem = this.ChartControls.LeftPageTab;
            // 
            // greeksPanel2
            // 
            this.greeksPanel2.CanvasColor = System.Drawing.Color.Empty;
            this.greeksPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.greeksPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.greeksPanel2, frmComparisonPayoffSettings.DecodeString(null, 1854201147, 8));
            this.greeksPanel2.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201140, 7);
            this.greeksPanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.greeksPanel2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.greeksPanel2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.greeksPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.greeksPanel2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.greeksPanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.greeksPanel2.Style.GradientAngle = 90;
            // 
            // LeftPageTab
            // 
            this.ChartControls.LeftPageTab.AttachedControl = this.leftPagePanel;
            this.ChartControls.LeftPageTab.GlobalItem = false;
            this.ChartControls.LeftPageTab.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200668, 4);
            this.ChartControls.LeftPageTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.ChartControls.LeftPageTab, frmComparisonPayoffSettings.DecodeString(null, 1854201102, 7));
            // 
            // greeksPanel
            // 
            this.greeksPanel.Controls.Add(this.ContentPanel);
            resources.ApplyResources(this.greeksPanel, ctlXHistoryRiskReward.DecodeString(14, 4, 1851094207));
            this.greeksPanel.Name = ctlXHistoryRiskReward.DecodeString(0, 7, 1851094204);
            this.greeksPanel.TabItem = this.ChartControls.GreeksTab;
            // 
            // ContentPanel
            // 
            this.ContentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ContentPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201818, 2));
            this.ContentPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201822, 6);
            this.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ContentPanel.Style.GradientAngle = 90;
            // 
            // GreeksTab
            // 
            this.ChartControls.GreeksTab.AttachedControl = this.greeksPanel;
            this.ChartControls.GreeksTab.GlobalItem = false;
            this.ChartControls.GreeksTab.Name = ctlXHistoryRiskReward.DecodeString(4, 5, 1851093195);
            this.ChartControls.GreeksTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.ChartControls.GreeksTab, ctlXHistoryRiskReward.DecodeString(14, 3, 1851093154));
            // 
            // ExtraPanel
            // 
            resources.ApplyResources(this.ChartControls.ExtraPanel, DecodeStringTable(null, 5, 8L, 925478875));
            this.ChartControls.ExtraPanel.Name = DecodeStringTable(null, 2, 1L, 925478876);
            // 
            // GammaExposureTab
            // 
            this.GammaExposureTab.AttachedControl = this.overviewPanel;
            this.GammaExposureTab.GlobalItem = false;
            this.GammaExposureTab.Name = DecodeStringTable(null, 1, 3L, 925478122);
            this.GammaExposureTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.GammaExposureTab, ctlXHistoryRiskReward.DecodeString(0, 6, 1851094127));
            // 
            // RiskRewardTabPanel
            // 
            this.ChartControls.RiskRewardTabPanel.Controls.Add(this.riskRewardPanel);
            resources.ApplyResources(this.ChartControls.RiskRewardTabPanel, DecodeStringTable(null, 6, 14L, 925478794));
            this.ChartControls.RiskRewardTabPanel.Name = DecodeStringTable(null, 2, 11L, 925478798);
            this.ChartControls.RiskRewardTabPanel.TabItem = this.OpenInterestTab;
            // 
            // riskRewardPanel
            // 
            this.riskRewardPanel.CanvasColor = System.Drawing.Color.Empty;
            this.riskRewardPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.riskRewardPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.riskRewardPanel, DecodeStringTable(null, 8, 5L, 925478417));
            this.riskRewardPanel.Name = DecodeStringTable(null, 6, 5L, 925478431);
            this.riskRewardPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.riskRewardPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.riskRewardPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.riskRewardPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.riskRewardPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.riskRewardPanel.Style.GradientAngle = 90;
            // 
            // OpenInterestTab
            // 
            this.OpenInterestTab.AttachedControl = this.ChartControls.RiskRewardTabPanel;
            this.OpenInterestTab.GlobalItem = false;
            this.OpenInterestTab.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200651, 2);
            this.OpenInterestTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.OpenInterestTab, ctlXHistoryRiskReward.DecodeString(0, 0, 1851094131));
            // 
            // ContainerPanel
            // 
            this.ChartControls.ContainerPanel.CanvasColor = System.Drawing.Color.Empty;
            this.ChartControls.ContainerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ChartControls.ContainerPanel.Controls.Add(this.ChartControls.ChartTabs);
            this.ChartControls.ContainerPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ChartControls.ContainerPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201773, 3));
            this.ChartControls.ContainerPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201769, 7);
            this.ChartControls.ContainerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ChartControls.ContainerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ChartControls.ContainerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ChartControls.ContainerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ChartControls.ContainerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ChartControls.ContainerPanel.Style.GradientAngle = 90;
            // 
            // GammaTab
            // 
            this.ChartControls.GammaTab.AttachedControl = this.gammaPanel;
            this.ChartControls.GammaTab.GlobalItem = false;
            this.ChartControls.GammaTab.Name = DecodeStringTable(null, 1, 12L, 925478111);
            this.ChartControls.GammaTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)21;
            resources.ApplyResources(this.ChartControls.GammaTab, frmComparisonPayoffSettings.DecodeString(null, 1854201550, 3));
            // 
            // gammaPanel
            // 
            resources.ApplyResources(this.gammaPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201556, 3));
            this.gammaPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201552, 7);
            this.gammaPanel.TabItem = this.ChartControls.GammaTab;
            // 
            // ctlChartsCompound
            // 
            resources.ApplyResources(this, ctlXHistoryRiskReward.DecodeString(7, 8, 1851094031));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ChartControls.ContainerPanel);
            this.Name = ctlXHistoryRiskReward.DecodeString(9, 3, 1851093157);
            ((System.ComponentModel.ISupportInitialize)(this.ChartControls.ChartTabs)).EndInit();
            this.ChartControls.ChartTabs.ResumeLayout(false);
            this.ChartControls.PayoffTabPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.TabPanel.ResumeLayout(false);
            this.ChartControls.RightTabPanel.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainTabs)).EndInit();
            this.MainTabs.ResumeLayout(false);
            this.ChartControls.MainFirstPanel.ResumeLayout(false);
            this.ChartControls.MainSecondPanel.ResumeLayout(false);
            this.overviewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChartControls.OverviewTabs)).EndInit();
            this.ChartControls.OverviewTabs.ResumeLayout(false);
            this.historyPanel.ResumeLayout(false);
            this.leftPagePanel.ResumeLayout(false);
            this.greeksPanel.ResumeLayout(false);
            this.ChartControls.RiskRewardTabPanel.ResumeLayout(false);
            this.ChartControls.ContainerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
