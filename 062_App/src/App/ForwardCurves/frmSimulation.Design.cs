/*
 * Builds the simulation panel's nested panels, splitters, two tabs and a 500 ms refresh timer.
 */
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.UI;

namespace App.ForwardCurves
{
    internal sealed partial class SimulationPanel : AbstractPartControl
    {
        /// <summary>
        /// Layout stays suspended while children are added and styled, then resumes once at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimulationPanel));
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.firstTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.firstTab = new DevComponents.DotNetBar.SuperTabItem();
            this.secondTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.secondTab = new DevComponents.DotNetBar.SuperTabItem();
            this.simulation.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.simulation.RootPanel = new DevComponents.DotNetBar.PanelEx();
            this.simulation.ContentPanel = new DevComponents.DotNetBar.PanelEx();
            this.leftSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.simulation.LeftPanel = new DevComponents.DotNetBar.PanelEx();
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.simulation.ChartGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.bottomPanel3 = new System.Windows.Forms.Panel();
            this.simulation.ChartSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.chartPanel = new System.Windows.Forms.Panel();
            this.bottomSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.bottomPanel2 = new DevComponents.DotNetBar.PanelEx();
            this.simulation.ResultsGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.propertiesGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.simulation.PropertiesSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.summaryHost = new System.Windows.Forms.Panel();
            this.simulation.SummaryPanel = new DevComponents.DotNetBar.PanelEx();
            this.tradesPanel = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.firstTabPanel.SuspendLayout();
            this.secondTabPanel.SuspendLayout();
            this.simulation.RootPanel.SuspendLayout();
            this.simulation.ContentPanel.SuspendLayout();
            this.simulation.LeftPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.simulation.ChartGroup.SuspendLayout();
            this.bottomPanel2.SuspendLayout();
            this.propertiesGroup.SuspendLayout();
            this.summaryHost.SuspendLayout();
            this.SuspendLayout();
            // tabControl
            this.tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tabControl.ControlBox.CloseBox.Name = "";
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.firstTabPanel);
            this.tabControl.Controls.Add(this.secondTabPanel);
            resources.ApplyResources(this.tabControl, "superTabControl1");
            this.tabControl.HorizontalText = false;
            this.tabControl.Name = "superTabControl1";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.firstTab,
            this.secondTab});
            this.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.tabControl.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.OnTabSelected);
            // firstTabPanel
            this.firstTabPanel.Controls.Add(this.simulation.SummaryPanel);
            resources.ApplyResources(this.firstTabPanel, "superTabControlPanel1");
            this.firstTabPanel.Name = "superTabControlPanel1";
            this.firstTabPanel.TabItem = this.firstTab;
            // firstTab
            this.firstTab.AttachedControl = this.firstTabPanel;
            this.firstTab.CanCustomize = false;
            this.firstTab.CloseButtonVisible = false;
            this.firstTab.GlobalItem = false;
            this.firstTab.Name = "summaryTabItem";
            this.firstTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.firstTab, "summaryTabItem");
            // secondTabPanel
            this.secondTabPanel.Controls.Add(this.tradesPanel);
            resources.ApplyResources(this.secondTabPanel, "realtimeValuationPanel");
            this.secondTabPanel.Name = "realtimeValuationPanel";
            this.secondTabPanel.TabItem = this.secondTab;
            // secondTab
            this.secondTab.AttachedControl = this.secondTabPanel;
            this.secondTab.GlobalItem = false;
            this.secondTab.Name = "realtimeValuationTabItem";
            this.secondTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.secondTab, "realtimeValuationTabItem");
            // RefreshTimer
            this.simulation.RefreshTimer.Interval = 500;
            this.simulation.RefreshTimer.Tick += new System.EventHandler(this.OnTimerTick);
            // RootPanel
            this.simulation.RootPanel.CanvasColor = System.Drawing.Color.Empty;
            this.simulation.RootPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.simulation.RootPanel.Controls.Add(this.simulation.LeftPanel);
            this.simulation.RootPanel.Controls.Add(this.leftSplitter);
            this.simulation.RootPanel.Controls.Add(this.simulation.ContentPanel);
            this.simulation.RootPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.simulation.RootPanel, "rootPanel");
            this.simulation.RootPanel.Name = "rootPanel";
            this.simulation.RootPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.simulation.RootPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.simulation.RootPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.simulation.RootPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.simulation.RootPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.RootPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.simulation.RootPanel.Style.GradientAngle = 90;
            // ContentPanel
            this.simulation.ContentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.simulation.ContentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.simulation.ContentPanel.Controls.Add(this.bottomPanel2);
            this.simulation.ContentPanel.Controls.Add(this.bottomSplitter);
            this.simulation.ContentPanel.Controls.Add(this.mainPanel);
            this.simulation.ContentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.simulation.ContentPanel, "contentPanel");
            this.simulation.ContentPanel.Name = "contentPanel";
            this.simulation.ContentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.simulation.ContentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.simulation.ContentPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.simulation.ContentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.simulation.ContentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.ContentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.simulation.ContentPanel.Style.GradientAngle = 90;
            // leftSplitter
            this.leftSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.leftSplitter, "leftSplitter");
            this.leftSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.leftSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.leftSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.leftSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.leftSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.leftSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.leftSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.leftSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.leftSplitter.Name = "leftSplitter";
            this.leftSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.leftSplitter.TabStop = false;
            // LeftPanel
            this.simulation.LeftPanel.CanvasColor = System.Drawing.Color.Empty;
            this.simulation.LeftPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.simulation.LeftPanel.Controls.Add(this.propertiesGroup);
            this.simulation.LeftPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.simulation.LeftPanel, "leftPanel");
            this.simulation.LeftPanel.Name = "leftPanel";
            this.simulation.LeftPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.simulation.LeftPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.simulation.LeftPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.simulation.LeftPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.simulation.LeftPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.LeftPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.simulation.LeftPanel.Style.GradientAngle = 90;
            // mainPanel
            this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.simulation.ChartGroup);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            // ChartGroup
            this.simulation.ChartGroup.CanvasColor = System.Drawing.SystemColors.Control;
            this.simulation.ChartGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.simulation.ChartGroup.Controls.Add(this.chartPanel);
            this.simulation.ChartGroup.Controls.Add(this.simulation.ChartSplitter);
            this.simulation.ChartGroup.Controls.Add(this.bottomPanel3);
            this.simulation.ChartGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.simulation.ChartGroup, "chartGroup");
            this.simulation.ChartGroup.Name = "chartGroup";
            this.simulation.ChartGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.simulation.ChartGroup.Style.BackColorGradientAngle = 90;
            this.simulation.ChartGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.simulation.ChartGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.simulation.ChartGroup.Style.BorderBottomWidth = 1;
            this.simulation.ChartGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.ChartGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.simulation.ChartGroup.Style.BorderLeftWidth = 1;
            this.simulation.ChartGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.simulation.ChartGroup.Style.BorderRightWidth = 1;
            this.simulation.ChartGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.simulation.ChartGroup.Style.BorderTopWidth = 1;
            this.simulation.ChartGroup.Style.CornerDiameter = 4;
            this.simulation.ChartGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.simulation.ChartGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.simulation.ChartGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.simulation.ChartGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.simulation.ChartGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.simulation.ChartGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // bottomPanel3
            resources.ApplyResources(this.bottomPanel3, "bottomPanel3");
            this.bottomPanel3.Name = "bottomPanel3";
            // ChartSplitter
            this.simulation.ChartSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.ChartSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.simulation.ChartSplitter, "chartSplitter");
            this.simulation.ChartSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.ChartSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.simulation.ChartSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.simulation.ChartSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.simulation.ChartSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.simulation.ChartSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.simulation.ChartSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.ChartSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.simulation.ChartSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.ChartSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.simulation.ChartSplitter.Name = "chartSplitter";
            this.simulation.ChartSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.simulation.ChartSplitter.TabStop = false;
            // chartPanel
            resources.ApplyResources(this.chartPanel, "chartPanel");
            this.chartPanel.Name = "chartPanel";
            // bottomSplitter
            this.bottomSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.bottomSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.bottomSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.bottomSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.bottomSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.bottomSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.bottomSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.bottomSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            resources.ApplyResources(this.bottomSplitter, "bottomSplitter");
            this.bottomSplitter.Name = "bottomSplitter";
            this.bottomSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.bottomSplitter.TabStop = false;
            // bottomPanel2
            this.bottomPanel2.CanvasColor = System.Drawing.Color.Empty;
            this.bottomPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bottomPanel2.Controls.Add(this.simulation.ResultsGroup);
            this.bottomPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.bottomPanel2, "bottomPanel2");
            this.bottomPanel2.Name = "bottomPanel2";
            this.bottomPanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.bottomPanel2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.bottomPanel2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.bottomPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.bottomPanel2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.bottomPanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.bottomPanel2.Style.GradientAngle = 90;
            // ResultsGroup
            this.simulation.ResultsGroup.CanvasColor = System.Drawing.SystemColors.Control;
            this.simulation.ResultsGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.simulation.ResultsGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.simulation.ResultsGroup, "resultsGroup");
            this.simulation.ResultsGroup.Name = "resultsGroup";
            this.simulation.ResultsGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.simulation.ResultsGroup.Style.BackColorGradientAngle = 90;
            this.simulation.ResultsGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.simulation.ResultsGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.simulation.ResultsGroup.Style.BorderBottomWidth = 1;
            this.simulation.ResultsGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.ResultsGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.simulation.ResultsGroup.Style.BorderLeftWidth = 1;
            this.simulation.ResultsGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.simulation.ResultsGroup.Style.BorderRightWidth = 1;
            this.simulation.ResultsGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.simulation.ResultsGroup.Style.BorderTopWidth = 1;
            this.simulation.ResultsGroup.Style.CornerDiameter = 4;
            this.simulation.ResultsGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.simulation.ResultsGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.simulation.ResultsGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.simulation.ResultsGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.simulation.ResultsGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.simulation.ResultsGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // propertiesGroup
            this.propertiesGroup.CanvasColor = System.Drawing.SystemColors.Control;
            this.propertiesGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.propertiesGroup.Controls.Add(this.summaryHost);
            this.propertiesGroup.Controls.Add(this.simulation.PropertiesSplitter);
            this.propertiesGroup.Controls.Add(this.bottomPanel);
            this.propertiesGroup.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.propertiesGroup, "propertiesGroup");
            this.propertiesGroup.Name = "propertiesGroup";
            this.propertiesGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.propertiesGroup.Style.BackColorGradientAngle = 90;
            this.propertiesGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.propertiesGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.propertiesGroup.Style.BorderBottomWidth = 1;
            this.propertiesGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.propertiesGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.propertiesGroup.Style.BorderLeftWidth = 1;
            this.propertiesGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.propertiesGroup.Style.BorderRightWidth = 1;
            this.propertiesGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.propertiesGroup.Style.BorderTopWidth = 1;
            this.propertiesGroup.Style.CornerDiameter = 4;
            this.propertiesGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.propertiesGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.propertiesGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.propertiesGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.propertiesGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.propertiesGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // PropertiesSplitter
            this.simulation.PropertiesSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.PropertiesSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.simulation.PropertiesSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.PropertiesSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.simulation.PropertiesSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.simulation.PropertiesSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.simulation.PropertiesSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.simulation.PropertiesSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.simulation.PropertiesSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.PropertiesSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.simulation.PropertiesSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.PropertiesSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            resources.ApplyResources(this.simulation.PropertiesSplitter, "propertiesSplitter");
            this.simulation.PropertiesSplitter.Name = "propertiesSplitter";
            this.simulation.PropertiesSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.simulation.PropertiesSplitter.TabStop = false;
            // bottomPanel
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.Name = "bottomPanel";
            // summaryHost
            this.summaryHost.Controls.Add(this.tabControl);
            resources.ApplyResources(this.summaryHost, "summaryHost");
            this.summaryHost.Name = "summaryHost";
            // SummaryPanel
            this.simulation.SummaryPanel.CanvasColor = System.Drawing.Color.Empty;
            this.simulation.SummaryPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.simulation.SummaryPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.simulation.SummaryPanel, "summaryPanel");
            this.simulation.SummaryPanel.Name = "summaryPanel";
            this.simulation.SummaryPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.simulation.SummaryPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.simulation.SummaryPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.simulation.SummaryPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.simulation.SummaryPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.simulation.SummaryPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.simulation.SummaryPanel.Style.GradientAngle = 90;
            // tradesPanel
            this.tradesPanel.CanvasColor = System.Drawing.Color.Empty;
            this.tradesPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tradesPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.tradesPanel, "tradesPanel");
            this.tradesPanel.Name = "tradesPanel";
            this.tradesPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.tradesPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.tradesPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.tradesPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tradesPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.tradesPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.tradesPanel.Style.GradientAngle = 90;
            // SimulationPanel
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.simulation.RootPanel);
            this.Name = "ctlForwardTest";
            this.Resize += new System.EventHandler(this.OnAutoSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.firstTabPanel.ResumeLayout(false);
            this.secondTabPanel.ResumeLayout(false);
            this.simulation.RootPanel.ResumeLayout(false);
            this.simulation.ContentPanel.ResumeLayout(false);
            this.simulation.LeftPanel.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.simulation.ChartGroup.ResumeLayout(false);
            this.bottomPanel2.ResumeLayout(false);
            this.propertiesGroup.ResumeLayout(false);
            this.summaryHost.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
