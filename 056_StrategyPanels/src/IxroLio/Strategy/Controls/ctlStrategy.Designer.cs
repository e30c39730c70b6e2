namespace IxroLio.Strategy.Controls
{
    partial class ctlStrategy
    {

        #region
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlStrategy));
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.chainTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.superTabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx11 = new DevComponents.DotNetBar.PanelEx();
            this.SITBasket = new DevComponents.DotNetBar.SuperTabItem();
            this.firstTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.contentPanel = new DevComponents.DotNetBar.PanelEx();
            this.tabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel5 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.legendPanel = new DevComponents.DotNetBar.PanelEx();
            this.SITAppoggio = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel7 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.headerPanel2 = new DevComponents.DotNetBar.PanelEx();
            this.evaluatorTab = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx7 = new DevComponents.DotNetBar.PanelEx();
            this.SITOrdersHistory = new DevComponents.DotNetBar.SuperTabItem();
            this.gridTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.superTabItem3 = new DevComponents.DotNetBar.SuperTabItem();
            this.analysisTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.SITPendingOrders = new DevComponents.DotNetBar.SuperTabItem();
            this.comparisonTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.chainTab = new DevComponents.DotNetBar.SuperTabItem();
            this.strategyTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.headerPanel = new DevComponents.DotNetBar.PanelEx();
            this.SITTransactions = new DevComponents.DotNetBar.SuperTabItem();
            this.analysisMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonItemSecurity = new DevComponents.DotNetBar.ButtonItem();
            this.menuButton = new DevComponents.DotNetBar.ButtonItem();
            this.extendedChainButton = new DevComponents.DotNetBar.ButtonItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contentPanel2 = new DevComponents.DotNetBar.PanelEx();
            this.uiTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.chainTabPanel.SuspendLayout();
            this.superTabControlPanel4.SuspendLayout();
            this.firstTabPanel.SuspendLayout();
            this.superTabControlPanel5.SuspendLayout();
            this.superTabControlPanel7.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.gridTabPanel.SuspendLayout();
            this.analysisTabPanel.SuspendLayout();
            this.comparisonTabPanel.SuspendLayout();
            this.strategyTabPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contentPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // superTabControl1
            // 
            this.superTabControl1.CloseButtonOnTabsAlwaysDisplayed = false;
            // 
            // 
            // 
            // 
            // 
            // 
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.Controls.Add(this.chainTabPanel);
            this.superTabControl1.Controls.Add(this.superTabControlPanel4);
            this.superTabControl1.Controls.Add(this.firstTabPanel);
            this.superTabControl1.Controls.Add(this.superTabControlPanel5);
            this.superTabControl1.Controls.Add(this.superTabControlPanel7);
            this.superTabControl1.Controls.Add(this.tabPanel);
            this.superTabControl1.Controls.Add(this.gridTabPanel);
            this.superTabControl1.Controls.Add(this.analysisTabPanel);
            this.superTabControl1.Controls.Add(this.comparisonTabPanel);
            this.superTabControl1.Controls.Add(this.strategyTabPanel);
            resources.ApplyResources(this.superTabControl1, "superTabControl1");
            this.superTabControl1.CloseButtonOnTabsAlwaysDisplayed = false;
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItem1,
            this.SITTransactions,
            this.chainTab,
            this.SITPendingOrders,
            this.superTabItem3,
            this.SITOrdersHistory,
            this.evaluatorTab,
            this.SITAppoggio,
            this.tabItem,
            this.SITBasket});
            this.superTabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.superTabControl1.SelectedTabChanging += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangingEventArgs>(this.OnSelectedTabChanging);
            this.superTabControl1.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.OnSelectedTabChanged);
            // 
            // chainTabPanel
            // 
            this.chainTabPanel.Controls.Add(this.panelEx1);
            resources.ApplyResources(this.chainTabPanel, "superTabControlPanel2");
            this.chainTabPanel.Name = "superTabControlPanel2";
            this.chainTabPanel.TabItem = this.superTabItem1;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // superTabItem1
            // 
            this.superTabItem1.AttachedControl = this.chainTabPanel;
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "stPortfolio";
            this.superTabItem1.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.superTabItem1, "superTabItem1");
            // 
            // superTabControlPanel4
            // 
            this.superTabControlPanel4.Controls.Add(this.panelEx11);
            resources.ApplyResources(this.superTabControlPanel4, "superTabControlPanel4");
            this.superTabControlPanel4.Name = "superTabControlPanel4";
            this.superTabControlPanel4.TabItem = this.SITBasket;
            // 
            // panelEx11
            // 
            this.panelEx11.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx11.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx11.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx11, "panelEx11");
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx11.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx11.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx11.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx11.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx11.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx11.Style.GradientAngle = 90;
            // 
            // SITBasket
            // 
            this.SITBasket.AttachedControl = this.superTabControlPanel4;
            this.SITBasket.GlobalItem = false;
            this.SITBasket.Name = "SITBasket";
            this.SITBasket.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.SITBasket, "SITBasket");
            this.SITBasket.Visible = false;
            // 
            // firstTabPanel
            // 
            this.firstTabPanel.Controls.Add(this.contentPanel);
            resources.ApplyResources(this.firstTabPanel, "firstTabPanel");
            this.firstTabPanel.Name = "firstTabPanel";
            this.firstTabPanel.TabItem = this.tabItem;
            // 
            // contentPanel
            // 
            this.contentPanel.CanvasColor = System.Drawing.Color.Empty;
            this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.contentPanel, "contentPanel");
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contentPanel.Style.GradientAngle = 90;
            // 
            // tabItem
            // 
            this.tabItem.AttachedControl = this.firstTabPanel;
            this.tabItem.GlobalItem = false;
            this.tabItem.Name = "superTabItem2";
            this.tabItem.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.tabItem, "superTabItem2");
            // 
            // superTabControlPanel5
            // 
            this.superTabControlPanel5.Controls.Add(this.legendPanel);
            resources.ApplyResources(this.superTabControlPanel5, "superTabControlPanel5");
            this.superTabControlPanel5.Name = "superTabControlPanel5";
            this.superTabControlPanel5.TabItem = this.SITAppoggio;
            // 
            // legendPanel
            // 
            this.legendPanel.CanvasColor = System.Drawing.Color.Empty;
            this.legendPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.legendPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.legendPanel, "legendPanel");
            this.legendPanel.Name = "legendPanel";
            this.legendPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.legendPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.legendPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.legendPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.legendPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.legendPanel.Style.GradientAngle = 90;
            // 
            // SITAppoggio
            // 
            this.SITAppoggio.AttachedControl = this.superTabControlPanel5;
            this.SITAppoggio.GlobalItem = false;
            this.SITAppoggio.Name = "SITAppoggio";
            this.SITAppoggio.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)23;
            resources.ApplyResources(this.SITAppoggio, "SITAppoggio");
            // 
            // superTabControlPanel7
            // 
            this.superTabControlPanel7.Controls.Add(this.headerPanel2);
            resources.ApplyResources(this.superTabControlPanel7, "superTabControlPanel7");
            this.superTabControlPanel7.Name = "superTabControlPanel7";
            this.superTabControlPanel7.TabItem = this.evaluatorTab;
            // 
            // headerPanel2
            // 
            this.headerPanel2.CanvasColor = System.Drawing.Color.Empty;
            this.headerPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.headerPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.headerPanel2, "headerPanel2");
            this.headerPanel2.Name = "headerPanel2";
            this.headerPanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.headerPanel2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.headerPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.headerPanel2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.headerPanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.headerPanel2.Style.GradientAngle = 90;
            // 
            // evaluatorTab
            // 
            this.evaluatorTab.AttachedControl = this.superTabControlPanel7;
            this.evaluatorTab.GlobalItem = false;
            this.evaluatorTab.Name = "SITNotifications";
            this.evaluatorTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)22;
            resources.ApplyResources(this.evaluatorTab, "SITNotifications");
            // 
            // tabPanel
            // 
            this.tabPanel.Controls.Add(this.panelEx7);
            resources.ApplyResources(this.tabPanel, "superTabControlPanel6");
            this.tabPanel.Name = "superTabControlPanel6";
            this.tabPanel.TabItem = this.SITOrdersHistory;
            // 
            // panelEx7
            // 
            this.panelEx7.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx7.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx7, "panelEx7");
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx7.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx7.Style.GradientAngle = 90;
            // 
            // SITOrdersHistory
            // 
            this.SITOrdersHistory.AttachedControl = this.tabPanel;
            this.SITOrdersHistory.GlobalItem = false;
            this.SITOrdersHistory.Name = "SITOrdersHistory";
            this.SITOrdersHistory.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)21;
            resources.ApplyResources(this.SITOrdersHistory, "SITOrdersHistory");
            // 
            // gridTabPanel
            // 
            this.gridTabPanel.Controls.Add(this.panelEx3);
            resources.ApplyResources(this.gridTabPanel, "gridTabPanel");
            this.gridTabPanel.Name = "gridTabPanel";
            this.gridTabPanel.TabItem = this.superTabItem3;
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx3, "panelEx3");
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            // 
            // superTabItem3
            // 
            this.superTabItem3.AttachedControl = this.gridTabPanel;
            this.superTabItem3.GlobalItem = false;
            this.superTabItem3.Name = "superTabItem3";
            this.superTabItem3.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)20;
            resources.ApplyResources(this.superTabItem3, "superTabItem3");
            // 
            // analysisTabPanel
            // 
            this.analysisTabPanel.Controls.Add(this.panelEx5);
            resources.ApplyResources(this.analysisTabPanel, "SuperTabControlPanel1");
            this.analysisTabPanel.Name = "SuperTabControlPanel1";
            this.analysisTabPanel.TabItem = this.SITPendingOrders;
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx5.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx5, "panelEx5");
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            // 
            // SITPendingOrders
            // 
            this.SITPendingOrders.AttachedControl = this.analysisTabPanel;
            this.SITPendingOrders.GlobalItem = false;
            this.SITPendingOrders.Name = "SITPendingOrders";
            this.SITPendingOrders.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
            resources.ApplyResources(this.SITPendingOrders, "SITPendingOrders");
            // 
            // comparisonTabPanel
            // 
            this.comparisonTabPanel.Controls.Add(this.panelEx2);
            resources.ApplyResources(this.comparisonTabPanel, "superTabControlPanel1");
            this.comparisonTabPanel.Name = "superTabControlPanel1";
            this.comparisonTabPanel.TabItem = this.chainTab;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // chainTab
            // 
            this.chainTab.AttachedControl = this.comparisonTabPanel;
            this.chainTab.GlobalItem = false;
            this.chainTab.Name = "SITPortfolioGrid";
            this.chainTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.chainTab, "SITPortfolioGrid");
            // 
            // strategyTabPanel
            // 
            this.strategyTabPanel.Controls.Add(this.headerPanel);
            resources.ApplyResources(this.strategyTabPanel, "superTabControlPanel3");
            this.strategyTabPanel.Name = "superTabControlPanel3";
            this.strategyTabPanel.TabItem = this.SITTransactions;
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
            // SITTransactions
            // 
            this.SITTransactions.AttachedControl = this.strategyTabPanel;
            this.SITTransactions.GlobalItem = false;
            this.SITTransactions.Name = "SITTransactions";
            this.SITTransactions.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.SITTransactions, "SITTransactions");
            // 
            // analysisMenuItem
            // 
            this.analysisMenuItem.Name = "buttonItem1";
            resources.ApplyResources(this.analysisMenuItem, "buttonItem1");
            // 
            // ButtonItemSecurity
            // 
            this.ButtonItemSecurity.Name = "ButtonItemSecurity";
            resources.ApplyResources(this.ButtonItemSecurity, "ButtonItemSecurity");
            // 
            // menuButton
            // 
            this.menuButton.Name = "buttonItem5";
            resources.ApplyResources(this.menuButton, "buttonItem5");
            // 
            // extendedChainButton
            // 
            this.extendedChainButton.Name = "extendedChainButton";
            resources.ApplyResources(this.extendedChainButton, "extendedChainButton");
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.contentPanel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // contentPanel2
            // 
            this.contentPanel2.CanvasColor = System.Drawing.Color.Empty;
            this.contentPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contentPanel2.Controls.Add(this.superTabControl1);
            this.contentPanel2.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.contentPanel2, "panelMain");
            this.contentPanel2.Name = "panelMain";
            this.contentPanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.contentPanel2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contentPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contentPanel2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.contentPanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contentPanel2.Style.GradientAngle = 90;
            // 
            // uiTimer
            // 
            this.uiTimer.Enabled = true;
            this.uiTimer.Interval = 1000;
            this.uiTimer.Tick += new System.EventHandler(this.OnRecalcTimerTick);
            // 
            // ctlStrategy
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.Name = "ctlStrategy";
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.chainTabPanel.ResumeLayout(false);
            this.superTabControlPanel4.ResumeLayout(false);
            this.firstTabPanel.ResumeLayout(false);
            this.superTabControlPanel5.ResumeLayout(false);
            this.superTabControlPanel7.ResumeLayout(false);
            this.tabPanel.ResumeLayout(false);
            this.gridTabPanel.ResumeLayout(false);
            this.analysisTabPanel.ResumeLayout(false);
            this.comparisonTabPanel.ResumeLayout(false);
            this.strategyTabPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.contentPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
