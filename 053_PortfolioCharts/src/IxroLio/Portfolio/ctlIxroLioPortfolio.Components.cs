/*
 * Builds the portfolio control's layout: ten tabs, each holding one styled panel, plus a grid and
 * splitter inside a main panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using IxroLio.UI;
using IxroLio.Portfolio.Import;
using PortfolioCharts;

namespace IxroLio.Portfolio
{
	public partial class ctlIxroLioPortfolio : AbstractPartControl
	{
		/// <summary>
		/// Layout stays suspended until every child is configured, and the recalc timer starts
		/// enabled, ticking each second.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlIxroLioPortfolio));
			this.strategyPartControl = new StrategyPartControl();
			this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
			this.payoffTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.payoffHostPanel = new DevComponents.DotNetBar.PanelEx();
			this.combinedPayoff = new IxroLio.Payoff.Controls.ctlCombinedPayoff();
			this.payoffTab = new DevComponents.DotNetBar.SuperTabItem();
			this.generalTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.generalPanel = new DevComponents.DotNetBar.PanelEx();
			this.generalTab = new DevComponents.DotNetBar.SuperTabItem();
			this.portfolioTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.portfolioPanel = new DevComponents.DotNetBar.PanelEx();
			this.portfolioTab = new DevComponents.DotNetBar.SuperTabItem();
			this.chartsTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.chartsPanel = new DevComponents.DotNetBar.PanelEx();
			this.chartsTab = new DevComponents.DotNetBar.SuperTabItem();
			this.detailsTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.detailsPanel = new DevComponents.DotNetBar.PanelEx();
			this.detailsTab = new DevComponents.DotNetBar.SuperTabItem();
			this.strategiesTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.strategiesPanel = new DevComponents.DotNetBar.PanelEx();
			this.strategiesTab = new DevComponents.DotNetBar.SuperTabItem();
			this.headerTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.headerPanel = new DevComponents.DotNetBar.PanelEx();
			this.headerTab = new DevComponents.DotNetBar.SuperTabItem();
			this.footerTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.footerPanel = new DevComponents.DotNetBar.PanelEx();
			this.footerTab = new DevComponents.DotNetBar.SuperTabItem();
			this.summaryTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.payoffPanel = new DevComponents.DotNetBar.PanelEx();
			this.summaryTab = new DevComponents.DotNetBar.SuperTabItem();
			this.portfolioGrid = new PortfolioGridControl();
			this.mainPanel = new DevComponents.DotNetBar.PanelEx();
			this.mainSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
			this.recalcTimer = new System.Windows.Forms.Timer(this.components);
			this.alertsTab = new DevComponents.DotNetBar.SuperTabItem();
			this.alertsTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.alertsPanel = new DevComponents.DotNetBar.PanelEx();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.payoffTabPanel.SuspendLayout();
			this.payoffHostPanel.SuspendLayout();
			this.generalTabPanel.SuspendLayout();
			this.portfolioTabPanel.SuspendLayout();
			this.chartsTabPanel.SuspendLayout();
			this.detailsTabPanel.SuspendLayout();
			this.strategiesTabPanel.SuspendLayout();
			this.headerTabPanel.SuspendLayout();
			this.footerTabPanel.SuspendLayout();
			this.summaryTabPanel.SuspendLayout();
			this.mainPanel.SuspendLayout();
			this.alertsTabPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// strategyPartControl 
			// 
			resources.ApplyResources(this.strategyPartControl, "strategyPartControl");
			this.strategyPartControl.Name = "strategyPartControl";
			// 
			// tabControl 
			// 
			this.tabControl.BackColor = CashFlowSettingsPanel.MakeColor('\u035F', '\u0320');
			this.tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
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
			this.tabControl.Controls.Add(this.payoffTabPanel);
			this.tabControl.Controls.Add(this.alertsTabPanel);
			this.tabControl.Controls.Add(this.chartsTabPanel);
			this.tabControl.Controls.Add(this.detailsTabPanel);
			this.tabControl.Controls.Add(this.strategiesTabPanel);
			this.tabControl.Controls.Add(this.headerTabPanel);
			this.tabControl.Controls.Add(this.generalTabPanel);
			this.tabControl.Controls.Add(this.portfolioTabPanel);
			this.tabControl.Controls.Add(this.footerTabPanel);
			this.tabControl.Controls.Add(this.summaryTabPanel);
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.ForeColor = ImportHelper.GetForeColor(187, '\u0087');
			this.tabControl.HorizontalText = false;
			this.tabControl.Name = "tabControl";
			this.tabControl.ReorderTabsEnabled = true;
			this.tabControl.SelectedTabIndex = 0;
			this.tabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
			this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.payoffTab,
            this.summaryTab,
            this.footerTab,
            this.portfolioTab,
            this.generalTab,
            this.headerTab,
            this.strategiesTab,
            this.detailsTab,
            this.chartsTab,
            this.alertsTab});
			this.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Document;
			this.tabControl.SelectedTabChanging += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangingEventArgs>(this.OnSelectedTabChanging);
			this.tabControl.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.OnSelectedTabChanged);
			// 
			// payoffTabPanel 
			// 
			this.payoffTabPanel.Controls.Add(this.payoffHostPanel);
			resources.ApplyResources(this.payoffTabPanel, "payoffTabPanel");
			this.payoffTabPanel.Name = "payoffTabPanel";
			this.payoffTabPanel.TabItem = this.payoffTab;
			// 
			// payoffHostPanel 
			// 
			this.payoffHostPanel.CanvasColor = System.Drawing.Color.Empty;
			this.payoffHostPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.payoffHostPanel.Controls.Add(this.combinedPayoff);
			this.payoffHostPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.payoffHostPanel, "payoffHostPanel");
			this.payoffHostPanel.Name = "payoffHostPanel";
			this.payoffHostPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.payoffHostPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.payoffHostPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.payoffHostPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.payoffHostPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.payoffHostPanel.Style.GradientAngle = 90;
			// 
			// combinedPayoff 
			// 
			resources.ApplyResources(this.combinedPayoff, "combinedPayoff");
			this.combinedPayoff.Name = "combinedPayoff";
			// 
			// payoffTab 
			// 
			this.payoffTab.AttachedControl = this.payoffTabPanel;
			this.payoffTab.GlobalItem = false;
			this.payoffTab.Name = "payoffTab";
			this.payoffTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.BlueWithBackground;
			resources.ApplyResources(this.payoffTab, "payoffTab");
			// 
			// generalTabPanel 
			// 
			this.generalTabPanel.Controls.Add(this.generalPanel);
			resources.ApplyResources(this.generalTabPanel, "generalTabPanel");
			this.generalTabPanel.Name = "generalTabPanel";
			this.generalTabPanel.TabItem = this.generalTab;
			// 
			// generalPanel 
			// 
			this.generalPanel.CanvasColor = System.Drawing.Color.Empty;
			this.generalPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.generalPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.generalPanel, "generalPanel");
			this.generalPanel.Name = "generalPanel";
			this.generalPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.generalPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.generalPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.generalPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.generalPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.generalPanel.Style.GradientAngle = 90;
			// 
			// generalTab 
			// 
			this.generalTab.AttachedControl = this.generalTabPanel;
			this.generalTab.GlobalItem = false;
			this.generalTab.Name = "generalTab";
			this.generalTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.YellowWithBackground;
			resources.ApplyResources(this.generalTab, "generalTab");
			// 
			// portfolioTabPanel 
			// 
			this.portfolioTabPanel.Controls.Add(this.portfolioPanel);
			resources.ApplyResources(this.portfolioTabPanel, "portfolioTabPanel");
			this.portfolioTabPanel.Name = "portfolioTabPanel";
			this.portfolioTabPanel.TabItem = this.portfolioTab;
			// 
			// portfolioPanel 
			// 
			this.portfolioPanel.CanvasColor = System.Drawing.Color.Empty;
			this.portfolioPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.portfolioPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.portfolioPanel, "portfolioPanel");
			this.portfolioPanel.Name = "portfolioPanel";
			this.portfolioPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.portfolioPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.portfolioPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.portfolioPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.portfolioPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.portfolioPanel.Style.GradientAngle = 90;
			// 
			// portfolioTab 
			// 
			this.portfolioTab.AttachedControl = this.portfolioTabPanel;
			this.portfolioTab.GlobalItem = false;
			this.portfolioTab.Name = "portfolioTab";
			this.portfolioTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.RedWithBackground;
			resources.ApplyResources(this.portfolioTab, "portfolioTab");
			// 
			// chartsTabPanel 
			// 
			this.chartsTabPanel.Controls.Add(this.chartsPanel);
			resources.ApplyResources(this.chartsTabPanel, "chartsTabPanel");
			this.chartsTabPanel.Name = "chartsTabPanel";
			this.chartsTabPanel.TabItem = this.chartsTab;
			// 
			// chartsPanel 
			// 
			this.chartsPanel.CanvasColor = System.Drawing.Color.Empty;
			this.chartsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chartsPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.chartsPanel, "chartsPanel");
			this.chartsPanel.Name = "chartsPanel";
			this.chartsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.chartsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.chartsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.chartsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.chartsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.chartsPanel.Style.GradientAngle = 90;
			// 
			// chartsTab 
			// 
			this.chartsTab.AttachedControl = this.chartsTabPanel;
			this.chartsTab.GlobalItem = false;
			this.chartsTab.Name = "chartsTab";
			this.chartsTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.OrangeWithBackground;
			resources.ApplyResources(this.chartsTab, "chartsTab");
			// 
			// detailsTabPanel 
			// 
			this.detailsTabPanel.Controls.Add(this.detailsPanel);
			resources.ApplyResources(this.detailsTabPanel, "detailsTabPanel");
			this.detailsTabPanel.Name = "detailsTabPanel";
			this.detailsTabPanel.TabItem = this.detailsTab;
			// 
			// detailsPanel 
			// 
			this.detailsPanel.CanvasColor = System.Drawing.Color.Empty;
			this.detailsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.detailsPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.detailsPanel, "detailsPanel");
			this.detailsPanel.Name = "detailsPanel";
			this.detailsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.detailsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.detailsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.detailsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.detailsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.detailsPanel.Style.GradientAngle = 90;
			// 
			// detailsTab 
			// 
			this.detailsTab.AttachedControl = this.detailsTabPanel;
			this.detailsTab.GlobalItem = false;
			this.detailsTab.Name = "detailsTab";
			this.detailsTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.GreenWithBackground;
			resources.ApplyResources(this.detailsTab, "detailsTab");
			// 
			// strategiesTabPanel 
			// 
			this.strategiesTabPanel.Controls.Add(this.strategiesPanel);
			resources.ApplyResources(this.strategiesTabPanel, "strategiesTabPanel");
			this.strategiesTabPanel.Name = "strategiesTabPanel";
			this.strategiesTabPanel.TabItem = this.strategiesTab;
			// 
			// strategiesPanel 
			// 
			this.strategiesPanel.CanvasColor = System.Drawing.Color.Empty;
			this.strategiesPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.strategiesPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.strategiesPanel, "strategiesPanel");
			this.strategiesPanel.Name = "strategiesPanel";
			this.strategiesPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.strategiesPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.strategiesPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.strategiesPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.strategiesPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.strategiesPanel.Style.GradientAngle = 90;
			// 
			// strategiesTab 
			// 
			this.strategiesTab.AttachedControl = this.strategiesTabPanel;
			this.strategiesTab.GlobalItem = false;
			this.strategiesTab.Name = "strategiesTab";
			this.strategiesTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.BlueWithBackground;
			resources.ApplyResources(this.strategiesTab, "strategiesTab");
			// 
			// headerTabPanel 
			// 
			this.headerTabPanel.Controls.Add(this.headerPanel);
			resources.ApplyResources(this.headerTabPanel, "headerTabPanel");
			this.headerTabPanel.Name = "headerTabPanel";
			this.headerTabPanel.TabItem = this.headerTab;
			// 
			// headerPanel 
			// 
			this.headerPanel.CanvasColor = System.Drawing.Color.Empty;
			this.headerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.headerPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.headerPanel, "headerPanel");
			this.headerPanel.Name = "headerPanel";
			this.headerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.headerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.headerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.headerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.headerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.headerPanel.Style.GradientAngle = 90;
			// 
			// headerTab 
			// 
			this.headerTab.AttachedControl = this.headerTabPanel;
			this.headerTab.GlobalItem = false;
			this.headerTab.Name = "headerTab";
			this.headerTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.SilverWithBackground;
			resources.ApplyResources(this.headerTab, "headerTab");
			// 
			// footerTabPanel 
			// 
			this.footerTabPanel.Controls.Add(this.footerPanel);
			resources.ApplyResources(this.footerTabPanel, "footerTabPanel");
			this.footerTabPanel.Name = "footerTabPanel";
			this.footerTabPanel.TabItem = this.footerTab;
			// 
			// footerPanel 
			// 
			this.footerPanel.CanvasColor = System.Drawing.Color.Empty;
			this.footerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.footerPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.footerPanel, "footerPanel");
			this.footerPanel.Name = "footerPanel";
			this.footerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.footerPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.footerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.footerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.footerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.footerPanel.Style.GradientAngle = 90;
			// 
			// footerTab 
			// 
			this.footerTab.AttachedControl = this.footerTabPanel;
			this.footerTab.GlobalItem = false;
			this.footerTab.Name = "footerTab";
			this.footerTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.GreenWithBackground;
			resources.ApplyResources(this.footerTab, "footerTab");
			// 
			// summaryTabPanel 
			// 
			this.summaryTabPanel.Controls.Add(this.payoffPanel);
			resources.ApplyResources(this.summaryTabPanel, "summaryTabPanel");
			this.summaryTabPanel.Name = "summaryTabPanel";
			this.summaryTabPanel.TabItem = this.summaryTab;
			// 
			// payoffPanel 
			// 
			this.payoffPanel.CanvasColor = System.Drawing.Color.Empty;
			this.payoffPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.payoffPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.payoffPanel, "payoffPanel");
			this.payoffPanel.Name = "payoffPanel";
			this.payoffPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.payoffPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.payoffPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.payoffPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.payoffPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.payoffPanel.Style.GradientAngle = 90;
			// 
			// summaryTab 
			// 
			this.summaryTab.AttachedControl = this.summaryTabPanel;
			this.summaryTab.GlobalItem = false;
			this.summaryTab.Name = "summaryTab";
			this.summaryTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.PurpleWithBackground;
			resources.ApplyResources(this.summaryTab, "summaryTab");
			// 
			// portfolioGrid 
			// 
			resources.ApplyResources(this.portfolioGrid, "portfolioGrid");
			this.portfolioGrid.Name = "portfolioGrid";
			// 
			// mainPanel 
			// 
			this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
			this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.mainPanel.Controls.Add(this.strategyPartControl);
			this.mainPanel.Controls.Add(this.mainSplitter);
			this.mainPanel.Controls.Add(this.tabControl);
			this.mainPanel.Controls.Add(this.portfolioGrid);
			this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.mainPanel.Style.GradientAngle = 90;
			// 
			// mainSplitter 
			// 
			this.mainSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.mainSplitter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.mainSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.mainSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			resources.ApplyResources(this.mainSplitter, "mainSplitter");
			this.mainSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.mainSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.mainSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.mainSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mainSplitter.ForeColor = System.Drawing.Color.Black;
			this.mainSplitter.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.mainSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mainSplitter.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.mainSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.mainSplitter.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
			this.mainSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
			this.mainSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.mainSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.mainSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.mainSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.mainSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.mainSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.mainSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.mainSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.mainSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.mainSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.mainSplitter.Name = "mainSplitter";
			this.mainSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
			this.mainSplitter.TabStop = false;
			// 
			// recalcTimer 
			// 
			this.recalcTimer.Enabled = true;
			this.recalcTimer.Interval = 1000;
			this.recalcTimer.Tick += new EventHandler(this.UpdateRecalcInterval);
			// 
			// alertsTab 
			// 
			this.alertsTab.AttachedControl = this.alertsTabPanel;
			this.alertsTab.GlobalItem = false;
			this.alertsTab.Name = "alertsTab";
			this.alertsTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.RedWithBackground;
			resources.ApplyResources(this.alertsTab, "alertsTab");
			// 
			// alertsTabPanel 
			// 
			this.alertsTabPanel.Controls.Add(this.alertsPanel);
			resources.ApplyResources(this.alertsTabPanel, "alertsTabPanel");
			this.alertsTabPanel.Name = "alertsTabPanel";
			this.alertsTabPanel.TabItem = this.alertsTab;
			// 
			// alertsPanel 
			// 
			this.alertsPanel.CanvasColor = System.Drawing.Color.Empty;
			this.alertsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.alertsPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.alertsPanel, "alertsPanel");
			this.alertsPanel.Name = "alertsPanel";
			this.alertsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.alertsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.alertsPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.alertsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.alertsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.alertsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.alertsPanel.Style.GradientAngle = 90;
			// 
			// ctlIxroLioPortfolio 
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.mainPanel);
			resources.ApplyResources(this, "$this");
			this.Name = "ctlIxroLioPortfolio";
			this.Resize += new System.EventHandler(this.OnPortfolioResize);
			this.ParentChanged += new System.EventHandler(this.OnPortfolioParentChanged);
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.payoffTabPanel.ResumeLayout(false);
			this.payoffHostPanel.ResumeLayout(false);
			this.generalTabPanel.ResumeLayout(false);
			this.portfolioTabPanel.ResumeLayout(false);
			this.chartsTabPanel.ResumeLayout(false);
			this.detailsTabPanel.ResumeLayout(false);
			this.strategiesTabPanel.ResumeLayout(false);
			this.headerTabPanel.ResumeLayout(false);
			this.footerTabPanel.ResumeLayout(false);
			this.summaryTabPanel.ResumeLayout(false);
			this.mainPanel.ResumeLayout(false);
			this.alertsTabPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
