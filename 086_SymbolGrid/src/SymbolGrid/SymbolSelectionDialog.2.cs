/*
 * Builds the dialog's layout: a header row of three drop-down lists and three labels, placed above
 * two tabs, with several controls stored on the presenter.
 */
using System.Collections.Generic;
namespace SymbolGrid
{
    internal sealed partial class SymbolSelectionDialog : DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Layout stays suspended until every control is configured, so it is computed once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolSelectionDialog));
            this.presenter.MainPanel = new DevComponents.DotNetBar.PanelEx();
            this.presenter.OuterLayout = new beeUI.beeTableLayoutPanel();
            this.presenter.HeaderGroup = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.presenter.HeaderLayout = new beeUI.beeTableLayoutPanel();
            this.marketComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.presenter.AdvLabel = new System.Windows.Forms.Label();
            this.sectionLabel = new System.Windows.Forms.Label();
            this.symbolComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.accountCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.depositLabel = new System.Windows.Forms.Label();
            this.presenter.SuperTabs = new DevComponents.DotNetBar.SuperTabControl();
            this.presenter.FirstTab = new DevComponents.DotNetBar.SuperTabItem();
            this.firstTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.presenter.SecondTab = new DevComponents.DotNetBar.SuperTabItem();
            this.secondTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.presenter.MainPanel.SuspendLayout();
            this.presenter.OuterLayout.SuspendLayout();
            this.presenter.HeaderGroup.SuspendLayout();
            this.presenter.HeaderLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presenter.SuperTabs)).BeginInit();
            this.presenter.SuperTabs.SuspendLayout();
            this.firstTabPanel.SuspendLayout();
            this.secondTabPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources( this.presenter.MainPanel,  "panelEx1");
            this.presenter.MainPanel.CanvasColor = System.Drawing.Color.Empty;
            this.presenter.MainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.presenter.MainPanel.Controls.Add(this.presenter.OuterLayout);
            this.presenter.MainPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.presenter.MainPanel.Name =  "panelEx1";
            this.presenter.MainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.presenter.MainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.presenter.MainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.presenter.MainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.presenter.MainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.presenter.MainPanel.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources( this.presenter.OuterLayout,  "tableLayoutPanel1");
            this.presenter.OuterLayout.Controls.Add(this.presenter.HeaderGroup, 0, 0);
            this.presenter.OuterLayout.Controls.Add(this.presenter.SuperTabs, 0, 1);
            this.presenter.OuterLayout.Name =  "tableLayoutPanel1";
            // 
            // groupPanel1
            // 
            this.presenter.HeaderGroup.CanvasColor = System.Drawing.Color.Empty;
            this.presenter.HeaderGroup.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.presenter.HeaderGroup.Controls.Add(this.presenter.HeaderLayout);
            resources.ApplyResources( this.presenter.HeaderGroup,  "groupPanel1");
            this.presenter.HeaderGroup.Name =  "groupPanel1";
            this.presenter.HeaderGroup.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.presenter.HeaderGroup.Style.BackColorGradientAngle = 90;
            this.presenter.HeaderGroup.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.presenter.HeaderGroup.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.presenter.HeaderGroup.Style.BorderBottomWidth = 1;
            this.presenter.HeaderGroup.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.presenter.HeaderGroup.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.presenter.HeaderGroup.Style.BorderLeftWidth = 1;
            this.presenter.HeaderGroup.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.presenter.HeaderGroup.Style.BorderRightWidth = 1;
            this.presenter.HeaderGroup.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.presenter.HeaderGroup.Style.BorderTopWidth = 1;
            this.presenter.HeaderGroup.Style.CornerDiameter = 4;
            this.presenter.HeaderGroup.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.presenter.HeaderGroup.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.presenter.HeaderGroup.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.presenter.HeaderGroup.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.presenter.HeaderGroup.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.presenter.HeaderGroup.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tableLayoutPanel2
            // 
            this.presenter.HeaderLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources( this.presenter.HeaderLayout,  "tableLayoutPanel2");
            this.presenter.HeaderLayout.Controls.Add(this.marketComboBox, 5, 1);
            this.presenter.HeaderLayout.Controls.Add(this.presenter.AdvLabel, 2, 1);
            this.presenter.HeaderLayout.Controls.Add(this.sectionLabel, 0, 1);
            this.presenter.HeaderLayout.Controls.Add(this.symbolComboBox, 1, 1);
            this.presenter.HeaderLayout.Controls.Add(this.accountCombo, 3, 1);
            this.presenter.HeaderLayout.Controls.Add(this.depositLabel, 4, 1);
            this.presenter.HeaderLayout.Name =  "tableLayoutPanel2";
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
            resources.ApplyResources( this.presenter.AdvLabel,  "lblAdv");
            this.presenter.AdvLabel.Name =  "lblAdv";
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
            resources.ApplyResources( this.presenter.SuperTabs,  "superTabControl1");
            this.presenter.SuperTabs.ControlBox.CloseBox.Name =  "";
            this.presenter.SuperTabs.ControlBox.MenuBox.Name =  "";
            this.presenter.SuperTabs.ControlBox.Name =  "";
            this.presenter.SuperTabs.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.presenter.SuperTabs.ControlBox.MenuBox,
            this.presenter.SuperTabs.ControlBox.CloseBox});
            this.presenter.SuperTabs.Controls.Add(this.firstTabPanel);
            this.presenter.SuperTabs.Controls.Add(this.secondTabPanel);
            this.presenter.SuperTabs.Name =  "superTabControl1";
            this.presenter.SuperTabs.ReorderTabsEnabled = true;
            this.presenter.SuperTabs.SelectedTabIndex = 0;
            this.presenter.SuperTabs.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.presenter.FirstTab,
            this.presenter.SecondTab});
            this.presenter.SuperTabs.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // 
            // tabItem1
            // 
            this.presenter.FirstTab.AttachedControl = this.firstTabPanel;
            this.presenter.FirstTab.GlobalItem = false;
            this.presenter.FirstTab.Name =  "tabItem1";
            this.presenter.FirstTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Office2013;
            resources.ApplyResources( this.presenter.FirstTab,  "tabItem1");
            // 
            // superTabControlPanel2
            // 
            resources.ApplyResources( this.firstTabPanel,  "superTabControlPanel2");
            this.firstTabPanel.Name =  "superTabControlPanel2";
            this.firstTabPanel.TabItem = this.presenter.FirstTab;
            // 
            // tabItem2
            // 
            this.presenter.SecondTab.AttachedControl = this.secondTabPanel;
            this.presenter.SecondTab.GlobalItem = false;
            this.presenter.SecondTab.Name =  "tabItem2";
            this.presenter.SecondTab.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.Office2013WithBackground;
            resources.ApplyResources( this.presenter.SecondTab,  "tabItem2");
            // 
            // superTabControlPanel1
            // 
            resources.ApplyResources( this.secondTabPanel,  "superTabControlPanel1");
            this.secondTabPanel.Name =  "superTabControlPanel1";
            this.secondTabPanel.TabItem = this.presenter.SecondTab;
            // 
            // frmFiq
            // 
            resources.ApplyResources( this,  "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.presenter.MainPanel);
            this.MinimizeBox = false;
            this.Name =  "frmFiq";
            this.presenter.MainPanel.ResumeLayout(false);
            this.presenter.OuterLayout.ResumeLayout(false);
            this.presenter.HeaderGroup.ResumeLayout(false);
            this.presenter.HeaderLayout.ResumeLayout(false);
            this.presenter.HeaderLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presenter.SuperTabs)).EndInit();
            this.presenter.SuperTabs.ResumeLayout(false);
            this.firstTabPanel.ResumeLayout(false);
            this.secondTabPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
