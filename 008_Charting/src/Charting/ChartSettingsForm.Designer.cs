using System;

namespace Charting
{
    partial class ChartSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ButtonX btnIt;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private beeUI.beeTableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.SuperTabControl tabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem stColor;
        private DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem stNewsFilter;
        private DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel3;
        private DevComponents.DotNetBar.SuperTabItem stLine;
        private DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel4;
        private DevComponents.DotNetBar.SuperTabItem stCharacters;
        private DevComponents.DotNetBar.PanelEx panelEx1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartSettingsForm));
            this.btnIt = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.tabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.SuperTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.stColor = new DevComponents.DotNetBar.SuperTabItem();
            this.SuperTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.stNewsFilter = new DevComponents.DotNetBar.SuperTabItem();
            this.SuperTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.stLine = new DevComponents.DotNetBar.SuperTabItem();
            this.SuperTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.stCharacters = new DevComponents.DotNetBar.SuperTabItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnIt
            // 
            this.btnIt.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnIt, "btnIt");
            this.btnIt.Name = "btnIt";
            this.btnIt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnIt.Click += new System.EventHandler(this.btnIt_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnIt, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tabControl1
            // 
            this.tabControl1.CloseButtonOnTabsAlwaysDisplayed = false;
            this.tableLayoutPanel1.SetColumnSpan(this.tabControl1, 5);
            this.tabControl1.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.tabControl1.ControlBox.MenuBox.Name = "";
            this.tabControl1.ControlBox.Name = "";
            this.tabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabControl1.ControlBox.MenuBox,
            this.tabControl1.ControlBox.CloseBox});
            this.tabControl1.Controls.Add(this.SuperTabControlPanel1);
            this.tabControl1.Controls.Add(this.SuperTabControlPanel2);
            this.tabControl1.Controls.Add(this.SuperTabControlPanel3);
            this.tabControl1.Controls.Add(this.SuperTabControlPanel4);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.ReorderTabsEnabled = true;
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eSuperTabLayoutType.MultiLine;
            this.tabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stColor,
            this.stCharacters,
            this.stLine,
            this.stNewsFilter});
            this.tabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // SuperTabControlPanel1
            // 
            resources.ApplyResources(this.SuperTabControlPanel1, "SuperTabControlPanel1");
            this.SuperTabControlPanel1.Name = "SuperTabControlPanel1";
            this.SuperTabControlPanel1.TabItem = this.stColor;
            // 
            // stColor
            // 
            this.stColor.AttachedControl = this.SuperTabControlPanel1;
            this.stColor.GlobalItem = false;
            this.stColor.Name = "stColor";
            this.stColor.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            resources.ApplyResources(this.stColor, "stColor");
            // 
            // SuperTabControlPanel2
            // 
            resources.ApplyResources(this.SuperTabControlPanel2, "SuperTabControlPanel2");
            this.SuperTabControlPanel2.Name = "SuperTabControlPanel2";
            this.SuperTabControlPanel2.TabItem = this.stNewsFilter;
            // 
            // stNewsFilter
            // 
            this.stNewsFilter.AttachedControl = this.SuperTabControlPanel2;
            this.stNewsFilter.GlobalItem = false;
            this.stNewsFilter.Name = "stNewsFilter";
            this.stNewsFilter.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)19;
            resources.ApplyResources(this.stNewsFilter, "stNewsFilter");
            // 
            // SuperTabControlPanel3
            // 
            resources.ApplyResources(this.SuperTabControlPanel3, "SuperTabControlPanel3");
            this.SuperTabControlPanel3.Name = "SuperTabControlPanel3";
            this.SuperTabControlPanel3.TabItem = this.stLine;
            // 
            // stLine
            // 
            this.stLine.AttachedControl = this.SuperTabControlPanel3;
            this.stLine.GlobalItem = false;
            this.stLine.Name = "stLine";
            this.stLine.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)18;
            resources.ApplyResources(this.stLine, "stLine");
            // 
            // SuperTabControlPanel4
            // 
            resources.ApplyResources(this.SuperTabControlPanel4, "SuperTabControlPanel4");
            this.SuperTabControlPanel4.Name = "SuperTabControlPanel4";
            this.SuperTabControlPanel4.TabItem = this.stCharacters;
            // 
            // stCharacters
            // 
            this.stCharacters.AttachedControl = this.SuperTabControlPanel4;
            this.stCharacters.GlobalItem = false;
            this.stCharacters.Name = "stCharacters";
            this.stCharacters.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            resources.ApplyResources(this.stCharacters, "stCharacters");
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // ChartSettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectChart";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
