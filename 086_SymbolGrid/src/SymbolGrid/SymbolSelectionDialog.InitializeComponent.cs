/*
 * Builds the dialog's nested panels, three combo boxes, labels and two-tab control from resources.
 */
using System.Collections.Generic;
namespace SymbolGrid
{
    internal sealed partial class SymbolSelectionDialog : DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Layout stays suspended until every control is nested and configured.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolSelectionDialog));
            this.presenter.panel = new DevComponents.DotNetBar.PanelEx();
            this.presenter.mainLayout = new beeUI.beeTableLayoutPanel();
            this.presenter.groupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.presenter.innerLayout = new beeUI.beeTableLayoutPanel();
            this.marketComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.presenter.label = new System.Windows.Forms.Label();
            this.sectionLabel = new System.Windows.Forms.Label();
            this.symbolComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.accountCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.depositLabel = new System.Windows.Forms.Label();
            this.presenter.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.presenter.firstTab = new DevComponents.DotNetBar.SuperTabItem();
            this.firstTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.presenter.secondTab = new DevComponents.DotNetBar.SuperTabItem();
            this.secondTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.presenter.panel.SuspendLayout();
            this.presenter.mainLayout.SuspendLayout();
            this.presenter.groupPanel.SuspendLayout();
            this.presenter.innerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presenter.tabControl)).BeginInit();
            this.presenter.tabControl.SuspendLayout();
            this.firstTabPanel.SuspendLayout();
            this.secondTabPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources( this.presenter.panel,  "panelEx1");
            this.presenter.panel.CanvasColor = System.Drawing.Color.Empty;
            this.presenter.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.presenter.panel.Controls.Add(this.presenter.mainLayout);
            this.presenter.panel.DisabledBackColor = System.Drawing.Color.Empty;
            this.presenter.panel.Name =  "panelEx1";
            this.presenter.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.presenter.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.presenter.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.presenter.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.presenter.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.presenter.panel.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources( this.presenter.mainLayout,  "tableLayoutPanel1");
            this.presenter.mainLayout.Controls.Add(this.presenter.groupPanel, 0, 0);
            this.presenter.mainLayout.Controls.Add(this.presenter.tabControl, 0, 1);
            this.presenter.mainLayout.Name =  "tableLayoutPanel1";
            // 
            // groupPanel1
            // 
            this.presenter.groupPanel.CanvasColor = System.Drawing.Color.Empty;
            this.presenter.groupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.presenter.groupPanel.Controls.Add(this.presenter.innerLayout);
            resources.ApplyResources( this.presenter.groupPanel,  "groupPanel1");
            this.presenter.groupPanel.Name =  "groupPanel1";
            this.presenter.groupPanel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.presenter.groupPanel.Style.BackColorGradientAngle = 90;
            this.presenter.groupPanel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.presenter.groupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.presenter.groupPanel.Style.BorderBottomWidth = 1;
            this.presenter.groupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.presenter.groupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.presenter.groupPanel.Style.BorderLeftWidth = 1;
            this.presenter.groupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.presenter.groupPanel.Style.BorderRightWidth = 1;
            this.presenter.groupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.presenter.groupPanel.Style.BorderTopWidth = 1;
            this.presenter.groupPanel.Style.CornerDiameter = 4;
            this.presenter.groupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.presenter.groupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.presenter.groupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.presenter.groupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.presenter.groupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.presenter.groupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tableLayoutPanel2
            // 
            this.presenter.innerLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources( this.presenter.innerLayout,  "tableLayoutPanel2");
            this.presenter.innerLayout.Controls.Add(this.marketComboBox, 5, 1);
            this.presenter.innerLayout.Controls.Add(this.presenter.label, 2, 1);
            this.presenter.innerLayout.Controls.Add(this.sectionLabel, 0, 1);
            this.presenter.innerLayout.Controls.Add(this.symbolComboBox, 1, 1);
            this.presenter.innerLayout.Controls.Add(this.accountCombo, 3, 1);
            this.presenter.innerLayout.Controls.Add(this.depositLabel, 4, 1);
            this.presenter.innerLayout.Name =  "tableLayoutPanel2";
            // 
            // cbWeb
            // 
            resources.ApplyResources( this.marketComboBox,  "cbWeb");
            this.marketComboBox.DisplayMember = "Text";
            this.marketComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.marketComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.marketComboBox.FormattingEnabled = true;
            this.marketComboBox.Name =  "cbWeb";
            this.marketComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblAdv
            // 
            resources.ApplyResources( this.presenter.label,  "lblAdv");
            this.presenter.label.Name =  "lblAdv";
            // 
            // lblWebStrike
            // 
            resources.ApplyResources( this.sectionLabel,  "lblWebStrike");
            this.sectionLabel.Name =  "lblWebStrike";
            // 
            // cbWetAdv
            // 
            resources.ApplyResources( this.symbolComboBox,  "cbWetAdv");
            this.symbolComboBox.DisplayMember = "Text";
            this.symbolComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.symbolComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.symbolComboBox.FormattingEnabled = true;
            this.symbolComboBox.Name =  "cbWetAdv";
            this.symbolComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // cbMonth
            // 
            resources.ApplyResources( this.accountCombo,  "cbMonth");
            this.accountCombo.DisplayMember = "Text";
            this.accountCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.accountCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accountCombo.FormattingEnabled = true;
            this.accountCombo.Name =  "cbMonth";
            this.accountCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // lblMonth
            // 
            resources.ApplyResources( this.depositLabel,  "lblMonth");
            this.depositLabel.Name =  "lblMonth";
            // 
            // superTabControl1
            // 
            resources.ApplyResources( this.presenter.tabControl,  "superTabControl1");
            this.presenter.tabControl.ControlBox.CloseBox.Name =  "";
            this.presenter.tabControl.ControlBox.MenuBox.Name =  "";
            this.presenter.tabControl.ControlBox.Name =  "";
            this.presenter.tabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.presenter.tabControl.ControlBox.MenuBox,
            this.presenter.tabControl.ControlBox.CloseBox});
            this.presenter.tabControl.Controls.Add(this.firstTabPanel);
            this.presenter.tabControl.Controls.Add(this.secondTabPanel);
            this.presenter.tabControl.Name =  "superTabControl1";
            this.presenter.tabControl.ReorderTabsEnabled = true;
            this.presenter.tabControl.SelectedTabIndex = 0;
            this.presenter.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.presenter.firstTab,
            this.presenter.secondTab});
            this.presenter.tabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // tabItem1
            // 
            this.presenter.firstTab.AttachedControl = this.firstTabPanel;
            this.presenter.firstTab.GlobalItem = false;
            this.presenter.firstTab.Name =  "tabItem1";
            this.presenter.firstTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Office2013;
            resources.ApplyResources( this.presenter.firstTab,  "tabItem1");
            // 
            // superTabControlPanel2
            // 
            resources.ApplyResources( this.firstTabPanel,  "superTabControlPanel2");
            this.firstTabPanel.Name =  "superTabControlPanel2";
            this.firstTabPanel.TabItem = this.presenter.firstTab;
            // 
            // tabItem2
            // 
            this.presenter.secondTab.AttachedControl = this.secondTabPanel;
            this.presenter.secondTab.GlobalItem = false;
            this.presenter.secondTab.Name =  "tabItem2";
            this.presenter.secondTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Office2013WithBackground;
            resources.ApplyResources( this.presenter.secondTab,  "tabItem2");
            // 
            // superTabControlPanel1
            // 
            resources.ApplyResources( this.secondTabPanel,  "superTabControlPanel1");
            this.secondTabPanel.Name =  "superTabControlPanel1";
            this.secondTabPanel.TabItem = this.presenter.secondTab;
            // 
            // frmFiq
            // 
            resources.ApplyResources( this,  "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.presenter.panel);
            this.MinimizeBox = false;
            this.Name =  "frmFiq";
            this.presenter.panel.ResumeLayout(false);
            this.presenter.mainLayout.ResumeLayout(false);
            this.presenter.groupPanel.ResumeLayout(false);
            this.presenter.innerLayout.ResumeLayout(false);
            this.presenter.innerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presenter.tabControl)).EndInit();
            this.presenter.tabControl.ResumeLayout(false);
            this.firstTabPanel.ResumeLayout(false);
            this.secondTabPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
