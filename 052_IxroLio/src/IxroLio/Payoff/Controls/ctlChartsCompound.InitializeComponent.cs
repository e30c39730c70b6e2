/*
 * Builds this control's nested tab layout: a seven-tab outer strip, with two of its pages holding
 * inner tab strips.
 */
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
        /// Layout is suspended before wiring and resumed at the end, so children attach without
        /// repeated relayout.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlChartsCompound));
            this.ChartControls.MainTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.ChartControls.MainTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.bottomPanel = new DevComponents.DotNetBar.PanelEx();
            this.payoff = new ctlSimplePayoff();
            this.PayoffTab = new DevComponents.DotNetBar.SuperTabItem();
            this.TabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.footerPanel = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.FirstTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.openInterestPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ChartControls.SecondTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.FirstTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.rightPanel = new DevComponents.DotNetBar.PanelEx();
            this.MainTabs = new DevComponents.DotNetBar.SuperTabControl();
            this.ChartControls.SecondTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ChartControls.FirstPanel = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.ThirdTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.ThirdTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ChartControls.SecondPanel = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.FourthTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.FifthTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.overviewPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ChartControls.InnerTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.historyPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ChartControls.ThirdPanel = new DevComponents.DotNetBar.PanelEx();
            this.SimplePayoffTab = new DevComponents.DotNetBar.SuperTabItem();
            this.leftPagePanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.greeksPanel2 = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.SixthTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.greeksPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.SeventhTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.FourthTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.GammaExposureTab = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.FifthTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.riskRewardPanel = new DevComponents.DotNetBar.PanelEx();
            this.OpenInterestTab = new DevComponents.DotNetBar.SuperTabItem();
            this.ChartControls.FourthPanel = new DevComponents.DotNetBar.PanelEx();
            this.ChartControls.EighthTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.gammaPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            ((System.ComponentModel.ISupportInitialize)(this.ChartControls.MainTabControl)).BeginInit();
            this.ChartControls.MainTabControl.SuspendLayout();
            this.ChartControls.MainTabPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.TabPanel.SuspendLayout();
            this.ChartControls.FirstTabPanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainTabs)).BeginInit();
            this.MainTabs.SuspendLayout();
            this.ChartControls.SecondTabPanel.SuspendLayout();
            this.ChartControls.ThirdTabPanel.SuspendLayout();
            this.overviewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChartControls.InnerTabControl)).BeginInit();
            this.ChartControls.InnerTabControl.SuspendLayout();
            this.historyPanel.SuspendLayout();
            this.leftPagePanel.SuspendLayout();
            this.greeksPanel.SuspendLayout();
            this.ChartControls.FifthTabPanel.SuspendLayout();
            this.ChartControls.FourthPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChartTabs
            // 
            this.ChartControls.MainTabControl.BackColor = GetLookupColor('ː', 'ʞ');
            this.ChartControls.MainTabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            this.ChartControls.MainTabControl.ControlBox.CloseBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200549, 1);
            this.ChartControls.MainTabControl.ControlBox.MenuBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200550, 2);
            this.ChartControls.MainTabControl.ControlBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200556, 8);
            this.ChartControls.MainTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ChartControls.MainTabControl.ControlBox.MenuBox,
            this.ChartControls.MainTabControl.ControlBox.CloseBox});
            this.ChartControls.MainTabControl.Controls.Add(this.ChartControls.MainTabPanel);
            this.ChartControls.MainTabControl.Controls.Add(this.gammaPanel);
            this.ChartControls.MainTabControl.Controls.Add(this.TabPanel);
            this.ChartControls.MainTabControl.Controls.Add(this.openInterestPanel);
            this.ChartControls.MainTabControl.Controls.Add(this.ChartControls.FirstTabPanel);
            this.ChartControls.MainTabControl.Controls.Add(this.overviewPanel);
            this.ChartControls.MainTabControl.Controls.Add(this.ChartControls.FifthTabPanel);
            resources.ApplyResources(this.ChartControls.MainTabControl, DecodeStringTable(null, 1, 14L, 925477970));
            this.ChartControls.MainTabControl.ForeColor = ColorSettingsControl.ResolveColor('\u001F', 84);
            this.ChartControls.MainTabControl.HorizontalText = false;
            this.ChartControls.MainTabControl.Name = DecodeStringTable(null, 6, 7L, 925477973);
            this.ChartControls.MainTabControl.ReorderTabsEnabled = true;
            this.ChartControls.MainTabControl.SelectedTabIndex = 0;
            this.ChartControls.MainTabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.ChartControls.MainTabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.ChartControls.MainTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PayoffTab,
            this.OpenInterestTab,
            this.GammaExposureTab,
            this.ChartControls.FifthTabItem,
            this.ChartControls.SecondTabItem,
            this.ChartControls.EighthTabItem,
            this.ChartControls.FirstTabItem});
            this.ChartControls.MainTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.ChartControls.MainTabControl.SelectedTabChanging += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangingEventArgs>(this.HandleTabChanging);
            this.ChartControls.MainTabControl.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.OnPagerTabChanged);
            // 
            // PayoffTabPanel
            // 
            this.ChartControls.MainTabPanel.Controls.Add(this.bottomPanel);
            resources.ApplyResources(this.ChartControls.MainTabPanel, frmComparisonPayoffSettings.DecodeString(null, 1854200424, 5));
            this.ChartControls.MainTabPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200430, 3);
            this.ChartControls.MainTabPanel.TabItem = this.PayoffTab;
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
            this.PayoffTab.AttachedControl = this.ChartControls.MainTabPanel;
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
            this.TabPanel.TabItem = this.ChartControls.FirstTabItem;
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
            this.ChartControls.FirstTabItem.AttachedControl = this.TabPanel;
            this.ChartControls.FirstTabItem.GlobalItem = false;
            this.ChartControls.FirstTabItem.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200599, 5);
            this.ChartControls.FirstTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)22;
            resources.ApplyResources(this.ChartControls.FirstTabItem, DecodeStringTable(null, 2, 4L, 925478731));
            // 
            // openInterestPanel
            // 
            resources.ApplyResources(this.openInterestPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201148, 1));
            this.openInterestPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201151, 2);
            this.openInterestPanel.TabItem = this.ChartControls.SecondTabItem;
            // 
            // OpenInterestPanelTab
            // 
            this.ChartControls.SecondTabItem.AttachedControl = this.openInterestPanel;
            this.ChartControls.SecondTabItem.GlobalItem = false;
            this.ChartControls.SecondTabItem.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200577, 5);
            this.ChartControls.SecondTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)20;
            resources.ApplyResources(this.ChartControls.SecondTabItem, frmComparisonPayoffSettings.DecodeString(null, 1854201125, 7));
            // 
            // RightTabPanel
            // 
            this.ChartControls.FirstTabPanel.Controls.Add(this.rightPanel);
            resources.ApplyResources(this.ChartControls.FirstTabPanel, DecodeStringTable(null, 3, 14L, 925478784));
            this.ChartControls.FirstTabPanel.Name = DecodeStringTable(null, 5, 2L, 925478790);
            this.ChartControls.FirstTabPanel.TabItem = this.ChartControls.FifthTabItem;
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
            this.MainTabs.Controls.Add(this.ChartControls.SecondTabPanel);
            this.MainTabs.Controls.Add(this.ChartControls.ThirdTabPanel);
            resources.ApplyResources(this.MainTabs, ctlXHistoryRiskReward.DecodeString(12, 5, 1851094123));
            this.MainTabs.ForeColor = ColorSettingsControl.ResolveColor('ķ', 380);
            this.MainTabs.Name = ctlXHistoryRiskReward.DecodeString(10, 5, 1851094123);
            this.MainTabs.ReorderTabsEnabled = true;
            this.MainTabs.SelectedTabIndex = 0;
            this.MainTabs.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ChartControls.ThirdTabItem,
            this.ChartControls.FourthTabItem});
            this.MainTabs.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.MainTabs.SelectedTabChanging += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangingEventArgs>(this.HandleGammaTabChanging);
            this.MainTabs.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.OnPagerTabChanged);
            // 
            // MainFirstPanel
            // 
            this.ChartControls.SecondTabPanel.Controls.Add(this.ChartControls.FirstPanel);
            resources.ApplyResources(this.ChartControls.SecondTabPanel, DecodeStringTable(null, 6, 7L, 925478426));
            this.ChartControls.SecondTabPanel.Name = DecodeStringTable(null, 8, 14L, 925478420);
            this.ChartControls.SecondTabPanel.TabItem = this.ChartControls.ThirdTabItem;
            // 
            // MainFirstContent
            // 
            this.ChartControls.FirstPanel.CanvasColor = System.Drawing.Color.Empty;
            this.ChartControls.FirstPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ChartControls.FirstPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ChartControls.FirstPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201100, 8));
            this.ChartControls.FirstPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201094, 2);
            this.ChartControls.FirstPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ChartControls.FirstPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ChartControls.FirstPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ChartControls.FirstPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ChartControls.FirstPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ChartControls.FirstPanel.Style.GradientAngle = 90;
            // 
            // MainFirstTab
            // 
            this.ChartControls.ThirdTabItem.AttachedControl = this.ChartControls.SecondTabPanel;
            this.ChartControls.ThirdTabItem.GlobalItem = false;
            this.ChartControls.ThirdTabItem.Name = DecodeStringTable(null, 6, 0L, 925478137);
            this.ChartControls.ThirdTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.ChartControls.ThirdTabItem, frmComparisonPayoffSettings.DecodeString(null, 1854201772, 8));
            // 
            // MainSecondPanel
            // 
            this.ChartControls.ThirdTabPanel.Controls.Add(this.ChartControls.SecondPanel);
            resources.ApplyResources(this.ChartControls.ThirdTabPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201811, 0));
            this.ChartControls.ThirdTabPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201810, 1);
            this.ChartControls.ThirdTabPanel.TabItem = this.ChartControls.FourthTabItem;
            // 
            // MainSecondContent
            // 
            this.ChartControls.SecondPanel.CanvasColor = System.Drawing.Color.Empty;
            this.ChartControls.SecondPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ChartControls.SecondPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ChartControls.SecondPanel, DecodeStringTable(null, 2, 15L, 925478172));
            this.ChartControls.SecondPanel.Name = DecodeStringTable(null, 8, 8L, 925478166);
            this.ChartControls.SecondPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ChartControls.SecondPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ChartControls.SecondPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ChartControls.SecondPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ChartControls.SecondPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ChartControls.SecondPanel.Style.GradientAngle = 90;
            // 
            // MainSecondTab
            // 
            this.ChartControls.FourthTabItem.AttachedControl = this.ChartControls.ThirdTabPanel;
            this.ChartControls.FourthTabItem.GlobalItem = false;
            this.ChartControls.FourthTabItem.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200624, 5);
            this.ChartControls.FourthTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.ChartControls.FourthTabItem, frmComparisonPayoffSettings.DecodeString(null, 1854201817, 4));
            // 
            // RightTab
            // 
            this.ChartControls.FifthTabItem.AttachedControl = this.ChartControls.FirstTabPanel;
            this.ChartControls.FifthTabItem.GlobalItem = false;
            this.ChartControls.FifthTabItem.Name = ctlXHistoryRiskReward.DecodeString(5, 2, 1851093187);
            this.ChartControls.FifthTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
            resources.ApplyResources(this.ChartControls.FifthTabItem, frmComparisonPayoffSettings.DecodeString(null, 1854201775, 6));
            // 
            // overviewPanel
            // 
            this.overviewPanel.Controls.Add(this.ChartControls.InnerTabControl);
            resources.ApplyResources(this.overviewPanel, frmComparisonPayoffSettings.DecodeString(null, 1854200357, 0));
            this.overviewPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200356, 1);
            this.overviewPanel.TabItem = this.GammaExposureTab;
            // 
            // OverviewTabs
            // 
            this.ChartControls.InnerTabControl.BackColor = GetLookupColor('ȧ', 'ɩ');
            this.ChartControls.InnerTabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            this.ChartControls.InnerTabControl.ControlBox.CloseBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200549, 1);
            this.ChartControls.InnerTabControl.ControlBox.MenuBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200547, 7);
            this.ChartControls.InnerTabControl.ControlBox.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200546, 6);
            this.ChartControls.InnerTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ChartControls.InnerTabControl.ControlBox.MenuBox,
            this.ChartControls.InnerTabControl.ControlBox.CloseBox});
            this.ChartControls.InnerTabControl.Controls.Add(this.historyPanel);
            this.ChartControls.InnerTabControl.Controls.Add(this.leftPagePanel);
            this.ChartControls.InnerTabControl.Controls.Add(this.greeksPanel);
            this.ChartControls.InnerTabControl.Controls.Add(this.ChartControls.FourthTabPanel);
            resources.ApplyResources(this.ChartControls.InnerTabControl, DecodeStringTable(null, 7, 7L, 925477969));
            this.ChartControls.InnerTabControl.ForeColor = ColorSettingsControl.ResolveColor('˨', 675);
            this.ChartControls.InnerTabControl.HorizontalText = false;
            this.ChartControls.InnerTabControl.Name = DecodeStringTable(null, 6, 4L, 925477968);
            this.ChartControls.InnerTabControl.ReorderTabsEnabled = true;
            this.ChartControls.InnerTabControl.SelectedTabIndex = 0;
            this.ChartControls.InnerTabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.ChartControls.InnerTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.SimplePayoffTab,
            this.ChartControls.SeventhTabItem,
            this.ChartControls.SixthTabItem});
            this.ChartControls.InnerTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.ChartControls.InnerTabControl.SelectedTabChanging += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangingEventArgs>(this.HandlePayoffTabChanging);
            // 
            // historyPanel
            // 
            this.historyPanel.Controls.Add(this.ChartControls.ThirdPanel);
            resources.ApplyResources(this.historyPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201582, 0));
            this.historyPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201577, 7);
            this.historyPanel.TabItem = this.SimplePayoffTab;
            // 
            // HistoryContent
            // 
            this.ChartControls.ThirdPanel.CanvasColor = System.Drawing.Color.Empty;
            this.ChartControls.ThirdPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ChartControls.ThirdPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ChartControls.ThirdPanel, DecodeStringTable(null, 4, 4L, 925478423));
            this.ChartControls.ThirdPanel.Name = DecodeStringTable(null, 5, 3L, 925478422);
            this.ChartControls.ThirdPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ChartControls.ThirdPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ChartControls.ThirdPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ChartControls.ThirdPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ChartControls.ThirdPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ChartControls.ThirdPanel.Style.GradientAngle = 90;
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
            this.leftPagePanel.TabItem = this.ChartControls.SixthTabItem;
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
            this.ChartControls.SixthTabItem.AttachedControl = this.leftPagePanel;
            this.ChartControls.SixthTabItem.GlobalItem = false;
            this.ChartControls.SixthTabItem.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200668, 4);
            this.ChartControls.SixthTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.ChartControls.SixthTabItem, frmComparisonPayoffSettings.DecodeString(null, 1854201102, 7));
            // 
            // greeksPanel
            // 
            this.greeksPanel.Controls.Add(this.ContentPanel);
            resources.ApplyResources(this.greeksPanel, ctlXHistoryRiskReward.DecodeString(14, 4, 1851094207));
            this.greeksPanel.Name = ctlXHistoryRiskReward.DecodeString(0, 7, 1851094204);
            this.greeksPanel.TabItem = this.ChartControls.SeventhTabItem;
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
            this.ChartControls.SeventhTabItem.AttachedControl = this.greeksPanel;
            this.ChartControls.SeventhTabItem.GlobalItem = false;
            this.ChartControls.SeventhTabItem.Name = ctlXHistoryRiskReward.DecodeString(4, 5, 1851093195);
            this.ChartControls.SeventhTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.ChartControls.SeventhTabItem, ctlXHistoryRiskReward.DecodeString(14, 3, 1851093154));
            // 
            // ExtraPanel
            // 
            resources.ApplyResources(this.ChartControls.FourthTabPanel, DecodeStringTable(null, 5, 8L, 925478875));
            this.ChartControls.FourthTabPanel.Name = DecodeStringTable(null, 2, 1L, 925478876);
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
            this.ChartControls.FifthTabPanel.Controls.Add(this.riskRewardPanel);
            resources.ApplyResources(this.ChartControls.FifthTabPanel, DecodeStringTable(null, 6, 14L, 925478794));
            this.ChartControls.FifthTabPanel.Name = DecodeStringTable(null, 2, 11L, 925478798);
            this.ChartControls.FifthTabPanel.TabItem = this.OpenInterestTab;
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
            this.OpenInterestTab.AttachedControl = this.ChartControls.FifthTabPanel;
            this.OpenInterestTab.GlobalItem = false;
            this.OpenInterestTab.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200651, 2);
            this.OpenInterestTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.OpenInterestTab, ctlXHistoryRiskReward.DecodeString(0, 0, 1851094131));
            // 
            // ContainerPanel
            // 
            this.ChartControls.FourthPanel.CanvasColor = System.Drawing.Color.Empty;
            this.ChartControls.FourthPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ChartControls.FourthPanel.Controls.Add(this.ChartControls.MainTabControl);
            this.ChartControls.FourthPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.ChartControls.FourthPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201773, 3));
            this.ChartControls.FourthPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201769, 7);
            this.ChartControls.FourthPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.ChartControls.FourthPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ChartControls.FourthPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.ChartControls.FourthPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ChartControls.FourthPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.ChartControls.FourthPanel.Style.GradientAngle = 90;
            // 
            // GammaTab
            // 
            this.ChartControls.EighthTabItem.AttachedControl = this.gammaPanel;
            this.ChartControls.EighthTabItem.GlobalItem = false;
            this.ChartControls.EighthTabItem.Name = DecodeStringTable(null, 1, 12L, 925478111);
            this.ChartControls.EighthTabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)21;
            resources.ApplyResources(this.ChartControls.EighthTabItem, frmComparisonPayoffSettings.DecodeString(null, 1854201550, 3));
            // 
            // gammaPanel
            // 
            resources.ApplyResources(this.gammaPanel, frmComparisonPayoffSettings.DecodeString(null, 1854201556, 3));
            this.gammaPanel.Name = frmComparisonPayoffSettings.DecodeString(null, 1854201552, 7);
            this.gammaPanel.TabItem = this.ChartControls.EighthTabItem;
            // 
            // ctlChartsCompound
            // 
            resources.ApplyResources(this, ctlXHistoryRiskReward.DecodeString(7, 8, 1851094031));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ChartControls.FourthPanel);
            this.Name = ctlXHistoryRiskReward.DecodeString(9, 3, 1851093157);
            ((System.ComponentModel.ISupportInitialize)(this.ChartControls.MainTabControl)).EndInit();
            this.ChartControls.MainTabControl.ResumeLayout(false);
            this.ChartControls.MainTabPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.TabPanel.ResumeLayout(false);
            this.ChartControls.FirstTabPanel.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainTabs)).EndInit();
            this.MainTabs.ResumeLayout(false);
            this.ChartControls.SecondTabPanel.ResumeLayout(false);
            this.ChartControls.ThirdTabPanel.ResumeLayout(false);
            this.overviewPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChartControls.InnerTabControl)).EndInit();
            this.ChartControls.InnerTabControl.ResumeLayout(false);
            this.historyPanel.ResumeLayout(false);
            this.leftPagePanel.ResumeLayout(false);
            this.greeksPanel.ResumeLayout(false);
            this.ChartControls.FifthTabPanel.ResumeLayout(false);
            this.ChartControls.FourthPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
