namespace Charting
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using beeChart;
    using beeUI;
    using DataFeed;
    using DevComponents.DotNetBar;

    partial class ChartSettingsForm2
    {
        private Color themeAccentColor;
        private ctlChart2 chart;
        private IChartSourceAssetsSettingsControl assetsSettings;
        private IContainer components;
        internal ImageList Icons;
        private beeTableLayoutPanel layoutPanel;
        private SuperTabControl tabControl;
        private SuperTabControlPanel fontPanel;
        private ColorSchemePanel colorScheme;
        private PanelEx mainPanel;
        private ButtonX okButton;
        private ButtonX cancelButton;
        private SignalColorEditor signalEditor;
        private PanelEx sourceSettingsPanel;
        private Color themeBackColor;
        private Color themeForeColor;
        private List<double> priceStyleParameters;
        private SuperTabControlPanel sourcePanel;
        private SuperTabItem sourceTab;
        private SuperTabControlPanel chartPanel;
        private ChartSettingsControl chartSettings;
        private SuperTabItem chartTab;
        private SuperTabControlPanel signalsPanel;
        private SuperTabItem signalsTab;
        private ctlFontSelection fontSelection;
        private SuperTabItem fontTab;
        private SuperTabControlPanel colorsPanel;
        private SuperTabItem colorsTab;
        private ButtonX resetButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartSettingsForm2));
            this.Icons = new System.Windows.Forms.ImageList(this.components);
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.sourcePanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.sourceTab = new DevComponents.DotNetBar.SuperTabItem();
            this.chartPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.chartSettings = new Charting.ChartSettingsControl();
            this.chartTab = new DevComponents.DotNetBar.SuperTabItem();
            this.signalsPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.signalEditor = new Charting.SignalColorEditor();
            this.signalsTab = new DevComponents.DotNetBar.SuperTabItem();
            this.fontPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.fontSelection = new beeUI.ctlFontSelection();
            this.fontTab = new DevComponents.DotNetBar.SuperTabItem();
            this.colorsPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.colorScheme = new Charting.ColorSchemePanel();
            this.colorsTab = new DevComponents.DotNetBar.SuperTabItem();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.resetButton = new DevComponents.DotNetBar.ButtonX();
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.sourceSettingsPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.sourcePanel.SuspendLayout();
            this.chartPanel.SuspendLayout();
            this.signalsPanel.SuspendLayout();
            this.fontPanel.SuspendLayout();
            this.colorsPanel.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Icons
            // 
            this.Icons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Icons.ImageStream")));
            this.Icons.TransparentColor = System.Drawing.Color.Transparent;
            this.Icons.Images.SetKeyName(0, "Background.bmp");
            this.Icons.Images.SetKeyName(1, "Chart.bmp");
            this.Icons.Images.SetKeyName(2, "Style.bmp");
            this.Icons.Images.SetKeyName(3, "Toolbar.png");
            this.Icons.Images.SetKeyName(4, "Command.bmp");
            this.Icons.Images.SetKeyName(5, "Bar.bmp");
            this.Icons.Images.SetKeyName(6, "Alert.bmp");
            this.Icons.Images.SetKeyName(7, "Page.bmp");
            this.Icons.Images.SetKeyName(8, "Chart.bmp");
            this.Icons.Images.SetKeyName(9, "Pencil.bmp");
            this.Icons.Images.SetKeyName(10, "History.bmp");
            // 
            // layoutPanel
            // 
            this.layoutPanel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.layoutPanel, "layoutPanel");
            this.layoutPanel.Controls.Add(this.tabControl, 1, 1);
            this.layoutPanel.Controls.Add(this.okButton, 3, 3);
            this.layoutPanel.Controls.Add(this.cancelButton, 5, 3);
            this.layoutPanel.Controls.Add(this.resetButton, 1, 3);
            this.layoutPanel.Name = "layoutPanel";
            // 
            // tabControl
            // 
            this.tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            this.layoutPanel.SetColumnSpan(this.tabControl, 5);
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
            this.tabControl.Controls.Add(this.sourcePanel);
            this.tabControl.Controls.Add(this.chartPanel);
            this.tabControl.Controls.Add(this.signalsPanel);
            this.tabControl.Controls.Add(this.fontPanel);
            this.tabControl.Controls.Add(this.colorsPanel);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.sourceTab,
            this.chartTab,
            this.colorsTab,
            this.fontTab,
            this.signalsTab});
            this.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.tabControl.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.OnTabChanged);
            // 
            // sourcePanel
            // 
            this.sourcePanel.Controls.Add(this.sourceSettingsPanel);
            resources.ApplyResources(this.sourcePanel, "sourcePanel");
            this.sourcePanel.Name = "sourcePanel";
            this.sourcePanel.TabItem = this.sourceTab;
            // 
            // sourceTab
            // 
            this.sourceTab.AttachedControl = this.sourcePanel;
            this.sourceTab.GlobalItem = false;
            this.sourceTab.Name = "sourceTab";
            this.sourceTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Teal;
            resources.ApplyResources(this.sourceTab, "sourceTab");
            // 
            // chartPanel
            // 
            this.chartPanel.Controls.Add(this.chartSettings);
            resources.ApplyResources(this.chartPanel, "chartPanel");
            this.chartPanel.Name = "chartPanel";
            this.chartPanel.TabItem = this.chartTab;
            // 
            // chartSettings
            // 
            resources.ApplyResources(this.chartSettings, "chartSettings");
            this.chartSettings.Name = "chartSettings";
            // 
            // chartTab
            // 
            this.chartTab.AttachedControl = this.chartPanel;
            this.chartTab.GlobalItem = false;
            this.chartTab.Name = "chartTab";
            this.chartTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Silver;
            resources.ApplyResources(this.chartTab, "chartTab");
            // 
            // signalsPanel
            // 
            this.signalsPanel.Controls.Add(this.signalEditor);
            resources.ApplyResources(this.signalsPanel, "signalsPanel");
            this.signalsPanel.Name = "signalsPanel";
            this.signalsPanel.TabItem = this.signalsTab;
            // 
            // signalEditor
            // 
            resources.ApplyResources(this.signalEditor, "signalEditor");
            this.signalEditor.Name = "signalEditor";
            // 
            // signalsTab
            // 
            this.signalsTab.AttachedControl = this.signalsPanel;
            this.signalsTab.GlobalItem = false;
            this.signalsTab.Name = "signalsTab";
            this.signalsTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Tan;
            resources.ApplyResources(this.signalsTab, "signalsTab");
            // 
            // fontPanel
            // 
            this.fontPanel.Controls.Add(this.fontSelection);
            resources.ApplyResources(this.fontPanel, "fontPanel");
            this.fontPanel.Name = "fontPanel";
            this.fontPanel.TabItem = this.fontTab;
            // 
            // fontSelection
            // 
            resources.ApplyResources(this.fontSelection, "fontSelection");
            this.fontSelection.Name = "fontSelection";
            // 
            // fontTab
            // 
            this.fontTab.AttachedControl = this.fontPanel;
            this.fontTab.GlobalItem = false;
            this.fontTab.Name = "fontTab";
            this.fontTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.PurpleMist;
            resources.ApplyResources(this.fontTab, "fontTab");
            // 
            // colorsPanel
            // 
            this.colorsPanel.Controls.Add(this.colorScheme);
            resources.ApplyResources(this.colorsPanel, "colorsPanel");
            this.colorsPanel.Name = "colorsPanel";
            this.colorsPanel.TabItem = this.colorsTab;
            // 
            // colorScheme
            // 
            resources.ApplyResources(this.colorScheme, "colorScheme");
            this.colorScheme.Name = "colorScheme";
            // 
            // colorsTab
            // 
            this.colorsTab.AttachedControl = this.colorsPanel;
            this.colorsTab.GlobalItem = false;
            this.colorsTab.Name = "colorsTab";
            this.colorsTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.BlueMist;
            resources.ApplyResources(this.colorsTab, "colorsTab");
            // 
            // okButton
            // 
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.okButton.Click += new System.EventHandler(this.OnOkClicked);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // resetButton
            // 
            this.resetButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.resetButton, "resetButton");
            this.resetButton.Name = "resetButton";
            this.resetButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.resetButton.Click += new System.EventHandler(this.OnResetClicked);
            // 
            // mainPanel
            // 
            this.mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.layoutPanel);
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
            // sourceSettingsPanel
            // 
            this.sourceSettingsPanel.CanvasColor = System.Drawing.Color.Empty;
            this.sourceSettingsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sourceSettingsPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.sourceSettingsPanel, "sourceSettingsPanel");
            this.sourceSettingsPanel.Name = "sourceSettingsPanel";
            this.sourceSettingsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.sourceSettingsPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.sourceSettingsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.sourceSettingsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.sourceSettingsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.sourceSettingsPanel.Style.GradientAngle = 90;
            // 
            // ChartSettingsForm2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChartSettingsForm2";
            this.layoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.sourcePanel.ResumeLayout(false);
            this.chartPanel.ResumeLayout(false);
            this.signalsPanel.ResumeLayout(false);
            this.fontPanel.ResumeLayout(false);
            this.colorsPanel.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        internal static bool IsStringEmpty<T0>(T0 text, char key1, int key2) where T0 : class
        {
            return string.IsNullOrEmpty(text as string);
        }
    }
}
