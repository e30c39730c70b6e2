using StrategyPanels;

namespace IxroLio.Strategy.Forms.Settings
{
    partial class frmStrategySettings
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStrategySettings));
            this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.generalTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.generalSettings = new StrategySettingsPanel2();
            this.generalTab = new DevComponents.DotNetBar.SuperTabItem();
            this.filtersTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.priceFilters = new ctlStrategySettingsPriceFilters();
            this.filtersTab = new DevComponents.DotNetBar.SuperTabItem();
            this.exposureTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.exposureSettings = new ExposureGridControl();
            this.exposureTab = new DevComponents.DotNetBar.SuperTabItem();
            this.summaryTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.summarySettings = new StrategySummaryControl();
            this.summaryTab = new DevComponents.DotNetBar.SuperTabItem();
            this.displayTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.displaySettings = new StrategySettingsPanel();
            this.displayTab = new DevComponents.DotNetBar.SuperTabItem();
            this.advancedTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.advancedSettings = new StrategySettingsPanel3();
            this.advancedTab = new DevComponents.DotNetBar.SuperTabItem();
            this.optionsTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.optionsTab = new DevComponents.DotNetBar.SuperTabItem();
            this.basketTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.basketSettings = new BasketStrategyControl();
            this.basketTab = new DevComponents.DotNetBar.SuperTabItem();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.canvasPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.generalTabPanel.SuspendLayout();
            this.filtersTabPanel.SuspendLayout();
            this.exposureTabPanel.SuspendLayout();
            this.summaryTabPanel.SuspendLayout();
            this.displayTabPanel.SuspendLayout();
            this.advancedTabPanel.SuspendLayout();
            this.basketTabPanel.SuspendLayout();
            this.canvasPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.tabControl, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.okButton, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.cancelButton, 2, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.Color.White;
            this.tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tableLayoutPanel.SetColumnSpan(this.tabControl, 4);
            this.tabControl.ControlBox.CloseBox.Name = "";
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.generalTabPanel);
            this.tabControl.Controls.Add(this.filtersTabPanel);
            this.tabControl.Controls.Add(this.exposureTabPanel);
            this.tabControl.Controls.Add(this.summaryTabPanel);
            this.tabControl.Controls.Add(this.displayTabPanel);
            this.tabControl.Controls.Add(this.advancedTabPanel);
            this.tabControl.Controls.Add(this.optionsTabPanel);
            this.tabControl.Controls.Add(this.basketTabPanel);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.ForeColor = System.Drawing.Color.Black;
            this.tabControl.HorizontalText = false;
            this.tabControl.Name = "tabControl";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.generalTab,
            this.basketTab,
            this.optionsTab,
            this.advancedTab,
            this.displayTab,
            this.summaryTab,
            this.exposureTab,
            this.filtersTab});
            this.tabControl.TabStyle = (DevComponents.DotNetBar.eSuperTabStyle)3;
            // 
            // generalTabPanel
            // 
            this.generalTabPanel.Controls.Add(this.generalSettings);
            resources.ApplyResources(this.generalTabPanel, "generalTabPanel");
            this.generalTabPanel.Name = "generalTabPanel";
            this.generalTabPanel.TabItem = this.generalTab;
            // 
            // generalSettings
            // 
            resources.ApplyResources(this.generalSettings, "generalSettings");
            this.generalSettings.Name = "generalSettings";
            // 
            // generalTab
            // 
            this.generalTab.AttachedControl = this.generalTabPanel;
            this.generalTab.GlobalItem = false;
            this.generalTab.Name = "generalTab";
            this.generalTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.generalTab, "generalTab");
            // 
            // filtersTabPanel
            // 
            this.filtersTabPanel.Controls.Add(this.priceFilters);
            resources.ApplyResources(this.filtersTabPanel, "filtersTabPanel");
            this.filtersTabPanel.Name = "filtersTabPanel";
            this.filtersTabPanel.TabItem = this.filtersTab;
            // 
            // priceFilters
            // 
            resources.ApplyResources(this.priceFilters, "priceFilters");
            this.priceFilters.Name = "priceFilters";
            // 
            // filtersTab
            // 
            this.filtersTab.AttachedControl = this.filtersTabPanel;
            this.filtersTab.GlobalItem = false;
            this.filtersTab.Name = "filtersTab";
            this.filtersTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)23;
            resources.ApplyResources(this.filtersTab, "filtersTab");
            // 
            // exposureTabPanel
            // 
            this.exposureTabPanel.Controls.Add(this.exposureSettings);
            resources.ApplyResources(this.exposureTabPanel, "exposureTabPanel");
            this.exposureTabPanel.Name = "exposureTabPanel";
            this.exposureTabPanel.TabItem = this.exposureTab;
            // 
            // exposureSettings
            // 
            resources.ApplyResources(this.exposureSettings, "exposureSettings");
            this.exposureSettings.Name = "exposureSettings";
            // 
            // exposureTab
            // 
            this.exposureTab.AttachedControl = this.exposureTabPanel;
            this.exposureTab.GlobalItem = false;
            this.exposureTab.Name = "exposureTab";
            this.exposureTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)22;
            resources.ApplyResources(this.exposureTab, "exposureTab");
            // 
            // summaryTabPanel
            // 
            this.summaryTabPanel.Controls.Add(this.summarySettings);
            resources.ApplyResources(this.summaryTabPanel, "summaryTabPanel");
            this.summaryTabPanel.Name = "summaryTabPanel";
            this.summaryTabPanel.TabItem = this.summaryTab;
            // 
            // summarySettings
            // 
            resources.ApplyResources(this.summarySettings, "summarySettings");
            this.summarySettings.Name = "summarySettings";
            // 
            // summaryTab
            // 
            this.summaryTab.AttachedControl = this.summaryTabPanel;
            this.summaryTab.GlobalItem = false;
            this.summaryTab.Name = "summaryTab";
            this.summaryTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)21;
            resources.ApplyResources(this.summaryTab, "summaryTab");
            // 
            // displayTabPanel
            // 
            this.displayTabPanel.Controls.Add(this.displaySettings);
            resources.ApplyResources(this.displayTabPanel, "displayTabPanel");
            this.displayTabPanel.Name = "displayTabPanel";
            this.displayTabPanel.TabItem = this.displayTab;
            // 
            // displaySettings
            // 
            resources.ApplyResources(this.displaySettings, "displaySettings");
            this.displaySettings.Name = "displaySettings";
            // 
            // displayTab
            // 
            this.displayTab.AttachedControl = this.displayTabPanel;
            this.displayTab.GlobalItem = false;
            this.displayTab.Name = "displayTab";
            this.displayTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)20;
            resources.ApplyResources(this.displayTab, "displayTab");
            // 
            // advancedTabPanel
            // 
            this.advancedTabPanel.Controls.Add(this.advancedSettings);
            resources.ApplyResources(this.advancedTabPanel, "advancedTabPanel");
            this.advancedTabPanel.Name = "advancedTabPanel";
            this.advancedTabPanel.TabItem = this.advancedTab;
            // 
            // advancedSettings
            // 
            resources.ApplyResources(this.advancedSettings, "advancedSettings");
            this.advancedSettings.Name = "advancedSettings";
            // 
            // advancedTab
            // 
            this.advancedTab.AttachedControl = this.advancedTabPanel;
            this.advancedTab.GlobalItem = false;
            this.advancedTab.Name = "advancedTab";
            this.advancedTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
            resources.ApplyResources(this.advancedTab, "advancedTab");
            // 
            // optionsTabPanel
            // 
            resources.ApplyResources(this.optionsTabPanel, "optionsTabPanel");
            this.optionsTabPanel.Name = "optionsTabPanel";
            this.optionsTabPanel.TabItem = this.optionsTab;
            // 
            // optionsTab
            // 
            this.optionsTab.AttachedControl = this.optionsTabPanel;
            this.optionsTab.GlobalItem = false;
            this.optionsTab.Name = "optionsTab";
            this.optionsTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.optionsTab, "optionsTab");
            // 
            // basketTabPanel
            // 
            this.basketTabPanel.Controls.Add(this.basketSettings);
            resources.ApplyResources(this.basketTabPanel, "basketTabPanel");
            this.basketTabPanel.Name = "basketTabPanel";
            this.basketTabPanel.TabItem = this.basketTab;
            // 
            // basketSettings
            // 
            resources.ApplyResources(this.basketSettings, "basketSettings");
            this.basketSettings.Name = "basketSettings";
            // 
            // basketTab
            // 
            this.basketTab.AttachedControl = this.basketTabPanel;
            this.basketTab.GlobalItem = false;
            this.basketTab.Name = "basketTab";
            this.basketTab.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.basketTab, "basketTab");
            // 
            // okButton
            // 
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // canvasPanel
            // 
            this.canvasPanel.CanvasColor = System.Drawing.Color.Empty;
            this.canvasPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.canvasPanel.Controls.Add(this.tableLayoutPanel);
            this.canvasPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.canvasPanel, "canvasPanel");
            this.canvasPanel.Name = "canvasPanel";
            this.canvasPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.canvasPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.canvasPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.canvasPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.canvasPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.canvasPanel.Style.GradientAngle = 90;
            // 
            // frmStrategySettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.canvasPanel);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "frmStrategySettings";
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.generalTabPanel.ResumeLayout(false);
            this.filtersTabPanel.ResumeLayout(false);
            this.exposureTabPanel.ResumeLayout(false);
            this.summaryTabPanel.ResumeLayout(false);
            this.displayTabPanel.ResumeLayout(false);
            this.advancedTabPanel.ResumeLayout(false);
            this.basketTabPanel.ResumeLayout(false);
            this.canvasPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private DevComponents.DotNetBar.SuperTabControl tabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel generalTabPanel;
        private StrategySettingsPanel2 generalSettings;
        private DevComponents.DotNetBar.SuperTabItem generalTab;
        private DevComponents.DotNetBar.SuperTabControlPanel filtersTabPanel;
        private ctlStrategySettingsPriceFilters priceFilters;
        private DevComponents.DotNetBar.SuperTabItem filtersTab;
        private DevComponents.DotNetBar.SuperTabControlPanel exposureTabPanel;
        private ExposureGridControl exposureSettings;
        private DevComponents.DotNetBar.SuperTabItem exposureTab;
        private DevComponents.DotNetBar.SuperTabControlPanel summaryTabPanel;
        private StrategySummaryControl summarySettings;
        private DevComponents.DotNetBar.SuperTabItem summaryTab;
        private DevComponents.DotNetBar.SuperTabControlPanel displayTabPanel;
        private StrategySettingsPanel displaySettings;
        private DevComponents.DotNetBar.SuperTabItem displayTab;
        private DevComponents.DotNetBar.SuperTabControlPanel advancedTabPanel;
        private StrategySettingsPanel3 advancedSettings;
        private DevComponents.DotNetBar.SuperTabItem advancedTab;
        private DevComponents.DotNetBar.SuperTabControlPanel optionsTabPanel;
        private DevComponents.DotNetBar.SuperTabItem optionsTab;
        private StrategySettingsControl optionsSettings;
        private DevComponents.DotNetBar.SuperTabControlPanel basketTabPanel;
        private BasketStrategyControl basketSettings;
        private DevComponents.DotNetBar.SuperTabItem basketTab;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private System.Windows.Forms.Timer refreshTimer;
        private DevComponents.DotNetBar.PanelEx canvasPanel;
    }
}
