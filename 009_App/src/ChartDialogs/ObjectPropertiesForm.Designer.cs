namespace ChartDialogs
{
    sealed partial class ObjectPropertiesForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectPropertiesForm));
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.notesTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.notesTab = new DevComponents.DotNetBar.SuperTabItem();
            this.alertTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.alertTab = new DevComponents.DotNetBar.SuperTabItem();
            this.parametersTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.parametersTab = new DevComponents.DotNetBar.SuperTabItem();
            this.priceLevelTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.priceLevelTab = new DevComponents.DotNetBar.SuperTabItem();
            this.fontTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.fontTab = new DevComponents.DotNetBar.SuperTabItem();
            this.styleTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.styleTab = new DevComponents.DotNetBar.SuperTabItem();
            this.saveDefaultButton = new DevComponents.DotNetBar.ButtonX();
            this.resetDefaultItem = new DevComponents.DotNetBar.ButtonItem();
            this.mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // okButton
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.okButton, "ႨႳ");
            this.okButton.Name = "ႨႳ";
            this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // cancelButton
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "ႤႣ.Ⴓ");
            this.cancelButton.Name = "ႤႣ.Ⴓ";
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // layoutPanel
            this.layoutPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.layoutPanel, "ႤႣ.Ⴀ");
            this.layoutPanel.Controls.Add(this.tabControl, 0, 0);
            this.layoutPanel.Controls.Add(this.cancelButton, 3, 2);
            this.layoutPanel.Controls.Add(this.okButton, 2, 2);
            this.layoutPanel.Controls.Add(this.saveDefaultButton, 0, 2);
            this.layoutPanel.Name = "ႤႣ.Ⴀ";
            // tabControl
            this.tabControl.BackColor = System.Drawing.Color.White;
            this.tabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            this.layoutPanel.SetColumnSpan(this.tabControl, 4);
            this.tabControl.ControlBox.CloseBox.Name = "";
            this.tabControl.ControlBox.MenuBox.Name = "";
            this.tabControl.ControlBox.Name = "";
            this.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl.ControlBox.MenuBox,
            this.tabControl.ControlBox.CloseBox});
            this.tabControl.Controls.Add(this.alertTabPanel);
            this.tabControl.Controls.Add(this.notesTabPanel);
            this.tabControl.Controls.Add(this.parametersTabPanel);
            this.tabControl.Controls.Add(this.priceLevelTabPanel);
            this.tabControl.Controls.Add(this.fontTabPanel);
            this.tabControl.Controls.Add(this.styleTabPanel);
            resources.ApplyResources(this.tabControl, "ႨႣ");
            this.tabControl.ForeColor = System.Drawing.Color.Black;
            this.tabControl.Name = "ႨႣ";
            this.tabControl.ReorderTabsEnabled = true;
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.tabControl.Tabs.Add(this.notesTab);
            this.tabControl.Tabs.Add(this.alertTab);
            this.tabControl.Tabs.Add(this.styleTab);
            this.tabControl.Tabs.Add(this.fontTab);
            this.tabControl.Tabs.Add(this.priceLevelTab);
            this.tabControl.Tabs.Add(this.parametersTab);
            this.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // notesTabPanel
            this.notesTabPanel.Name = "ႰႠ";
            resources.ApplyResources(this.notesTabPanel, "ႰႠ");
            this.notesTabPanel.TabItem = this.notesTab;
            // notesTab
            this.notesTab.AttachedControl = this.notesTabPanel;
            this.notesTab.GlobalItem = false;
            this.notesTab.Name = "ႰႭ";
            this.notesTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.PurpleWithBackground;
            resources.ApplyResources(this.notesTab, "ႰႭ");
            // alertTabPanel
            this.alertTabPanel.Name = "ႰႥ";
            resources.ApplyResources(this.alertTabPanel, "ႰႥ");
            this.alertTabPanel.TabItem = this.alertTab;
            // alertTab
            this.alertTab.AttachedControl = this.alertTabPanel;
            this.alertTab.GlobalItem = false;
            this.alertTab.Name = "ႰႤ";
            this.alertTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.CyanWithBackground;
            resources.ApplyResources(this.alertTab, "ႰႤ");
            // parametersTabPanel
            this.parametersTabPanel.Name = "ႨႭ";
            resources.ApplyResources(this.parametersTabPanel, "ႨႭ");
            this.parametersTabPanel.TabItem = this.parametersTab;
            // parametersTab
            this.parametersTab.AttachedControl = this.parametersTabPanel;
            this.parametersTab.GlobalItem = false;
            this.parametersTab.Name = "ႤႣ.Ⴜ";
            this.parametersTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.PurpleWithBackground;
            resources.ApplyResources(this.parametersTab, "ႤႣ.Ⴜ");
            // priceLevelTabPanel
            this.priceLevelTabPanel.Name = "ႤႣ.ႥႭ";
            resources.ApplyResources(this.priceLevelTabPanel, "ႤႣ.ႥႭ");
            this.priceLevelTabPanel.TabItem = this.priceLevelTab;
            // priceLevelTab
            this.priceLevelTab.AttachedControl = this.priceLevelTabPanel;
            this.priceLevelTab.GlobalItem = false;
            this.priceLevelTab.Name = "ႨႼ";
            this.priceLevelTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.GreenWithBackground;
            resources.ApplyResources(this.priceLevelTab, "ႨႼ");
            // fontTabPanel
            this.fontTabPanel.Name = "ႤႣ.ႥႥ";
            resources.ApplyResources(this.fontTabPanel, "ႤႣ.ႥႥ");
            this.fontTabPanel.TabItem = this.fontTab;
            // fontTab
            this.fontTab.AttachedControl = this.fontTabPanel;
            this.fontTab.GlobalItem = false;
            this.fontTab.Name = "ႰႨ";
            this.fontTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.YellowWithBackground;
            resources.ApplyResources(this.fontTab, "ႰႨ");
            // styleTabPanel
            this.styleTabPanel.Name = "ႤႣ.Ⴈ";
            resources.ApplyResources(this.styleTabPanel, "ႤႣ.Ⴈ");
            this.styleTabPanel.TabItem = this.styleTab;
            // styleTab
            this.styleTab.AttachedControl = this.styleTabPanel;
            this.styleTab.GlobalItem = false;
            this.styleTab.Name = "ႤႣ.Ⴗ";
            this.styleTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.BlueWithBackground;
            resources.ApplyResources(this.styleTab, "ႤႣ.Ⴗ");
            // saveDefaultButton
            this.saveDefaultButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.saveDefaultButton, "ႰႣ");
            this.saveDefaultButton.Name = "ႰႣ";
            this.saveDefaultButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.saveDefaultButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.resetDefaultItem});
            this.saveDefaultButton.Click += new System.EventHandler(this.saveDefaultButton_Click);
            // resetDefaultItem
            this.resetDefaultItem.GlobalItem = false;
            this.resetDefaultItem.Name = "ႤႣ.ႥႣ";
            resources.ApplyResources(this.resetDefaultItem, "ႤႣ.ႥႣ");
            this.resetDefaultItem.Click += new System.EventHandler(this.resetDefaultItem_Click);
            // mainPanel
            this.mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mainPanel.Controls.Add(this.layoutPanel);
            this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mainPanel, "ႰႰ");
            this.mainPanel.Name = "ႰႰ";
            this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mainPanel.Style.GradientAngle = 90;
            // ObjectPropertiesForm
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mainPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOpenPositionSettings";
            this.layoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.SuperTabControl tabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel parametersTabPanel;
        private DevComponents.DotNetBar.SuperTabItem parametersTab;
        private DevComponents.DotNetBar.SuperTabControlPanel priceLevelTabPanel;
        private DevComponents.DotNetBar.SuperTabItem priceLevelTab;
        private DevComponents.DotNetBar.SuperTabControlPanel fontTabPanel;
        private DevComponents.DotNetBar.SuperTabItem fontTab;
        private DevComponents.DotNetBar.SuperTabControlPanel styleTabPanel;
        private DevComponents.DotNetBar.SuperTabItem styleTab;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private DevComponents.DotNetBar.ButtonX saveDefaultButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.SuperTabControlPanel notesTabPanel;
        private DevComponents.DotNetBar.SuperTabItem notesTab;
        private DevComponents.DotNetBar.SuperTabControlPanel alertTabPanel;
        private DevComponents.DotNetBar.SuperTabItem alertTab;
        private DevComponents.DotNetBar.ButtonItem resetDefaultItem;
        private beeUI.beeTableLayoutPanel layoutPanel;
    }
}
